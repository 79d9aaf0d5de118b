/*
 * Builds, once per run, a static table that maps each block type to the texture rectangles its
 * face slots draw with, and hands those rectangles out by type and slot. init fills the table
 * through SetBlock, which turns one atlas index and a list of cell indices into a BlockMaterial
 * whose uvs are rectangles taken from that atlas's uv list. The component's Awake runs base.Awake
 * first and then init, and init reads the atlas list from BlockMaterialHolder.instance, so that
 * instance and its serialized atlases must exist before the first init. GetUVRect then reads the
 * table, giving leaves a random choice between two cells on one slot.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;

public class BlockMaterialHolder : MonoInstance<BlockMaterialHolder>
{
	/// <summary>
	/// FormerlySerializedAs lets values saved under the quoted old name load into the renamed
	/// field, so scenes and prefabs keep their assigned atlases and materials.
	/// </summary>
	[FormerlySerializedAs ( "atlasList" )]
	public AtlasTexture[] obleTro_Atlas_List;

	[FormerlySerializedAs ( "materials" )]
	public Material[] obleTro_Materials;

	[FormerlySerializedAs ( "fallMaterials" )]
	public Material[] obleTro_Fall_Materials;

	/// <summary>
	/// Static, so it is shared by every holder; once true, init does nothing more for the rest of
	/// the run.
	/// </summary>
	private static bool hasInit;

	/// <summary>
	/// Indexed by (int)BlockType, so every registered type's value must be below 256. A type never
	/// passed to SetBlock keeps a null entry, and GetUVRect on it throws a NullReferenceException.
	/// </summary>
	public static BlockMaterial[] blockMaterials = new BlockMaterial[256];

	[FormerlySerializedAs ( "materialCount" )]
	public int obleTro_Material_Count;

	[FormerlySerializedAs ( "texturePacker" )]
	public BlockTexturePacker obleTro_Texture_Packer;

	/// <summary>
	/// Shared generator for the leaf cell choice in GetUVRect; it is null until init has run.
	/// </summary>
	private static System.Random rd;


	/// <summary>
	/// Unity calls this when the component loads, so placing the holder in a scene is enough to
	/// build the table.
	/// </summary>
	private void Awake ()
	{
		// Runs before init because SetBlock reads BlockMaterialHolder.instance and its atlas list.
		base.Awake ();
		BlockMaterialHolder.init ();
	}


	/// <summary>
	/// uvIdx must be below the slot count of that type: two for BerryTree, four for FarmLand and
	/// PortalBase, five for Wheat, CraftingTable and Chest, six for Furnance and Oven, three for
	/// every other type set in init. init must have run first, since both the table and rd are
	/// filled there.
	/// </summary>
	public static Rect GetUVRect ( BlockType _type, int uvIdx )
	{
		// Leaves hold cells 29, 10 and 30 of atlas 2. Asking for slot 1 gives cell 10 when the
		// drawn number is odd and cell 29, slot 0's cell, when it is even, so neighbouring leaf
		// faces vary. Slots 0 and 2 are never changed.
		if ( _type == BlockType.Leaves ) {
			// Next() returns a non-negative int, so num % 2 is 0 or 1, each about half the time. A
			// number is drawn on every Leaves call, even when uvIdx is not 1.
			int num = BlockMaterialHolder.rd.Next ();
			if ( uvIdx == 1 && num % 2 == 0 ) {
				uvIdx = 0;
			}
		}
		// Rect is a struct, so the caller receives a copy and cannot change the stored rectangle
		// through it.
		return BlockMaterialHolder.blockMaterials [ ( int ) _type ].uvs [ uvIdx ];
	}


	public static void init ()
	{
		if ( !BlockMaterialHolder.hasInit ) {
			// Set before the table is filled; any later call, including one from another holder's
			// Awake, returns at once, and the table keeps the rectangles taken from the first
			// instance's atlases.
			BlockMaterialHolder.hasInit = true;
			// Created here rather than at declaration, so GetUVRect on Leaves needs init to have
			// run.
			BlockMaterialHolder.rd = new System.Random ();
			// Each call gives the type, one atlas index and one cell index per slot, and slot i
			// gets atlasList[atlas].uv[cell i]. GrassLand uses atlas 2 with cells 3, 4 and 11;
			// Dirt below uses cell 11 of atlas 2 on all three slots, so grassland's third slot
			// draws the same rectangle as every dirt slot.
			BlockMaterialHolder.SetBlock ( BlockType.GrassLand, 2, new int[] {
				3,
				4,
				11
			} );
			// Four slots, not three; the middle two use cell 11, the same rectangle as Dirt.
			BlockMaterialHolder.SetBlock ( BlockType.FarmLand, 2, new int[] {
				16,
				11,
				11,
				17
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Dirt, 2, new int[] {
				11,
				11,
				11
			} );
			// new int[3] holds three zeros, so each of Water's slots takes cell 0 of atlas 1.
			// Grass, Fire, WaterFlow, WaterStill, Glass, both lavas and Nature use the same
			// pattern on their own atlases.
			BlockMaterialHolder.SetBlock ( BlockType.Water, 1, new int[3] );
			BlockMaterialHolder.SetBlock ( BlockType.Leaves, 2, new int[] {
				29,
				10,
				30
			} );
			BlockMaterialHolder.SetBlock ( BlockType.CorrodedLeaves, 2, new int[] {
				10,
				10,
				10
			} );
			// Atlas 8 cell 47 is also the cell of New_Wood_48, so Stone and that type draw the
			// same rectangle.
			BlockMaterialHolder.SetBlock ( BlockType.Stone, 8, new int[] {
				47,
				47,
				47
			} );
			BlockMaterialHolder.SetBlock ( BlockType.RedBrick, 2, new int[] {
				22,
				22,
				22
			} );
			BlockMaterialHolder.SetBlock ( BlockType.GreyBrick, 2, new int[] {
				22,
				22,
				22
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Wood, 2, new int[] {
				5,
				6,
				5
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Sand, 2, new int[] {
				7,
				7,
				7
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Snow, 2, new int[] {
				12,
				12,
				12
			} );
			BlockMaterialHolder.SetBlock ( BlockType.SolidSnow, 2, new int[] {
				12,
				12,
				12
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Cactus, 2, new int[] {
				0,
				1,
				2
			} );
			// A single cell, cell 1 of atlas 0, repeated on all three slots.
			BlockMaterialHolder.SetBlock ( BlockType.Ladder, 0, new int[] {
				1,
				1,
				1
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Grass, 0, new int[3] );
			BlockMaterialHolder.SetBlock ( BlockType.Fence, 9, new int[] {
				21,
				21,
				21
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Torch, 2, new int[] {
				15,
				14,
				23
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Fire, 3, new int[3] );
			// Five slots on atlas 0, cells 2 to 6, so callers may ask Wheat for slots up to 4.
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
			BlockMaterialHolder.SetBlock ( BlockType.Bedrock, 2, new int[] {
				8,
				8,
				8
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Ice, 2, new int[] {
				12,
				13,
				11
			} );
			BlockMaterialHolder.SetBlock ( BlockType.SandStone, 2, new int[] {
				7,
				7,
				7
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Flower, 0, new int[] {
				10,
				10,
				10
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Mushroom, 0, new int[] {
				11,
				11,
				11
			} );
			BlockMaterialHolder.SetBlock ( BlockType.WaterLily, 0, new int[] {
				12,
				12,
				12
			} );
			BlockMaterialHolder.SetBlock ( BlockType.WaterLilyPad, 0, new int[] {
				13,
				13,
				13
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Vine, 0, new int[] {
				14,
				14,
				14
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Sunflower, 0, new int[] {
				27,
				27,
				27
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Clove, 0, new int[] {
				23,
				23,
				23
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Carnation, 0, new int[] {
				24,
				24,
				24
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Reed, 0, new int[] {
				25,
				25,
				25
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Rose, 0, new int[] {
				26,
				26,
				26
			} );
			BlockMaterialHolder.SetBlock ( BlockType.LightFlower, 0, new int[] {
				32,
				32,
				32
			} );
			BlockMaterialHolder.SetBlock ( BlockType.MagicCrystal, 2, new int[] {
				18,
				18,
				18
			} );
			BlockMaterialHolder.SetBlock ( BlockType.DarkIron, 2, new int[] {
				19,
				19,
				19
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Gold, 2, new int[] {
				20,
				20,
				20
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Amethyst, 2, new int[] {
				21,
				21,
				21
			} );
			// CraftingTable has five slots and Furnance six on atlas 7. Oven repeats the Furnance
			// layout with every cell shifted by 16 (3 becomes 19, 4 becomes 20, 5 becomes 21, 6
			// becomes 22).
			BlockMaterialHolder.SetBlock ( BlockType.CraftingTable, 7, new int[] {
				0,
				1,
				0,
				2,
				1
			} );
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
			// Portal and PortalBoss are identical, atlas 7 cell 11 on every slot. PortalBase
			// differs only in its fourth slot, which takes cell 13.
			BlockMaterialHolder.SetBlock ( BlockType.Portal, 7, new int[] {
				11,
				11,
				11
			} );
			BlockMaterialHolder.SetBlock ( BlockType.PortalBoss, 7, new int[] {
				11,
				11,
				11
			} );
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
			// In each door pair, slots 0 and 2 share one cell (29 for wood, 9 for iron); only slot
			// 1 differs between the top and bottom halves (28 against 30, and 37 against 36).
			BlockMaterialHolder.SetBlock ( BlockType.WoodDoorTop, 0, new int[] {
				29,
				28,
				29
			} );
			BlockMaterialHolder.SetBlock ( BlockType.WoodDoor, 0, new int[] {
				29,
				30,
				29
			} );
			BlockMaterialHolder.SetBlock ( BlockType.IronDoorTop, 0, new int[] {
				9,
				37,
				9
			} );
			BlockMaterialHolder.SetBlock ( BlockType.IronDoor, 0, new int[] {
				9,
				36,
				9
			} );
			BlockMaterialHolder.SetBlock ( BlockType.FenceGate, 9, new int[] {
				21,
				21,
				21
			} );
			BlockMaterialHolder.SetBlock ( BlockType.WoodPlank, 7, new int[] {
				14,
				14,
				14
			} );
			BlockMaterialHolder.SetBlock ( BlockType.BedHead, 0, new int[] {
				16,
				17,
				20
			} );
			BlockMaterialHolder.SetBlock ( BlockType.BedFeet, 0, new int[] {
				18,
				19,
				20
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Sapling, 0, new int[] {
				7,
				7,
				7
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Sugarbeet, 0, new int[] {
				33,
				34,
				8
			} );
			// Only two slots, so GetUVRect with uvIdx 2 on BerryTree runs past the end of its uvs.
			BlockMaterialHolder.SetBlock ( BlockType.BerryTree, 0, new int[] {
				21,
				22
			} );
			// All eight coloured woods take cell 24 of atlas 2 on every slot, so their texture
			// alone does not tell them apart; Biome.GetWoodColor holds a separate colour for each
			// of them.
			BlockMaterialHolder.SetBlock ( BlockType.WhiteWood, 2, new int[] {
				24,
				24,
				24
			} );
			BlockMaterialHolder.SetBlock ( BlockType.YellowWood, 2, new int[] {
				24,
				24,
				24
			} );
			BlockMaterialHolder.SetBlock ( BlockType.RedWood, 2, new int[] {
				24,
				24,
				24
			} );
			BlockMaterialHolder.SetBlock ( BlockType.GreenWood, 2, new int[] {
				24,
				24,
				24
			} );
			BlockMaterialHolder.SetBlock ( BlockType.BlueWood, 2, new int[] {
				24,
				24,
				24
			} );
			BlockMaterialHolder.SetBlock ( BlockType.PurpleWood, 2, new int[] {
				24,
				24,
				24
			} );
			BlockMaterialHolder.SetBlock ( BlockType.BlackWood, 2, new int[] {
				24,
				24,
				24
			} );
			BlockMaterialHolder.SetBlock ( BlockType.OrangeWood, 2, new int[] {
				24,
				24,
				24
			} );
			BlockMaterialHolder.SetBlock ( BlockType.CorrodedDirt, 2, new int[] {
				27,
				28,
				28
			} );
			BlockMaterialHolder.SetBlock ( BlockType.CorrodedDirtLight, 2, new int[] {
				26,
				26,
				26
			} );
			BlockMaterialHolder.SetBlock ( BlockType.CorrodedDirtSurface, 2, new int[] {
				27,
				25,
				28
			} );
			// The two bed pairs use atlas 13; Furinature6 to Furinature9 below reuse the same cell
			// lists on atlas 12.
			BlockMaterialHolder.SetBlock ( BlockType.NEW_BED_01_FEET, 13, new int[] {
				8,
				12,
				1
			} );
			BlockMaterialHolder.SetBlock ( BlockType.NEW_BED_01_HEAD, 13, new int[] {
				0,
				4,
				1
			} );
			BlockMaterialHolder.SetBlock ( BlockType.NEW_BED_02_FEET, 13, new int[] {
				24,
				28,
				17
			} );
			BlockMaterialHolder.SetBlock ( BlockType.NEW_BED_02_HEAD, 13, new int[] {
				16,
				20,
				17
			} );
			// In this run on atlas 8, New_Wood_n takes cell n - 1 on all three slots (New_Wood_5
			// takes cell 4, New_Wood_30 takes cell 29). New_Wood_23 and New_Wood_39 break the
			// pattern on their outer slots.
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_5, 8, new int[] {
				4,
				4,
				4
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_6, 8, new int[] {
				5,
				5,
				5
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_7, 8, new int[] {
				6,
				6,
				6
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_8, 8, new int[] {
				7,
				7,
				7
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_9, 8, new int[] {
				8,
				8,
				8
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_10, 8, new int[] {
				9,
				9,
				9
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_11, 8, new int[] {
				10,
				10,
				10
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_12, 8, new int[] {
				11,
				11,
				11
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_13, 8, new int[] {
				12,
				12,
				12
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_14, 8, new int[] {
				13,
				13,
				13
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_15, 8, new int[] {
				14,
				14,
				14
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_16, 8, new int[] {
				15,
				15,
				15
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_17, 8, new int[] {
				16,
				16,
				16
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_18, 8, new int[] {
				17,
				17,
				17
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_19, 8, new int[] {
				18,
				18,
				18
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_20, 8, new int[] {
				19,
				19,
				19
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_21, 8, new int[] {
				20,
				20,
				20
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_22, 8, new int[] {
				21,
				21,
				21
			} );
			// Outer slots take cell 30 and the middle slot cell 22, the cell the n - 1 pattern
			// would give.
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_23, 8, new int[] {
				30,
				22,
				30
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_24, 8, new int[] {
				23,
				23,
				23
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_25, 8, new int[] {
				24,
				24,
				24
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_26, 8, new int[] {
				25,
				25,
				25
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_27, 8, new int[] {
				26,
				26,
				26
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_28, 8, new int[] {
				27,
				27,
				27
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_29, 8, new int[] {
				28,
				28,
				28
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_30, 8, new int[] {
				29,
				29,
				29
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_32, 8, new int[] {
				31,
				31,
				31
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_33, 8, new int[] {
				32,
				32,
				32
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_34, 8, new int[] {
				33,
				33,
				33
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_35, 8, new int[] {
				34,
				34,
				34
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_36, 8, new int[] {
				35,
				35,
				35
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_37, 8, new int[] {
				36,
				36,
				36
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_38, 8, new int[] {
				37,
				37,
				37
			} );
			// Same shape as New_Wood_23: the outer slots take cell 46, and the middle slot keeps
			// the pattern's cell 38.
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_39, 8, new int[] {
				46,
				38,
				46
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_40, 8, new int[] {
				39,
				39,
				39
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_41, 8, new int[] {
				40,
				40,
				40
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_42, 8, new int[] {
				41,
				41,
				41
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_43, 8, new int[] {
				42,
				42,
				42
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_44, 8, new int[] {
				43,
				43,
				43
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_45, 8, new int[] {
				44,
				44,
				44
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_46, 8, new int[] {
				45,
				45,
				45
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_48, 8, new int[] {
				47,
				47,
				47
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_49, 8, new int[] {
				48,
				48,
				48
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_50, 8, new int[] {
				49,
				49,
				49
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_51, 8, new int[] {
				50,
				50,
				50
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_52, 8, new int[] {
				51,
				51,
				51
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_53, 8, new int[] {
				52,
				52,
				52
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_54, 8, new int[] {
				53,
				53,
				53
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_55, 8, new int[] {
				54,
				54,
				54
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_56, 8, new int[] {
				55,
				55,
				55
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_57, 8, new int[] {
				56,
				56,
				56
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_58, 8, new int[] {
				57,
				57,
				57
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_59, 8, new int[] {
				58,
				58,
				58
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_60, 8, new int[] {
				59,
				59,
				59
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_61, 8, new int[] {
				60,
				60,
				60
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_62, 8, new int[] {
				61,
				61,
				61
			} );
			// Cell 63 is the highest cell used on atlas 8, so that atlas needs at least 64 uv
			// entries.
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_64, 8, new int[] {
				63,
				63,
				63
			} );
			// Switches to atlas 9. New_Wood_65 to New_Wood_69 take one cell on slot 0 (3 to 7) and
			// another, eight higher, on slots 1 and 2 (11 to 15).
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_65, 9, new int[] {
				3,
				11,
				11
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_66, 9, new int[] {
				4,
				12,
				12
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_67, 9, new int[] {
				5,
				13,
				13
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_68, 9, new int[] {
				6,
				14,
				14
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_69, 9, new int[] {
				7,
				15,
				15
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_70, 9, new int[] {
				19,
				19,
				19
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_71, 9, new int[] {
				20,
				20,
				20
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_72, 9, new int[] {
				21,
				21,
				21
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_73, 9, new int[] {
				22,
				22,
				22
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_74, 9, new int[] {
				23,
				23,
				23
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_75, 9, new int[] {
				27,
				27,
				27
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_76, 9, new int[] {
				28,
				28,
				28
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_77, 9, new int[] {
				29,
				29,
				29
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_78, 9, new int[] {
				30,
				30,
				30
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_79, 9, new int[] {
				31,
				31,
				31
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_80, 9, new int[] {
				35,
				35,
				35
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_81, 9, new int[] {
				36,
				36,
				36
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_82, 9, new int[] {
				37,
				37,
				37
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_83, 9, new int[] {
				38,
				38,
				38
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_84, 9, new int[] {
				39,
				39,
				39
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_85, 9, new int[] {
				43,
				43,
				43
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_86, 9, new int[] {
				44,
				44,
				44
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_87, 9, new int[] {
				45,
				45,
				45
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_88, 9, new int[] {
				46,
				46,
				46
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_89, 9, new int[] {
				47,
				47,
				47
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_90, 9, new int[] {
				51,
				51,
				51
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_91, 9, new int[] {
				52,
				52,
				52
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_92, 9, new int[] {
				53,
				53,
				53
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_93, 9, new int[] {
				54,
				54,
				54
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_94, 9, new int[] {
				55,
				55,
				55
			} );
			// New_Wood_95 to New_Wood_99 reuse atlas 9 cells 30 to 34, so New_Wood_95 and
			// New_Wood_96 draw exactly as New_Wood_78 and New_Wood_79.
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_95, 9, new int[] {
				30,
				30,
				30
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_96, 9, new int[] {
				31,
				31,
				31
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_97, 9, new int[] {
				32,
				32,
				32
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_98, 9, new int[] {
				33,
				33,
				33
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_99, 9, new int[] {
				34,
				34,
				34
			} );
			// From here the types alternate between atlases 8 and 9, and several repeat an earlier
			// rectangle: New_Wood_100 matches New_Wood_38, New_Wood_101 matches New_Wood_81, and
			// New_Wood_102 matches New_Wood_15.
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_100, 8, new int[] {
				37,
				37,
				37
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_101, 9, new int[] {
				36,
				36,
				36
			} );
			// Atlas 8 cell 14, the same rectangle as New_Wood_15.
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_102, 8, new int[] {
				14,
				14,
				14
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_103, 8, new int[] {
				56,
				56,
				56
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_104, 8, new int[] {
				55,
				55,
				55
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_105, 8, new int[] {
				60,
				60,
				60
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_106, 8, new int[] {
				28,
				28,
				28
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_107, 9, new int[] {
				42,
				42,
				42
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_108, 9, new int[] {
				43,
				43,
				43
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_109, 8, new int[] {
				5,
				5,
				5
			} );
			// Slot 0 takes cell 6, as New_Wood_7 does, and slots 1 and 2 take cell 63, as
			// New_Wood_64 does.
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_110, 8, new int[] {
				6,
				63,
				63
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_111, 9, new int[] {
				46,
				46,
				46
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_112, 9, new int[] {
				47,
				47,
				47
			} );
			// New_Wood_117 to New_Wood_120 repeat atlas 9 cells 52 to 55, the rectangles of
			// New_Wood_91 to New_Wood_94.
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_117, 9, new int[] {
				52,
				52,
				52
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_118, 9, new int[] {
				53,
				53,
				53
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_119, 9, new int[] {
				54,
				54,
				54
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_120, 9, new int[] {
				55,
				55,
				55
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_121, 8, new int[] {
				11,
				11,
				11
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_122, 9, new int[] {
				57,
				57,
				57
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_124, 9, new int[] {
				59,
				59,
				59
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_126, 9, new int[] {
				61,
				61,
				61
			} );
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_127, 9, new int[] {
				62,
				62,
				62
			} );
			// Cell 63 is also the top cell used on atlas 9, so that atlas needs at least 64 uv
			// entries as well.
			BlockMaterialHolder.SetBlock ( BlockType.New_Wood_128, 9, new int[] {
				63,
				63,
				63
			} );
			// Nature takes cell 0 of atlas 11 everywhere. Nature1 to Nature3 and Nature6 to
			// Nature8 have their own cell on slot 0 and share one cell on slots 1 and 2.
			BlockMaterialHolder.SetBlock ( BlockType.Nature, 11, new int[3] );
			BlockMaterialHolder.SetBlock ( BlockType.Nature1, 11, new int[] {
				5,
				1,
				1
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Nature2, 11, new int[] {
				6,
				2,
				2
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Nature3, 11, new int[] {
				7,
				3,
				3
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Nature4, 11, new int[] {
				4,
				4,
				4
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Nature5, 11, new int[] {
				8,
				8,
				8
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Nature6, 11, new int[] {
				13,
				9,
				9
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Nature7, 11, new int[] {
				14,
				10,
				10
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Nature8, 11, new int[] {
				15,
				11,
				11
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Nature9, 11, new int[] {
				12,
				12,
				12
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Nature10, 11, new int[] {
				16,
				16,
				16
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Nature11, 11, new int[] {
				17,
				17,
				17
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Nature12, 11, new int[] {
				18,
				18,
				18
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Nature13, 11, new int[] {
				19,
				19,
				19
			} );
			// Table and Chair are identical on atlas 10; Clock and Photo share the outer cell 19
			// and differ only in slot 1.
			BlockMaterialHolder.SetBlock ( BlockType.Table, 10, new int[] {
				3,
				7,
				3
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Chair, 10, new int[] {
				3,
				7,
				3
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Clock, 10, new int[] {
				19,
				15,
				19
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Photo, 10, new int[] {
				19,
				11,
				19
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Lamp, 0, new int[] {
				35,
				35,
				35
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Furinature, 10, new int[] {
				6,
				2,
				2
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Stairs, 10, new int[] {
				3,
				3,
				3
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Furinature1, 10, new int[] {
				14,
				10,
				10
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Furinature2, 10, new int[] {
				22,
				18,
				18
			} );
			// Furinature3 to Furinature9 use atlas 12; Furinature4 and Furinature5 are identical.
			BlockMaterialHolder.SetBlock ( BlockType.Furinature3, 12, new int[] {
				3,
				3,
				3
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Furinature4, 12, new int[] {
				7,
				7,
				7
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Furinature5, 12, new int[] {
				7,
				7,
				7
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Furinature6, 12, new int[] {
				24,
				28,
				17
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Furinature7, 12, new int[] {
				16,
				20,
				17
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Furinature8, 12, new int[] {
				8,
				12,
				1
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Furinature9, 12, new int[] {
				0,
				4,
				1
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Furinature10, 9, new int[] {
				29,
				29,
				29
			} );
			BlockMaterialHolder.SetBlock ( BlockType.Furinature11, 9, new int[] {
				30,
				30,
				30
			} );
			// BOLI01 to BOLI09 each use one cell of atlas 14 on all slots; the highest is 47, so
			// that atlas needs at least 48 uv entries.
			BlockMaterialHolder.SetBlock ( BlockType.BOLI01, 14, new int[] {
				7,
				7,
				7
			} );
			BlockMaterialHolder.SetBlock ( BlockType.BOLI02, 14, new int[] {
				15,
				15,
				15
			} );
			BlockMaterialHolder.SetBlock ( BlockType.BOLI03, 14, new int[] {
				23,
				23,
				23
			} );
			BlockMaterialHolder.SetBlock ( BlockType.BOLI04, 14, new int[] {
				30,
				30,
				30
			} );
			BlockMaterialHolder.SetBlock ( BlockType.BOLI05, 14, new int[] {
				31,
				31,
				31
			} );
			BlockMaterialHolder.SetBlock ( BlockType.BOLI06, 14, new int[] {
				38,
				38,
				38
			} );
			BlockMaterialHolder.SetBlock ( BlockType.BOLI07, 14, new int[] {
				39,
				39,
				39
			} );
			BlockMaterialHolder.SetBlock ( BlockType.BOLI08, 14, new int[] {
				46,
				46,
				46
			} );
			// Atlas 14 is the highest atlas index used in init, so obleTro_Atlas_List needs at
			// least 15 entries.
			BlockMaterialHolder.SetBlock ( BlockType.BOLI09, 14, new int[] {
				47,
				47,
				47
			} );
		}
	}


	/// <summary>
	/// textureIndex must be a valid index into obleTro_Atlas_List, and each cell index must be
	/// valid in that atlas's uv array; otherwise the lookup throws. Calling it again for the same
	/// type replaces the earlier entry. Every call in init passes an array, although params would
	/// also accept loose ints.
	/// </summary>
	private static void SetBlock ( BlockType type, int textureIndex, params int[] uvIndexs )
	{
		BlockMaterial blockMaterial = new BlockMaterial ( uvIndexs.Length );
		// Both arrays take their length from uvIndexs, so a type's slot count is the number of
		// cells passed for it.
		blockMaterial.textureIndexs = new int[uvIndexs.Length];
		blockMaterial.uvs = new Rect[uvIndexs.Length];
		// Every slot gets the same atlas, so a single type can never mix cells from two atlases.
		for ( int i = 0; i < blockMaterial.textureIndexs.Length; i++ ) {
			blockMaterial.textureIndexs [ i ] = textureIndex;
		}
		// Read from the singleton instance, which is why init can only run once that instance and
		// its serialized atlases exist.
		AtlasTexture[] atlasList = BlockMaterialHolder.instance.obleTro_Atlas_List;
		// For Torch (atlas 2, cells 15, 14 and 23), uvs becomes atlasList[2].uv[15],
		// atlasList[2].uv[14] and atlasList[2].uv[23].
		for ( int j = 0; j < blockMaterial.uvs.Length; j++ ) {
			blockMaterial.uvs [ j ] = atlasList [ blockMaterial.textureIndexs [ j ] ].uv [ uvIndexs [ j ] ];
		}
		// Stored under the type's int value, which GetUVRect uses as the same index.
		BlockMaterialHolder.blockMaterials [ ( int ) type ] = blockMaterial;
	}
}
