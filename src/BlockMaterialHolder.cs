using System;
using UnityEngine;
using UnityEngine.Serialization;

public class BlockMaterialHolder : MonoInstance<BlockMaterialHolder>
{
	[FormerlySerializedAs ( "atlasList" )]
	public AtlasTexture[] obleTro_Atlas_List;

	[FormerlySerializedAs ( "materials" )]
	public Material[] obleTro_Materials;

	[FormerlySerializedAs ( "fallMaterials" )]
	public Material[] obleTro_Fall_Materials;

	private static bool hasInit;

	public static BlockMaterial[] blockMaterials = new BlockMaterial[256];

	[FormerlySerializedAs ( "materialCount" )]
	public int obleTro_Material_Count;

	[FormerlySerializedAs ( "texturePacker" )]
	public BlockTexturePacker obleTro_Texture_Packer;

	private static System.Random rd;


	private void Awake ()
	{
		base.Awake ();
		BlockMaterialHolder.init ();
	}


	public static Rect GetUVRect ( BlockType _type, int uvIdx )
	{
		if ( _type == BlockType.Leaves ) {
			int num = BlockMaterialHolder.rd.Next ();
			if ( uvIdx == 1 && num % 2 == 0 ) {
				uvIdx = 0;
			}
		}
		return BlockMaterialHolder.blockMaterials [ ( int ) ( byte ) _type ].uvs [ uvIdx ];
	}


	public static void init ()
	{
		if ( !BlockMaterialHolder.hasInit ) {
			BlockMaterialHolder.hasInit = true;
			BlockMaterialHolder.rd = new System.Random ();
			int[] uvIndexs = new int[] {
				3,
				4,
				11
			};
			BlockMaterialHolder.SetBlock ( BlockType.GrassLand, 2, uvIndexs );
			BlockMaterialHolder.SetBlock ( BlockType.FarmLand, 2, new int[] {
				16,
				11,
				11,
				17
			} );
			int[] uvIndexs2 = new int[] {
				11,
				11,
				11
			};
			BlockMaterialHolder.SetBlock ( BlockType.Dirt, 2, uvIndexs2 );
			BlockMaterialHolder.SetBlock ( BlockType.Water, 1, new int[3] );
			int[] uvIndexs3 = new int[] {
				29,
				10,
				30
			};
			BlockMaterialHolder.SetBlock ( BlockType.Leaves, 2, uvIndexs3 );
			int[] uvIndexs4 = new int[] {
				10,
				10,
				10
			};
			BlockMaterialHolder.SetBlock ( BlockType.CorrodedLeaves, 2, uvIndexs4 );
			int[] uvIndexs5 = new int[] {
				47,
				47,
				47
			};
			BlockMaterialHolder.SetBlock ( BlockType.Stone, 8, uvIndexs5 );
			int[] uvIndexs6 = new int[] {
				22,
				22,
				22
			};
			BlockMaterialHolder.SetBlock ( BlockType.RedBrick, 2, uvIndexs6 );
			int[] uvIndexs7 = new int[] {
				22,
				22,
				22
			};
			BlockMaterialHolder.SetBlock ( BlockType.GreyBrick, 2, uvIndexs7 );
			int[] uvIndexs8 = new int[] {
				5,
				6,
				5
			};
			BlockMaterialHolder.SetBlock ( BlockType.Wood, 2, uvIndexs8 );
			int[] uvIndexs9 = new int[] {
				7,
				7,
				7
			};
			BlockMaterialHolder.SetBlock ( BlockType.Sand, 2, uvIndexs9 );
			int[] uvIndexs10 = new int[] {
				12,
				12,
				12
			};
			BlockMaterialHolder.SetBlock ( BlockType.Snow, 2, uvIndexs10 );
			int[] uvIndexs11 = new int[] {
				12,
				12,
				12
			};
			BlockMaterialHolder.SetBlock ( BlockType.SolidSnow, 2, uvIndexs11 );
			int[] uvIndexs12 = new int[] {
				0,
				1,
				2
			};
			BlockMaterialHolder.SetBlock ( BlockType.Cactus, 2, uvIndexs12 );
			int[] uvIndexs13 = new int[] {
				1,
				1,
				1
			};
			BlockMaterialHolder.SetBlock ( BlockType.Ladder, 0, uvIndexs13 );
			BlockMaterialHolder.SetBlock ( BlockType.Grass, 0, new int[3] );
			int[] uvIndexs14 = new int[] {
				21,
				21,
				21
			};
			BlockMaterialHolder.SetBlock ( BlockType.Fence, 9, uvIndexs14 );
			int[] uvIndexs15 = new int[] {
				15,
				14,
				23
			};
			BlockMaterialHolder.SetBlock ( BlockType.Torch, 2, uvIndexs15 );
			BlockMaterialHolder.SetBlock ( BlockType.Fire, 3, new int[3] );
			BlockMaterialHolder.SetBlock ( BlockType.Wheat, 0, new int[] {
				2,
				3,
				4,
				5,
				6
			} );
			BlockMaterialHolder.SetBlock ( BlockType.WaterFlow, 4, new int[3] );
			BlockMaterialHolder.SetBlock ( BlockType.WaterStill, 1, new int[3] );
			BlockMaterialHolder.SetBlock ( BlockType.Glass, 5, new int[3] );
			BlockMaterialHolder.SetBlock ( BlockType.LavaFlow, 6, new int[3] );
			BlockMaterialHolder.SetBlock ( BlockType.LavaStill, 6, new int[3] );
			int[] uvIndexs17 = new int[] {
				8,
				8,
				8
			};
			BlockMaterialHolder.SetBlock ( BlockType.Bedrock, 2, uvIndexs17 );
			int[] uvIndexs18 = new int[] {
				12,
				13,
				11
			};
			BlockMaterialHolder.SetBlock ( BlockType.Ice, 2, uvIndexs18 );
			int[] uvIndexs19 = new int[] {
				7,
				7,
				7
			};
			BlockMaterialHolder.SetBlock ( BlockType.SandStone, 2, uvIndexs19 );
			int[] uvIndexs20 = new int[] {
				10,
				10,
				10
			};
			BlockMaterialHolder.SetBlock ( BlockType.Flower, 0, uvIndexs20 );
			int[] uvIndexs21 = new int[] {
				11,
				11,
				11
			};
			BlockMaterialHolder.SetBlock ( BlockType.Mushroom, 0, uvIndexs21 );
			int[] uvIndexs22 = new int[] {
				12,
				12,
				12
			};
			BlockMaterialHolder.SetBlock ( BlockType.WaterLily, 0, uvIndexs22 );
			int[] uvIndexs23 = new int[] {
				13,
				13,
				13
			};
			BlockMaterialHolder.SetBlock ( BlockType.WaterLilyPad, 0, uvIndexs23 );
			int[] uvIndexs24 = new int[] {
				14,
				14,
				14
			};
			BlockMaterialHolder.SetBlock ( BlockType.Vine, 0, uvIndexs24 );
			int[] uvIndexs25 = new int[] {
				27,
				27,
				27
			};
			BlockMaterialHolder.SetBlock ( BlockType.Sunflower, 0, uvIndexs25 );
			int[] uvIndexs26 = new int[] {
				23,
				23,
				23
			};
			BlockMaterialHolder.SetBlock ( BlockType.Clove, 0, uvIndexs26 );
			int[] uvIndexs27 = new int[] {
				24,
				24,
				24
			};
			BlockMaterialHolder.SetBlock ( BlockType.Carnation, 0, uvIndexs27 );
			int[] uvIndexs28 = new int[] {
				25,
				25,
				25
			};
			BlockMaterialHolder.SetBlock ( BlockType.Reed, 0, uvIndexs28 );
			int[] uvIndexs29 = new int[] {
				26,
				26,
				26
			};
			BlockMaterialHolder.SetBlock ( BlockType.Rose, 0, uvIndexs29 );
			int[] uvIndexs30 = new int[] {
				32,
				32,
				32
			};
			BlockMaterialHolder.SetBlock ( BlockType.LightFlower, 0, uvIndexs30 );
			int[] uvIndexs31 = new int[] {
				18,
				18,
				18
			};
			BlockMaterialHolder.SetBlock ( BlockType.MagicCrystal, 2, uvIndexs31 );
			int[] uvIndexs32 = new int[] {
				19,
				19,
				19
			};
			BlockMaterialHolder.SetBlock ( BlockType.DarkIron, 2, uvIndexs32 );
			int[] uvIndexs33 = new int[] {
				20,
				20,
				20
			};
			BlockMaterialHolder.SetBlock ( BlockType.Gold, 2, uvIndexs33 );
			int[] uvIndexs34 = new int[] {
				21,
				21,
				21
			};
			BlockMaterialHolder.SetBlock ( BlockType.Amethyst, 2, uvIndexs34 );
			int[] uvIndexs35 = new int[] {
				0,
				1,
				0,
				2,
				1
			};
			BlockMaterialHolder.SetBlock ( BlockType.CraftingTable, 7, uvIndexs35 );
			BlockMaterialHolder.SetBlock ( BlockType.Furnance, 7, new int[] {
				3,
				4,
				3,
				5,
				4,
				6
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Oven, 7, new int[] {
				19,
				20,
				19,
				21,
				20,
				22
			} );
			int[] uvIndexs36 = new int[] {
				11,
				11,
				11
			};
			BlockMaterialHolder.SetBlock ( BlockType.Portal, 7, uvIndexs36 );
			int[] uvIndexs37 = new int[] {
				11,
				11,
				11
			};
			BlockMaterialHolder.SetBlock ( BlockType.PortalBoss, 7, uvIndexs37 );
			BlockMaterialHolder.SetBlock ( BlockType.PortalBase, 7, new int[] {
				12,
				12,
				12,
				13
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Chest, 7, new int[] {
				15,
				16,
				15,
				17,
				18
			} );
			int[] uvIndexs38 = new int[] {
				29,
				28,
				29
			};
			BlockMaterialHolder.SetBlock ( BlockType.WoodDoorTop, 0, uvIndexs38 );
			int[] uvIndexs39 = new int[] {
				29,
				30,
				29
			};
			BlockMaterialHolder.SetBlock ( BlockType.WoodDoor, 0, uvIndexs39 );
			int[] uvIndexs40 = new int[] {
				9,
				37,
				9
			};
			BlockMaterialHolder.SetBlock ( BlockType.IronDoorTop, 0, uvIndexs40 );
			int[] uvIndexs41 = new int[] {
				9,
				36,
				9
			};
			BlockMaterialHolder.SetBlock ( BlockType.IronDoor, 0, uvIndexs41 );
			int[] uvIndexs42 = new int[] {
				21,
				21,
				21
			};
			BlockMaterialHolder.SetBlock ( BlockType.FenceGate, 9, uvIndexs42 );
			int[] uvIndexs43 = new int[] {
				14,
				14,
				14
			};
			BlockMaterialHolder.SetBlock ( BlockType.WoodPlank, 7, uvIndexs43 );
			int[] uvIndexs44 = new int[] {
				16,
				17,
				20
			};
			BlockMaterialHolder.SetBlock ( BlockType.BedHead, 0, uvIndexs44 );
			int[] uvIndexs45 = new int[] {
				18,
				19,
				20
			};
			BlockMaterialHolder.SetBlock ( BlockType.BedFeet, 0, uvIndexs45 );
			int[] uvIndexs46 = new int[] {
				7,
				7,
				7
			};
			BlockMaterialHolder.SetBlock ( BlockType.Sapling, 0, uvIndexs46 );
			int[] uvIndexs47 = new int[] {
				33,
				34,
				8
			};
			BlockMaterialHolder.SetBlock ( BlockType.Sugarbeet, 0, uvIndexs47 );
			int[] uvIndexs48 = new int[] {
				21,
				22
			};
			BlockMaterialHolder.SetBlock ( BlockType.BerryTree, 0, uvIndexs48 );
			int[] uvIndexs49 = new int[] {
				24,
				24,
				24
			};
			BlockMaterialHolder.SetBlock ( BlockType.WhiteWood, 2, uvIndexs49 );
			int[] uvIndexs50 = new int[] {
				24,
				24,
				24
			};
			BlockMaterialHolder.SetBlock ( BlockType.YellowWood, 2, uvIndexs50 );
			int[] uvIndexs51 = new int[] {
				24,
				24,
				24
			};
			BlockMaterialHolder.SetBlock ( BlockType.RedWood, 2, uvIndexs51 );
			int[] uvIndexs52 = new int[] {
				24,
				24,
				24
			};
			BlockMaterialHolder.SetBlock ( BlockType.GreenWood, 2, uvIndexs52 );
			int[] uvIndexs53 = new int[] {
				24,
				24,
				24
			};
			BlockMaterialHolder.SetBlock ( BlockType.BlueWood, 2, uvIndexs53 );
			int[] uvIndexs54 = new int[] {
				24,
				24,
				24
			};
			BlockMaterialHolder.SetBlock ( BlockType.PurpleWood, 2, uvIndexs54 );
			int[] uvIndexs55 = new int[] {
				24,
				24,
				24
			};
			BlockMaterialHolder.SetBlock ( BlockType.BlackWood, 2, uvIndexs55 );
			int[] uvIndexs56 = new int[] {
				24,
				24,
				24
			};
			BlockMaterialHolder.SetBlock ( BlockType.OrangeWood, 2, uvIndexs56 );
			int[] uvIndexs57 = new int[] {
				27,
				28,
				28
			};
			BlockMaterialHolder.SetBlock ( BlockType.CorrodedDirt, 2, uvIndexs57 );
			int[] uvIndexs58 = new int[] {
				26,
				26,
				26
			};
			BlockMaterialHolder.SetBlock ( BlockType.CorrodedDirtLight, 2, uvIndexs58 );
			int[] uvIndexs59 = new int[] {
				27,
				25,
				28
			};
			BlockMaterialHolder.SetBlock ( BlockType.CorrodedDirtSurface, 2, uvIndexs59 );
			int[] uvIndexs60 = new int[] {
				8,
				12,
				1
			};
			BlockMaterialHolder.SetBlock ( BlockType.NEW_BED_01_FEET, 13, uvIndexs60 );
			int[] uvIndexs61 = new int[] {
				0,
				4,
				1
			};
			BlockMaterialHolder.SetBlock ( BlockType.NEW_BED_01_HEAD, 13, uvIndexs61 );
			int[] uvIndexs62 = new int[] {
				24,
				28,
				17
			};
			BlockMaterialHolder.SetBlock ( BlockType.NEW_BED_02_FEET, 13, uvIndexs62 );
			int[] uvIndexs63 = new int[] {
				16,
				20,
				17
			};
			BlockMaterialHolder.SetBlock ( BlockType.NEW_BED_02_HEAD, 13, uvIndexs63 );
			int[] uvIndexs64 = new int[] {
				4,
				4,
				4
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_5, 8, uvIndexs64 );
			int[] uvIndexs65 = new int[] {
				5,
				5,
				5
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_6, 8, uvIndexs65 );
			int[] uvIndexs66 = new int[] {
				6,
				6,
				6
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_7, 8, uvIndexs66 );
			int[] uvIndexs67 = new int[] {
				7,
				7,
				7
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_8, 8, uvIndexs67 );
			int[] uvIndexs68 = new int[] {
				8,
				8,
				8
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_9, 8, uvIndexs68 );
			int[] uvIndexs69 = new int[] {
				9,
				9,
				9
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_10, 8, uvIndexs69 );
			int[] uvIndexs70 = new int[] {
				10,
				10,
				10
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_11, 8, uvIndexs70 );
			int[] uvIndexs71 = new int[] {
				11,
				11,
				11
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_12, 8, uvIndexs71 );
			int[] uvIndexs72 = new int[] {
				12,
				12,
				12
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_13, 8, uvIndexs72 );
			int[] uvIndexs73 = new int[] {
				13,
				13,
				13
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_14, 8, uvIndexs73 );
			int[] uvIndexs74 = new int[] {
				14,
				14,
				14
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_15, 8, uvIndexs74 );
			int[] uvIndexs75 = new int[] {
				15,
				15,
				15
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_16, 8, uvIndexs75 );
			int[] uvIndexs76 = new int[] {
				16,
				16,
				16
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_17, 8, uvIndexs76 );
			int[] uvIndexs77 = new int[] {
				17,
				17,
				17
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_18, 8, uvIndexs77 );
			int[] uvIndexs78 = new int[] {
				18,
				18,
				18
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_19, 8, uvIndexs78 );
			int[] uvIndexs79 = new int[] {
				19,
				19,
				19
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_20, 8, uvIndexs79 );
			int[] uvIndexs80 = new int[] {
				20,
				20,
				20
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_21, 8, uvIndexs80 );
			int[] uvIndexs81 = new int[] {
				21,
				21,
				21
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_22, 8, uvIndexs81 );
			int[] uvIndexs82 = new int[] {
				30,
				22,
				30
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_23, 8, uvIndexs82 );
			int[] uvIndexs83 = new int[] {
				23,
				23,
				23
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_24, 8, uvIndexs83 );
			int[] uvIndexs84 = new int[] {
				24,
				24,
				24
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_25, 8, uvIndexs84 );
			int[] uvIndexs85 = new int[] {
				25,
				25,
				25
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_26, 8, uvIndexs85 );
			int[] uvIndexs86 = new int[] {
				26,
				26,
				26
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_27, 8, uvIndexs86 );
			int[] uvIndexs87 = new int[] {
				27,
				27,
				27
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_28, 8, uvIndexs87 );
			int[] uvIndexs88 = new int[] {
				28,
				28,
				28
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_29, 8, uvIndexs88 );
			int[] uvIndexs89 = new int[] {
				29,
				29,
				29
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_30, 8, uvIndexs89 );
			int[] uvIndexs90 = new int[] {
				31,
				31,
				31
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_32, 8, uvIndexs90 );
			int[] uvIndexs91 = new int[] {
				32,
				32,
				32
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_33, 8, uvIndexs91 );
			int[] uvIndexs92 = new int[] {
				33,
				33,
				33
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_34, 8, uvIndexs92 );
			int[] uvIndexs93 = new int[] {
				34,
				34,
				34
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_35, 8, uvIndexs93 );
			int[] uvIndexs94 = new int[] {
				35,
				35,
				35
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_36, 8, uvIndexs94 );
			int[] uvIndexs95 = new int[] {
				36,
				36,
				36
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_37, 8, uvIndexs95 );
			int[] uvIndexs96 = new int[] {
				37,
				37,
				37
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_38, 8, uvIndexs96 );
			int[] uvIndexs97 = new int[] {
				46,
				38,
				46
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_39, 8, uvIndexs97 );
			int[] uvIndexs98 = new int[] {
				39,
				39,
				39
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_40, 8, uvIndexs98 );
			int[] uvIndexs99 = new int[] {
				40,
				40,
				40
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_41, 8, uvIndexs99 );
			int[] uvIndexs100 = new int[] {
				41,
				41,
				41
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_42, 8, uvIndexs100 );
			int[] uvIndexs101 = new int[] {
				42,
				42,
				42
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_43, 8, uvIndexs101 );
			int[] uvIndexs102 = new int[] {
				43,
				43,
				43
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_44, 8, uvIndexs102 );
			int[] uvIndexs103 = new int[] {
				44,
				44,
				44
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_45, 8, uvIndexs103 );
			int[] uvIndexs104 = new int[] {
				45,
				45,
				45
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_46, 8, uvIndexs104 );
			int[] uvIndexs105 = new int[] {
				47,
				47,
				47
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_48, 8, uvIndexs105 );
			int[] uvIndexs106 = new int[] {
				48,
				48,
				48
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_49, 8, uvIndexs106 );
			int[] uvIndexs107 = new int[] {
				49,
				49,
				49
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_50, 8, uvIndexs107 );
			int[] uvIndexs108 = new int[] {
				50,
				50,
				50
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_51, 8, uvIndexs108 );
			int[] uvIndexs109 = new int[] {
				51,
				51,
				51
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_52, 8, uvIndexs109 );
			int[] uvIndexs110 = new int[] {
				52,
				52,
				52
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_53, 8, uvIndexs110 );
			int[] uvIndexs111 = new int[] {
				53,
				53,
				53
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_54, 8, uvIndexs111 );
			int[] uvIndexs112 = new int[] {
				54,
				54,
				54
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_55, 8, uvIndexs112 );
			int[] uvIndexs113 = new int[] {
				55,
				55,
				55
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_56, 8, uvIndexs113 );
			int[] uvIndexs114 = new int[] {
				56,
				56,
				56
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_57, 8, uvIndexs114 );
			int[] uvIndexs115 = new int[] {
				57,
				57,
				57
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_58, 8, uvIndexs115 );
			int[] uvIndexs116 = new int[] {
				58,
				58,
				58
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_59, 8, uvIndexs116 );
			int[] uvIndexs117 = new int[] {
				59,
				59,
				59
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_60, 8, uvIndexs117 );
			int[] uvIndexs118 = new int[] {
				60,
				60,
				60
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_61, 8, uvIndexs118 );
			int[] uvIndexs119 = new int[] {
				61,
				61,
				61
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_62, 8, uvIndexs119 );
			int[] uvIndexs120 = new int[] {
				63,
				63,
				63
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_64, 8, uvIndexs120 );
			int[] uvIndexs121 = new int[] {
				3,
				11,
				11
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_65, 9, uvIndexs121 );
			int[] uvIndexs122 = new int[] {
				4,
				12,
				12
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_66, 9, uvIndexs122 );
			int[] uvIndexs123 = new int[] {
				5,
				13,
				13
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_67, 9, uvIndexs123 );
			int[] uvIndexs124 = new int[] {
				6,
				14,
				14
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_68, 9, uvIndexs124 );
			int[] uvIndexs125 = new int[] {
				7,
				15,
				15
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_69, 9, uvIndexs125 );
			int[] uvIndexs126 = new int[] {
				19,
				19,
				19
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_70, 9, uvIndexs126 );
			int[] uvIndexs127 = new int[] {
				20,
				20,
				20
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_71, 9, uvIndexs127 );
			int[] uvIndexs128 = new int[] {
				21,
				21,
				21
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_72, 9, uvIndexs128 );
			int[] uvIndexs129 = new int[] {
				22,
				22,
				22
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_73, 9, uvIndexs129 );
			int[] uvIndexs130 = new int[] {
				23,
				23,
				23
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_74, 9, uvIndexs130 );
			int[] uvIndexs131 = new int[] {
				27,
				27,
				27
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_75, 9, uvIndexs131 );
			int[] uvIndexs132 = new int[] {
				28,
				28,
				28
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_76, 9, uvIndexs132 );
			int[] uvIndexs133 = new int[] {
				29,
				29,
				29
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_77, 9, uvIndexs133 );
			int[] uvIndexs134 = new int[] {
				30,
				30,
				30
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_78, 9, uvIndexs134 );
			int[] uvIndexs135 = new int[] {
				31,
				31,
				31
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_79, 9, uvIndexs135 );
			int[] uvIndexs136 = new int[] {
				35,
				35,
				35
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_80, 9, uvIndexs136 );
			int[] uvIndexs137 = new int[] {
				36,
				36,
				36
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_81, 9, uvIndexs137 );
			int[] uvIndexs138 = new int[] {
				37,
				37,
				37
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_82, 9, uvIndexs138 );
			int[] uvIndexs139 = new int[] {
				38,
				38,
				38
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_83, 9, uvIndexs139 );
			int[] uvIndexs140 = new int[] {
				39,
				39,
				39
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_84, 9, uvIndexs140 );
			int[] uvIndexs141 = new int[] {
				43,
				43,
				43
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_85, 9, uvIndexs141 );
			int[] uvIndexs142 = new int[] {
				44,
				44,
				44
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_86, 9, uvIndexs142 );
			int[] uvIndexs143 = new int[] {
				45,
				45,
				45
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_87, 9, uvIndexs143 );
			int[] uvIndexs144 = new int[] {
				46,
				46,
				46
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_88, 9, uvIndexs144 );
			int[] uvIndexs145 = new int[] {
				47,
				47,
				47
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_89, 9, uvIndexs145 );
			int[] uvIndexs146 = new int[] {
				51,
				51,
				51
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_90, 9, uvIndexs146 );
			int[] uvIndexs147 = new int[] {
				52,
				52,
				52
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_91, 9, uvIndexs147 );
			int[] uvIndexs148 = new int[] {
				53,
				53,
				53
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_92, 9, uvIndexs148 );
			int[] uvIndexs149 = new int[] {
				54,
				54,
				54
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_93, 9, uvIndexs149 );
			int[] uvIndexs150 = new int[] {
				55,
				55,
				55
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_94, 9, uvIndexs150 );
			int[] uvIndexs151 = new int[] {
				30,
				30,
				30
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_95, 9, uvIndexs151 );
			int[] uvIndexs152 = new int[] {
				31,
				31,
				31
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_96, 9, uvIndexs152 );
			int[] uvIndexs153 = new int[] {
				32,
				32,
				32
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_97, 9, uvIndexs153 );
			int[] uvIndexs154 = new int[] {
				33,
				33,
				33
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_98, 9, uvIndexs154 );
			int[] uvIndexs155 = new int[] {
				34,
				34,
				34
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_99, 9, uvIndexs155 );
			int[] uvIndexs156 = new int[] {
				37,
				37,
				37
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_100, 8, uvIndexs156 );
			int[] uvIndexs157 = new int[] {
				36,
				36,
				36
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_101, 9, uvIndexs157 );
			int[] uvIndexs158 = new int[] {
				14,
				14,
				14
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_102, 8, uvIndexs158 );
			int[] uvIndexs159 = new int[] {
				56,
				56,
				56
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_103, 8, uvIndexs159 );
			int[] uvIndexs160 = new int[] {
				55,
				55,
				55
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_104, 8, uvIndexs160 );
			int[] uvIndexs161 = new int[] {
				60,
				60,
				60
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_105, 8, uvIndexs161 );
			int[] uvIndexs162 = new int[] {
				28,
				28,
				28
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_106, 8, uvIndexs162 );
			int[] uvIndexs163 = new int[] {
				42,
				42,
				42
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_107, 9, uvIndexs163 );
			int[] uvIndexs164 = new int[] {
				43,
				43,
				43
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_108, 9, uvIndexs164 );
			int[] uvIndexs165 = new int[] {
				5,
				5,
				5
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_109, 8, uvIndexs165 );
			int[] uvIndexs166 = new int[] {
				6,
				63,
				63
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_110, 8, uvIndexs166 );
			int[] uvIndexs167 = new int[] {
				46,
				46,
				46
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_111, 9, uvIndexs167 );
			int[] uvIndexs168 = new int[] {
				47,
				47,
				47
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_112, 9, uvIndexs168 );
			int[] uvIndexs169 = new int[] {
				52,
				52,
				52
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_117, 9, uvIndexs169 );
			int[] uvIndexs170 = new int[] {
				53,
				53,
				53
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_118, 9, uvIndexs170 );
			int[] uvIndexs171 = new int[] {
				54,
				54,
				54
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_119, 9, uvIndexs171 );
			int[] uvIndexs172 = new int[] {
				55,
				55,
				55
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_120, 9, uvIndexs172 );
			int[] uvIndexs173 = new int[] {
				11,
				11,
				11
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_121, 8, uvIndexs173 );
			int[] uvIndexs174 = new int[] {
				57,
				57,
				57
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_122, 9, uvIndexs174 );
			int[] uvIndexs175 = new int[] {
				59,
				59,
				59
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_124, 9, uvIndexs175 );
			int[] uvIndexs176 = new int[] {
				61,
				61,
				61
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_126, 9, uvIndexs176 );
			int[] uvIndexs177 = new int[] {
				62,
				62,
				62
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_127, 9, uvIndexs177 );
			int[] uvIndexs178 = new int[] {
				63,
				63,
				63
			};
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_128, 9, uvIndexs178 );
			BlockMaterialHolder.SetBlock ( BlockType.Nature, 11, new int[3] );
			int[] uvIndexs179 = new int[] {
				5,
				1,
				1
			};
			BlockMaterialHolder.SetBlock ( BlockType.Nature1, 11, uvIndexs179 );
			int[] uvIndexs180 = new int[] {
				6,
				2,
				2
			};
			BlockMaterialHolder.SetBlock ( BlockType.Nature2, 11, uvIndexs180 );
			int[] uvIndexs181 = new int[] {
				7,
				3,
				3
			};
			BlockMaterialHolder.SetBlock ( BlockType.Nature3, 11, uvIndexs181 );
			int[] uvIndexs182 = new int[] {
				4,
				4,
				4
			};
			BlockMaterialHolder.SetBlock ( BlockType.Nature4, 11, uvIndexs182 );
			int[] uvIndexs183 = new int[] {
				8,
				8,
				8
			};
			BlockMaterialHolder.SetBlock ( BlockType.Nature5, 11, uvIndexs183 );
			int[] uvIndexs184 = new int[] {
				13,
				9,
				9
			};
			BlockMaterialHolder.SetBlock ( BlockType.Nature6, 11, uvIndexs184 );
			int[] uvIndexs185 = new int[] {
				14,
				10,
				10
			};
			BlockMaterialHolder.SetBlock ( BlockType.Nature7, 11, uvIndexs185 );
			int[] uvIndexs186 = new int[] {
				15,
				11,
				11
			};
			BlockMaterialHolder.SetBlock ( BlockType.Nature8, 11, uvIndexs186 );
			int[] uvIndexs187 = new int[] {
				12,
				12,
				12
			};
			BlockMaterialHolder.SetBlock ( BlockType.Nature9, 11, uvIndexs187 );
			int[] uvIndexs188 = new int[] {
				16,
				16,
				16
			};
			BlockMaterialHolder.SetBlock ( BlockType.Nature10, 11, uvIndexs188 );
			int[] uvIndexs189 = new int[] {
				17,
				17,
				17
			};
			BlockMaterialHolder.SetBlock ( BlockType.Nature11, 11, uvIndexs189 );
			int[] uvIndexs190 = new int[] {
				18,
				18,
				18
			};
			BlockMaterialHolder.SetBlock ( BlockType.Nature12, 11, uvIndexs190 );
			int[] uvIndexs191 = new int[] {
				19,
				19,
				19
			};
			BlockMaterialHolder.SetBlock ( BlockType.Nature13, 11, uvIndexs191 );
			int[] uvIndexs192 = new int[] {
				3,
				7,
				3
			};
			BlockMaterialHolder.SetBlock ( BlockType.Table, 10, uvIndexs192 );
			int[] uvIndexs193 = new int[] {
				3,
				7,
				3
			};
			BlockMaterialHolder.SetBlock ( BlockType.Chair, 10, uvIndexs193 );
			int[] uvIndexs194 = new int[] {
				19,
				15,
				19
			};
			BlockMaterialHolder.SetBlock ( BlockType.Clock, 10, uvIndexs194 );
			int[] uvIndexs195 = new int[] {
				19,
				11,
				19
			};
			BlockMaterialHolder.SetBlock ( BlockType.Photo, 10, uvIndexs195 );
			int[] uvIndexs196 = new int[] {
				35,
				35,
				35
			};
			BlockMaterialHolder.SetBlock ( BlockType.Lamp, 0, uvIndexs196 );
			int[] uvIndexs197 = new int[] {
				6,
				2,
				2
			};
			BlockMaterialHolder.SetBlock ( BlockType.Furinature, 10, uvIndexs197 );
			int[] uvIndexs198 = new int[] {
				3,
				3,
				3
			};
			BlockMaterialHolder.SetBlock ( BlockType.Stairs, 10, uvIndexs198 );
			int[] uvIndexs199 = new int[] {
				14,
				10,
				10
			};
			BlockMaterialHolder.SetBlock ( BlockType.Furinature1, 10, uvIndexs199 );
			int[] uvIndexs200 = new int[] {
				22,
				18,
				18
			};
			BlockMaterialHolder.SetBlock ( BlockType.Furinature2, 10, uvIndexs200 );
			int[] uvIndexs201 = new int[] {
				3,
				3,
				3
			};
			BlockMaterialHolder.SetBlock ( BlockType.Furinature3, 12, uvIndexs201 );
			int[] uvIndexs202 = new int[] {
				7,
				7,
				7
			};
			BlockMaterialHolder.SetBlock ( BlockType.Furinature4, 12, uvIndexs202 );
			int[] uvIndexs203 = new int[] {
				7,
				7,
				7
			};
			BlockMaterialHolder.SetBlock ( BlockType.Furinature5, 12, uvIndexs203 );
			int[] uvIndexs204 = new int[] {
				24,
				28,
				17
			};
			BlockMaterialHolder.SetBlock ( BlockType.Furinature6, 12, uvIndexs204 );
			int[] uvIndexs205 = new int[] {
				16,
				20,
				17
			};
			BlockMaterialHolder.SetBlock ( BlockType.Furinature7, 12, uvIndexs205 );
			int[] uvIndexs206 = new int[] {
				8,
				12,
				1
			};
			BlockMaterialHolder.SetBlock ( BlockType.Furinature8, 12, uvIndexs206 );
			int[] uvIndexs207 = new int[] {
				0,
				4,
				1
			};
			BlockMaterialHolder.SetBlock ( BlockType.Furinature9, 12, uvIndexs207 );
			int[] uvIndexs208 = new int[] {
				29,
				29,
				29
			};
			BlockMaterialHolder.SetBlock ( BlockType.Furinature10, 9, uvIndexs208 );
			int[] uvIndexs209 = new int[] {
				30,
				30,
				30
			};
			BlockMaterialHolder.SetBlock ( BlockType.Furinature11, 9, uvIndexs209 );
			int[] uvIndexs210 = new int[] {
				7,
				7,
				7
			};
			BlockMaterialHolder.SetBlock ( BlockType.BOLI01, 14, uvIndexs210 );
			int[] uvIndexs211 = new int[] {
				15,
				15,
				15
			};
			BlockMaterialHolder.SetBlock ( BlockType.BOLI02, 14, uvIndexs211 );
			int[] uvIndexs212 = new int[] {
				23,
				23,
				23
			};
			BlockMaterialHolder.SetBlock ( BlockType.BOLI03, 14, uvIndexs212 );
			int[] uvIndexs213 = new int[] {
				30,
				30,
				30
			};
			BlockMaterialHolder.SetBlock ( BlockType.BOLI04, 14, uvIndexs213 );
			int[] uvIndexs214 = new int[] {
				31,
				31,
				31
			};
			BlockMaterialHolder.SetBlock ( BlockType.BOLI05, 14, uvIndexs214 );
			int[] uvIndexs215 = new int[] {
				38,
				38,
				38
			};
			BlockMaterialHolder.SetBlock ( BlockType.BOLI06, 14, uvIndexs215 );
			int[] uvIndexs216 = new int[] {
				39,
				39,
				39
			};
			BlockMaterialHolder.SetBlock ( BlockType.BOLI07, 14, uvIndexs216 );
			int[] uvIndexs217 = new int[] {
				46,
				46,
				46
			};
			BlockMaterialHolder.SetBlock ( BlockType.BOLI08, 14, uvIndexs217 );
			int[] uvIndexs218 = new int[] {
				47,
				47,
				47
			};
			BlockMaterialHolder.SetBlock ( BlockType.BOLI09, 14, uvIndexs218 );
		}
	}


	private static void SetBlock ( BlockType type, int textureIndex, params int[] uvIndexs )
	{
		BlockMaterial blockMaterial = new BlockMaterial ( uvIndexs.Length );
		blockMaterial.textureIndexs = new int[uvIndexs.Length];
		blockMaterial.uvs = new Rect[uvIndexs.Length];
		for ( int i = 0; i < blockMaterial.textureIndexs.Length; i++ ) {
			blockMaterial.textureIndexs [ i ] = textureIndex;
		}
		AtlasTexture[] obleTro_Atlas_List = BlockMaterialHolder.instance.obleTro_Atlas_List;
		for ( int j = 0; j < blockMaterial.uvs.Length; j++ ) {
			blockMaterial.uvs [ j ] = obleTro_Atlas_List [ blockMaterial.textureIndexs [ j ] ].uv [ uvIndexs [ j ] ];
		}
		BlockMaterialHolder.blockMaterials [ ( int ) ( byte ) type ] = blockMaterial;
	}
}
