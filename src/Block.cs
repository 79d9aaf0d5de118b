/*
 * Defines the base class for blocks and keeps a static registry, `blocks`, with one shared
 * instance per block id. The static constructor builds every block type once. Each of those
 * constructors chains into a Block constructor, which stores the instance at its id unless that
 * slot is already taken. `InitBlockPropertys` then builds one BlockProperty record per id, and
 * each record attaches itself to the block in that slot. `InitializeAllBlocks` fills any slots
 * still empty with the air instance. Most query methods either read the attached BlockProperty or
 * compare the block's type against fixed lists, so the properties must be attached before those
 * methods are called. The relative order of the two Init methods decides which object a literal-id
 * property lands on.
 */
using System;
using UnityEngine;

/// <summary>
/// All raw blocks will extends this class
/// </summary>
public class Block
{
    /// <summary>
    /// The maximum count of blocktypes that the client supportes.
    /// </summary>
    public const int MAX_COUNT = 256;
    /// <summary>
    /// Block's ID
    /// </summary>
    public byte blockID;
    /// <summary>
    /// The material of this block.
    /// </summary>
    public byte materialID;
    /// <summary>
    /// Null until a BlockProperty is built for this block's id; BlockProperty's constructor is the
    /// only code here that assigns it. Until then, every member that reads it throws
    /// NullReferenceException, including CanBurn, GetBlockHardness, RenderAsNormalBlock and,
    /// through it, IsSolid. Slots that InitializeAllBlocks fills with air all share one instance,
    /// so they also share this one reference.
    /// </summary>
    public BlockProperty blockProperty;
    /// <summary>
    /// One static handle per block type. Each is assigned exactly once in the static constructor,
    /// and normally it points to the same object stored in blocks at that type's index. If the
    /// index was already taken when the handle's block was built, the handle points to an instance
    /// the registry never stored.
    /// </summary>
    public static Block air;
    public static Block airWall;
    public static Block amethyst;
    public static Block bedFeet;
    public static Block bedHead;
    public static Block bedrock;
    public static Block berryTree;
    public static Block blackWood;
    /// <summary>
    /// Registry indexed by block id. The one-argument constructor creates it with 256 slots the
    /// first time it runs. That literal must stay equal to MAX_COUNT, because InitializeAllBlocks
    /// walks MAX_COUNT slots. A byte id ranges over 0..255, so every possible blockID has a slot. A
    /// slot stays null until a constructor registers a block there or InitializeAllBlocks fills it
    /// with air.
    /// </summary>
    public static Block[] blocks;
    public static Block blueWood;
    public static Block cactus;
    public static Block carnation;
    public static Block chair;
    public static Block chest;
    public static Block clock;
    public static Block clove;
    /// <summary>
    /// The unit box {0,0,0,1,1,1}, returned by the base GetAABBOffset. Only the reference is
    /// readonly; the six floats inside can still be written. Every block that does not override
    /// GetAABBOffset receives this same array. The field is null until the last statements of the
    /// static constructor run.
    /// </summary>
    private static readonly float[] commonAABBOffset;
    public static Block corrodedDirt;
    public static Block corrodedDirtLight;
    public static Block corrodedDirtSurface;
    public static Block corrodedLeaves;
    public static Block craftingTable;
    public static Block darkIron;
    /// <summary>
    /// Only the four horizontal neighbours; up and down are not included, so a loop over this array
    /// never visits the blocks above or below. As a static field initializer, it is set before the
    /// static constructor body runs.
    /// </summary>
    public static readonly Vector3i[] directions = new Vector3i[]{ Vector3i.Forward, Vector3i.Back, Vector3i.Left, Vector3i.Right };
    public static Block dirt;
    public static Block farmland;
    public static Block fence;
    public static Block fenceGate;
    /// <summary>
    /// Declared with the subclass type rather than Block, so callers can reach BlockFire members
    /// through this handle without a cast.
    /// </summary>
    public static BlockFire fire;
    public static Block flower;
    /// <summary>
    /// Despite the shared prefix, the static constructor builds these as different classes.
    /// Furinature, 1, 2 and 5 are plain Block. 3 and 4 are BlockGlass with the Rock digging type.
    /// 6/8 are BlockBedFeet and 7/9 are BlockBedHead. 10 and 11 are BlockStairs.
    /// </summary>
    public static Block Furinature;
    public static Block Furinature1;
    public static Block Furinature10;
    public static Block Furinature11;
    public static Block Furinature2;
    public static Block Furinature3;
    public static Block Furinature4;
    public static Block Furinature5;
    public static Block Furinature6;
    public static Block Furinature7;
    public static Block Furinature8;
    public static Block Furinature9;
    public static Block furnance;
    public static Block glass;
    public static Block gold;
    public static Block grass;
    public static Block grassland;
    public static Block greenWood;
    public static Block greyBrick;
    public static Block ice;
    public static Block ironDoor;
    public static Block ironDoorTop;
    public static Block ladder;
    public static Block lamp;
    /// <summary>
    /// The two lava handles, like waterFlow below, are typed as their subclasses. By contrast,
    /// water and waterStill are typed as Block even though they are built as BlockWater and
    /// BlockWaterStill.
    /// </summary>
    public static BlockLavaFlow lavaFlow;
    public static BlockLavaStill lavaStill;
    public static Block leaves;
    public static Block lightFlower;
    public static Block magicCrystal;
    public static Block mushroom;
    /// <summary>
    /// Every Nature handle is built as a plain Block with the Wood digging type, so all of them
    /// rely entirely on the property record registered for their id.
    /// </summary>
    public static Block Nature;
    public static Block Nature1;
    public static Block Nature10;
    public static Block Nature11;
    public static Block Nature12;
    public static Block Nature13;
    public static Block Nature2;
    public static Block Nature3;
    public static Block Nature4;
    public static Block Nature5;
    public static Block Nature6;
    public static Block Nature7;
    public static Block Nature8;
    public static Block Nature9;
    /// <summary>
    /// Built as BlockBedFeet/BlockBedHead pairs. All four types appear in both HasFrontFace lists.
    /// </summary>
    public static Block NEWBed_01_Feet;
    public static Block NEWBed_01_Head;
    public static Block NEWBed_02_Feet;
    public static Block NEWBed_02_Head;
    /// <summary>
    /// The New_Wood handles cover numbers 5 through 128. They are declared here in text order, but
    /// the static constructor builds them in numeric order. Each is a plain Block with the Wood
    /// digging type.
    /// </summary>
    public static Block New_Wood_10;
    public static Block New_Wood_100;
    public static Block New_Wood_101;
    public static Block New_Wood_102;
    public static Block New_Wood_103;
    public static Block New_Wood_104;
    public static Block New_Wood_105;
    public static Block New_Wood_106;
    public static Block New_Wood_107;
    public static Block New_Wood_108;
    public static Block New_Wood_109;
    public static Block New_Wood_11;
    public static Block New_Wood_110;
    public static Block New_Wood_111;
    public static Block New_Wood_112;
    public static Block New_Wood_113;
    public static Block New_Wood_114;
    public static Block New_Wood_115;
    public static Block New_Wood_116;
    public static Block New_Wood_117;
    public static Block New_Wood_118;
    public static Block New_Wood_119;
    public static Block New_Wood_12;
    public static Block New_Wood_120;
    public static Block New_Wood_121;
    public static Block New_Wood_122;
    public static Block New_Wood_123;
    public static Block New_Wood_124;
    public static Block New_Wood_125;
    public static Block New_Wood_126;
    public static Block New_Wood_127;
    public static Block New_Wood_128;
    public static Block New_Wood_13;
    public static Block New_Wood_14;
    public static Block New_Wood_15;
    public static Block New_Wood_16;
    public static Block New_Wood_17;
    public static Block New_Wood_18;
    public static Block New_Wood_19;
    public static Block New_Wood_20;
    public static Block New_Wood_21;
    public static Block New_Wood_22;
    public static Block New_Wood_23;
    public static Block New_Wood_24;
    public static Block New_Wood_25;
    public static Block New_Wood_26;
    public static Block New_Wood_27;
    public static Block New_Wood_28;
    public static Block New_Wood_29;
    public static Block New_Wood_30;
    public static Block New_Wood_31;
    public static Block New_Wood_32;
    public static Block New_Wood_33;
    public static Block New_Wood_34;
    public static Block New_Wood_35;
    public static Block New_Wood_36;
    public static Block New_Wood_37;
    public static Block New_Wood_38;
    public static Block New_Wood_39;
    public static Block New_Wood_40;
    public static Block New_Wood_41;
    public static Block New_Wood_42;
    public static Block New_Wood_43;
    public static Block New_Wood_44;
    public static Block New_Wood_45;
    public static Block New_Wood_46;
    public static Block New_Wood_47;
    public static Block New_Wood_48;
    public static Block New_Wood_49;
    public static Block New_Wood_5;
    public static Block New_Wood_50;
    public static Block New_Wood_51;
    public static Block New_Wood_52;
    public static Block New_Wood_53;
    public static Block New_Wood_54;
    public static Block New_Wood_55;
    public static Block New_Wood_56;
    public static Block New_Wood_57;
    public static Block New_Wood_58;
    public static Block New_Wood_59;
    public static Block New_Wood_6;
    public static Block New_Wood_60;
    public static Block New_Wood_61;
    public static Block New_Wood_62;
    public static Block New_Wood_63;
    public static Block New_Wood_64;
    public static Block New_Wood_65;
    public static Block New_Wood_66;
    public static Block New_Wood_67;
    public static Block New_Wood_68;
    public static Block New_Wood_69;
    public static Block New_Wood_7;
    public static Block New_Wood_70;
    public static Block New_Wood_71;
    public static Block New_Wood_72;
    public static Block New_Wood_73;
    public static Block New_Wood_74;
    public static Block New_Wood_75;
    public static Block New_Wood_76;
    public static Block New_Wood_77;
    public static Block New_Wood_78;
    public static Block New_Wood_79;
    public static Block New_Wood_8;
    public static Block New_Wood_80;
    public static Block New_Wood_81;
    public static Block New_Wood_82;
    public static Block New_Wood_83;
    public static Block New_Wood_84;
    public static Block New_Wood_85;
    public static Block New_Wood_86;
    public static Block New_Wood_87;
    public static Block New_Wood_88;
    public static Block New_Wood_89;
    public static Block New_Wood_9;
    public static Block New_Wood_90;
    public static Block New_Wood_91;
    public static Block New_Wood_92;
    public static Block New_Wood_93;
    public static Block New_Wood_94;
    public static Block New_Wood_95;
    public static Block New_Wood_96;
    public static Block New_Wood_97;
    public static Block New_Wood_98;
    public static Block New_Wood_99;
    public static Block orangeWood;
    public static Block oven;
    public static Block photo;
    public static Block portal;
    public static Block portalBase;
    public static Block portalBoss;
    public static Block portalSpace;
    public static Block purpleWood;
    public static Block redBrick;
    public static Block redWood;
    public static Block reed;
    public static Block rose;
    public static Block sand;
    public static Block sandStone;
    public static Block sapling;
    public static Block snow;
    public static Block solidSnow;
    public static Block stairs;
    public static Block stone;
    public static Block sugarbeet;
    public static Block sunflower;
    public static Block table;
    public static Block torch;
    public static Block vine;
    public static Block water;
    public static BlockWaterFlow waterFlow;
    public static Block waterLily;
    public static Block waterLilyPad;
    public static Block waterStill;
    public static Block wheat;
    public static Block whiteWood;
    public static Block wood;
    public static Block woodDoor;
    public static Block woodDoorTop;
    public static Block woodPlank;
    public static Block yellowWood;

    /// <summary>
    /// The boli handles are built as BlockGlass but with the Wood digging type. Glass and
    /// Furinature3/4 use the same class with Rock.
    /// </summary>
    public static Block boli01;
    public static Block boli02;
    public static Block boli03;
    public static Block boli04;
    public static Block boli05;
    public static Block boli06;
    public static Block boli07;
    public static Block boli08;
    public static Block boli09;
    /// <summary>
    /// Create the block object.Param type is blockID,material is default None.
    /// </summary>
    /// <param name="type"></param>
    public Block(BlockType type)
    {
        // Lazily creates the registry, so the first block ever built must pass through this
        // overload; the two-argument constructor assumes the array already exists. Block declares
        // no parameterless constructor, so every subclass constructor must chain to one of these
        // two. As a result, every Block instance goes through registration.
        if (Block.blocks == null)
        {
            Block.blocks = new Block[256];
        }
        // Stores the id through the type setter, which narrows it to a byte. Material is fixed at
        // DiggingType.None for blocks built through this overload.
        this.type = type;
        this.material = DiggingType.None;
        // The index uses the parameter, not the narrowed blockID, so a BlockType value above 255
        // throws IndexOutOfRangeException here instead of wrapping. On a duplicate, the first
        // registered instance keeps the slot. This object is still built and handed to the caller,
        // but the registry never sees it, so blocks[id] and the caller's reference then differ.
        if (Block.blocks[(int)type] != null)
        {
            Debug.LogWarning("already exsit this id block:" + type);
        }
        else
        {
            Block.blocks[(int)type] = this;
        }
    }
    /// <summary>
    /// Create the block object.Param type is blockID,material.
    /// </summary>
    /// <param name="type"></param>
    /// <param name="material"></param>
    public Block(BlockType type, DiggingType material)
    {
        // There is no null check on blocks here. This overload relies on the one-argument
        // constructor having already created the array, and throws NullReferenceException if it
        // has not. Apart from that, it applies the same first-wins rule to duplicates and the same
        // range rule on the raw type value.
        this.type = type;
        this.material = material;
        if (Block.blocks[(int)type] != null)
        {
            Debug.LogWarning("already exsit this id block:" + type);
        }
        else
        {
            Block.blocks[(int)type] = this;
        }
    }
    /// <summary>
    /// Runs once, before the first access to any static member of Block or the first Block instance
    /// is created, and builds one instance per block type. Each construction registers itself in
    /// blocks through the base constructors, so after this body every type listed here occupies its
    /// slot. This body attaches no BlockProperty records; InitBlockPropertys does that.
    /// </summary>
    static Block()
    {
        // Air is built first, so its one-argument construction runs before any two-argument one.
        // It is also the instance InitializeAllBlocks copies into empty slots. AirWall shares the
        // BlockAir class but takes its own slot.
        Block.air = new BlockAir(BlockType.Air);
        Block.airWall = new BlockAir(BlockType.AirWall);
        // The third argument is an item id read from Item's static fields. Building this block
        // therefore triggers Item's static initialisation if that has not already run. The same
        // applies to darkIron, gold and magicCrystal below.
        Block.amethyst = new BlockOre(BlockType.Amethyst, DiggingType.Rock, Item.amethystOre.id);
        Block.bedFeet = new BlockBedFeet(BlockType.BedFeet, DiggingType.Wood);
        Block.bedHead = new BlockBedHead(BlockType.BedHead, DiggingType.Wood);
        // A plain Block built with one argument, so its material stays DiggingType.None. solidSnow
        // below is built the same way.
        Block.bedrock = new Block(BlockType.Bedrock);
        Block.berryTree = new BlockBerryTree(BlockType.BerryTree);
        Block.blackWood = new BlockColorWood(BlockType.BlackWood, DiggingType.Wood);
        Block.blueWood = new BlockColorWood(BlockType.BlueWood, DiggingType.Wood);
        Block.cactus = new BlockCactus(BlockType.Cactus);
        Block.carnation = new BlockFlower(BlockType.Carnation);
        Block.chair = new BlockChair(BlockType.Chair, DiggingType.Wood);
        Block.chest = new BlockChest(BlockType.Chest, DiggingType.Wood);
        Block.clock = new Block(BlockType.Clock, DiggingType.Wood);
        Block.clove = new BlockFlower(BlockType.Clove);
        Block.corrodedDirt = new Block(BlockType.CorrodedDirt, DiggingType.Dirt);
        Block.corrodedDirtLight = new Block(BlockType.CorrodedDirtLight, DiggingType.Dirt);
        Block.corrodedDirtSurface = new BlockSurfaceCorrodedDirt(BlockType.CorrodedDirtSurface, DiggingType.Dirt);
        Block.corrodedLeaves = new BlockCorrodedLeaves(BlockType.CorrodedLeaves, DiggingType.Leaves);
        Block.craftingTable = new BlockCraftingTable(BlockType.CraftingTable, DiggingType.Wood);
        Block.darkIron = new BlockOre(BlockType.DarkIron, DiggingType.Rock, Item.darkIronOre.id);
        Block.dirt = new BlockDirt(BlockType.Dirt, DiggingType.Dirt);
        Block.farmland = new BlockFarmLand(BlockType.FarmLand, DiggingType.Dirt);
        Block.fence = new BlockFence(BlockType.Fence, DiggingType.Wood);
        Block.fenceGate = new BlockFenceGate(BlockType.FenceGate, DiggingType.Wood);
        Block.fire = new BlockFire(BlockType.Fire);
        Block.flower = new BlockFlower(BlockType.Flower);
        Block.Furinature = new Block(BlockType.Furinature, DiggingType.Wood);
        Block.Furinature1 = new Block(BlockType.Furinature1, DiggingType.Wood);
        // Furinature10 and Furinature11 are built as stairs. The instance HasFrontFace includes
        // them, but the static overload does not.
        Block.Furinature10 = new BlockStairs(BlockType.Furinature10, DiggingType.Wood);
        Block.Furinature11 = new BlockStairs(BlockType.Furinature11, DiggingType.Wood);
        Block.Furinature2 = new Block(BlockType.Furinature2, DiggingType.Wood);
        // A glass class paired with the Rock digging type, the same pairing as Block.glass itself.
        Block.Furinature3 = new BlockGlass(BlockType.Furinature3, DiggingType.Rock);
        Block.Furinature4 = new BlockGlass(BlockType.Furinature4, DiggingType.Rock);
        Block.Furinature5 = new Block(BlockType.Furinature5, DiggingType.Wood);
        // Two bed feet/head pairs under Furinature names. All four types are listed in both
        // HasFrontFace overloads.
        Block.Furinature6 = new BlockBedFeet(BlockType.Furinature6, DiggingType.Wood);
        Block.Furinature7 = new BlockBedHead(BlockType.Furinature7, DiggingType.Wood);
        Block.Furinature8 = new BlockBedFeet(BlockType.Furinature8, DiggingType.Wood);
        Block.Furinature9 = new BlockBedHead(BlockType.Furinature9, DiggingType.Wood);
        Block.furnance = new BlockFurnance(BlockType.Furnance, DiggingType.Rock);
        Block.glass = new BlockGlass(BlockType.Glass, DiggingType.Rock);
        Block.gold = new BlockOre(BlockType.Gold, DiggingType.Rock, Item.goldOre.id);
        Block.grass = new BlockGrass(BlockType.Grass);
        Block.grassland = new BlockGrassLand(BlockType.GrassLand, DiggingType.Dirt);
        Block.greenWood = new BlockColorWood(BlockType.GreenWood, DiggingType.Wood);
        Block.greyBrick = new BlockBrick(BlockType.GreyBrick, DiggingType.Rock);
        // Ice is a plain Block; its only difference from other plain blocks here is the Dirt
        // digging type and whatever property record its id receives.
        Block.ice = new Block(BlockType.Ice, DiggingType.Dirt);
        Block.ironDoor = new BlockDoorBottom(BlockType.IronDoor, DiggingType.Rock);
        Block.ironDoorTop = new BlockDoorTop(BlockType.IronDoorTop, DiggingType.Rock);
        Block.ladder = new BlockLadder(BlockType.Ladder, DiggingType.Wood);
        Block.lamp = new BlockLamp(BlockType.Lamp);
        Block.lavaFlow = new BlockLavaFlow(BlockType.LavaFlow);
        Block.lavaStill = new BlockLavaStill(BlockType.LavaStill);
        Block.leaves = new BlockLeaves(BlockType.Leaves, DiggingType.Leaves);
        Block.lightFlower = new BlockLightFlower(BlockType.LightFlower);
        Block.magicCrystal = new BlockOre(BlockType.MagicCrystal, DiggingType.Rock, Item.magicCrystal.id);
        Block.mushroom = new BlockFlower(BlockType.Mushroom);
        Block.Nature = new Block(BlockType.Nature, DiggingType.Wood);
        Block.Nature1 = new Block(BlockType.Nature1, DiggingType.Wood);
        Block.Nature10 = new Block(BlockType.Nature10, DiggingType.Wood);
        Block.Nature11 = new Block(BlockType.Nature11, DiggingType.Wood);
        Block.Nature12 = new Block(BlockType.Nature12, DiggingType.Wood);
        Block.Nature13 = new Block(BlockType.Nature13, DiggingType.Wood);
        Block.Nature2 = new Block(BlockType.Nature2, DiggingType.Wood);
        Block.Nature3 = new Block(BlockType.Nature3, DiggingType.Wood);
        Block.Nature4 = new Block(BlockType.Nature4, DiggingType.Wood);
        Block.Nature5 = new Block(BlockType.Nature5, DiggingType.Wood);
        Block.Nature6 = new Block(BlockType.Nature6, DiggingType.Wood);
        Block.Nature7 = new Block(BlockType.Nature7, DiggingType.Wood);
        Block.Nature8 = new Block(BlockType.Nature8, DiggingType.Wood);
        Block.Nature9 = new Block(BlockType.Nature9, DiggingType.Wood);
        Block.NEWBed_01_Feet = new BlockBedFeet(BlockType.NEW_BED_01_FEET, DiggingType.Wood);
        Block.NEWBed_01_Head = new BlockBedHead(BlockType.NEW_BED_01_HEAD, DiggingType.Wood);
        Block.NEWBed_02_Feet = new BlockBedFeet(BlockType.NEW_BED_02_FEET, DiggingType.Wood);
        Block.NEWBed_02_Head = new BlockBedHead(BlockType.NEW_BED_02_HEAD, DiggingType.Wood);
        Block.New_Wood_5 = new Block(BlockType.New_Wood_5, DiggingType.Wood);
        Block.New_Wood_6 = new Block(BlockType.New_Wood_6, DiggingType.Wood);
        Block.New_Wood_7 = new Block(BlockType.New_Wood_7, DiggingType.Wood);
        Block.New_Wood_8 = new Block(BlockType.New_Wood_8, DiggingType.Wood);
        Block.New_Wood_9 = new Block(BlockType.New_Wood_9, DiggingType.Wood);
        Block.New_Wood_10 = new Block(BlockType.New_Wood_10, DiggingType.Wood);
        Block.New_Wood_11 = new Block(BlockType.New_Wood_11, DiggingType.Wood);
        Block.New_Wood_12 = new Block(BlockType.New_Wood_12, DiggingType.Wood);
        Block.New_Wood_13 = new Block(BlockType.New_Wood_13, DiggingType.Wood);
        Block.New_Wood_14 = new Block(BlockType.New_Wood_14, DiggingType.Wood);
        Block.New_Wood_15 = new Block(BlockType.New_Wood_15, DiggingType.Wood);
        Block.New_Wood_16 = new Block(BlockType.New_Wood_16, DiggingType.Wood);
        Block.New_Wood_17 = new Block(BlockType.New_Wood_17, DiggingType.Wood);
        Block.New_Wood_18 = new Block(BlockType.New_Wood_18, DiggingType.Wood);
        Block.New_Wood_19 = new Block(BlockType.New_Wood_19, DiggingType.Wood);
        Block.New_Wood_20 = new Block(BlockType.New_Wood_20, DiggingType.Wood);
        Block.New_Wood_21 = new Block(BlockType.New_Wood_21, DiggingType.Wood);
        Block.New_Wood_22 = new Block(BlockType.New_Wood_22, DiggingType.Wood);
        Block.New_Wood_23 = new Block(BlockType.New_Wood_23, DiggingType.Wood);
        Block.New_Wood_24 = new Block(BlockType.New_Wood_24, DiggingType.Wood);
        Block.New_Wood_25 = new Block(BlockType.New_Wood_25, DiggingType.Wood);
        Block.New_Wood_26 = new Block(BlockType.New_Wood_26, DiggingType.Wood);
        Block.New_Wood_27 = new Block(BlockType.New_Wood_27, DiggingType.Wood);
        Block.New_Wood_28 = new Block(BlockType.New_Wood_28, DiggingType.Wood);
        Block.New_Wood_29 = new Block(BlockType.New_Wood_29, DiggingType.Wood);
        Block.New_Wood_30 = new Block(BlockType.New_Wood_30, DiggingType.Wood);
        Block.New_Wood_31 = new Block(BlockType.New_Wood_31, DiggingType.Wood);
        Block.New_Wood_32 = new Block(BlockType.New_Wood_32, DiggingType.Wood);
        Block.New_Wood_33 = new Block(BlockType.New_Wood_33, DiggingType.Wood);
        Block.New_Wood_34 = new Block(BlockType.New_Wood_34, DiggingType.Wood);
        Block.New_Wood_35 = new Block(BlockType.New_Wood_35, DiggingType.Wood);
        Block.New_Wood_36 = new Block(BlockType.New_Wood_36, DiggingType.Wood);
        Block.New_Wood_37 = new Block(BlockType.New_Wood_37, DiggingType.Wood);
        Block.New_Wood_38 = new Block(BlockType.New_Wood_38, DiggingType.Wood);
        Block.New_Wood_39 = new Block(BlockType.New_Wood_39, DiggingType.Wood);
        Block.New_Wood_40 = new Block(BlockType.New_Wood_40, DiggingType.Wood);
        Block.New_Wood_41 = new Block(BlockType.New_Wood_41, DiggingType.Wood);
        Block.New_Wood_42 = new Block(BlockType.New_Wood_42, DiggingType.Wood);
        Block.New_Wood_43 = new Block(BlockType.New_Wood_43, DiggingType.Wood);
        Block.New_Wood_44 = new Block(BlockType.New_Wood_44, DiggingType.Wood);
        Block.New_Wood_45 = new Block(BlockType.New_Wood_45, DiggingType.Wood);
        Block.New_Wood_46 = new Block(BlockType.New_Wood_46, DiggingType.Wood);
        Block.New_Wood_47 = new Block(BlockType.New_Wood_47, DiggingType.Wood);
        Block.New_Wood_48 = new Block(BlockType.New_Wood_48, DiggingType.Wood);
        Block.New_Wood_49 = new Block(BlockType.New_Wood_49, DiggingType.Wood);
        Block.New_Wood_50 = new Block(BlockType.New_Wood_50, DiggingType.Wood);
        Block.New_Wood_51 = new Block(BlockType.New_Wood_51, DiggingType.Wood);
        Block.New_Wood_52 = new Block(BlockType.New_Wood_52, DiggingType.Wood);
        Block.New_Wood_53 = new Block(BlockType.New_Wood_53, DiggingType.Wood);
        Block.New_Wood_54 = new Block(BlockType.New_Wood_54, DiggingType.Wood);
        Block.New_Wood_55 = new Block(BlockType.New_Wood_55, DiggingType.Wood);
        Block.New_Wood_56 = new Block(BlockType.New_Wood_56, DiggingType.Wood);
        Block.New_Wood_57 = new Block(BlockType.New_Wood_57, DiggingType.Wood);
        Block.New_Wood_58 = new Block(BlockType.New_Wood_58, DiggingType.Wood);
        Block.New_Wood_59 = new Block(BlockType.New_Wood_59, DiggingType.Wood);
        Block.New_Wood_60 = new Block(BlockType.New_Wood_60, DiggingType.Wood);
        Block.New_Wood_61 = new Block(BlockType.New_Wood_61, DiggingType.Wood);
        Block.New_Wood_62 = new Block(BlockType.New_Wood_62, DiggingType.Wood);
        Block.New_Wood_63 = new Block(BlockType.New_Wood_63, DiggingType.Wood);
        Block.New_Wood_64 = new Block(BlockType.New_Wood_64, DiggingType.Wood);
        Block.New_Wood_65 = new Block(BlockType.New_Wood_65, DiggingType.Wood);
        Block.New_Wood_66 = new Block(BlockType.New_Wood_66, DiggingType.Wood);
        Block.New_Wood_67 = new Block(BlockType.New_Wood_67, DiggingType.Wood);
        Block.New_Wood_68 = new Block(BlockType.New_Wood_68, DiggingType.Wood);
        Block.New_Wood_69 = new Block(BlockType.New_Wood_69, DiggingType.Wood);
        Block.New_Wood_70 = new Block(BlockType.New_Wood_70, DiggingType.Wood);
        Block.New_Wood_71 = new Block(BlockType.New_Wood_71, DiggingType.Wood);
        Block.New_Wood_72 = new Block(BlockType.New_Wood_72, DiggingType.Wood);
        Block.New_Wood_73 = new Block(BlockType.New_Wood_73, DiggingType.Wood);
        Block.New_Wood_74 = new Block(BlockType.New_Wood_74, DiggingType.Wood);
        Block.New_Wood_75 = new Block(BlockType.New_Wood_75, DiggingType.Wood);
        Block.New_Wood_76 = new Block(BlockType.New_Wood_76, DiggingType.Wood);
        Block.New_Wood_77 = new Block(BlockType.New_Wood_77, DiggingType.Wood);
        Block.New_Wood_78 = new Block(BlockType.New_Wood_78, DiggingType.Wood);
        Block.New_Wood_79 = new Block(BlockType.New_Wood_79, DiggingType.Wood);
        Block.New_Wood_80 = new Block(BlockType.New_Wood_80, DiggingType.Wood);
        Block.New_Wood_81 = new Block(BlockType.New_Wood_81, DiggingType.Wood);
        Block.New_Wood_82 = new Block(BlockType.New_Wood_82, DiggingType.Wood);
        Block.New_Wood_83 = new Block(BlockType.New_Wood_83, DiggingType.Wood);
        Block.New_Wood_84 = new Block(BlockType.New_Wood_84, DiggingType.Wood);
        Block.New_Wood_85 = new Block(BlockType.New_Wood_85, DiggingType.Wood);
        Block.New_Wood_86 = new Block(BlockType.New_Wood_86, DiggingType.Wood);
        Block.New_Wood_87 = new Block(BlockType.New_Wood_87, DiggingType.Wood);
        Block.New_Wood_88 = new Block(BlockType.New_Wood_88, DiggingType.Wood);
        Block.New_Wood_89 = new Block(BlockType.New_Wood_89, DiggingType.Wood);
        Block.New_Wood_90 = new Block(BlockType.New_Wood_90, DiggingType.Wood);
        Block.New_Wood_91 = new Block(BlockType.New_Wood_91, DiggingType.Wood);
        Block.New_Wood_92 = new Block(BlockType.New_Wood_92, DiggingType.Wood);
        Block.New_Wood_93 = new Block(BlockType.New_Wood_93, DiggingType.Wood);
        Block.New_Wood_94 = new Block(BlockType.New_Wood_94, DiggingType.Wood);
        Block.New_Wood_95 = new Block(BlockType.New_Wood_95, DiggingType.Wood);
        Block.New_Wood_96 = new Block(BlockType.New_Wood_96, DiggingType.Wood);
        Block.New_Wood_97 = new Block(BlockType.New_Wood_97, DiggingType.Wood);
        Block.New_Wood_98 = new Block(BlockType.New_Wood_98, DiggingType.Wood);
        Block.New_Wood_99 = new Block(BlockType.New_Wood_99, DiggingType.Wood);
        Block.New_Wood_100 = new Block(BlockType.New_Wood_100, DiggingType.Wood);
        Block.New_Wood_101 = new Block(BlockType.New_Wood_101, DiggingType.Wood);
        Block.New_Wood_102 = new Block(BlockType.New_Wood_102, DiggingType.Wood);
        Block.New_Wood_103 = new Block(BlockType.New_Wood_103, DiggingType.Wood);
        Block.New_Wood_104 = new Block(BlockType.New_Wood_104, DiggingType.Wood);
        Block.New_Wood_105 = new Block(BlockType.New_Wood_105, DiggingType.Wood);
        Block.New_Wood_106 = new Block(BlockType.New_Wood_106, DiggingType.Wood);
        Block.New_Wood_107 = new Block(BlockType.New_Wood_107, DiggingType.Wood);
        Block.New_Wood_108 = new Block(BlockType.New_Wood_108, DiggingType.Wood);
        Block.New_Wood_109 = new Block(BlockType.New_Wood_109, DiggingType.Wood);
        Block.New_Wood_110 = new Block(BlockType.New_Wood_110, DiggingType.Wood);
        Block.New_Wood_111 = new Block(BlockType.New_Wood_111, DiggingType.Wood);
        Block.New_Wood_112 = new Block(BlockType.New_Wood_112, DiggingType.Wood);
        Block.New_Wood_113 = new Block(BlockType.New_Wood_113, DiggingType.Wood);
        Block.New_Wood_114 = new Block(BlockType.New_Wood_114, DiggingType.Wood);
        Block.New_Wood_115 = new Block(BlockType.New_Wood_115, DiggingType.Wood);
        Block.New_Wood_116 = new Block(BlockType.New_Wood_116, DiggingType.Wood);
        Block.New_Wood_117 = new Block(BlockType.New_Wood_117, DiggingType.Wood);
        Block.New_Wood_118 = new Block(BlockType.New_Wood_118, DiggingType.Wood);
        Block.New_Wood_119 = new Block(BlockType.New_Wood_119, DiggingType.Wood);
        Block.New_Wood_120 = new Block(BlockType.New_Wood_120, DiggingType.Wood);
        Block.New_Wood_121 = new Block(BlockType.New_Wood_121, DiggingType.Wood);
        Block.New_Wood_122 = new Block(BlockType.New_Wood_122, DiggingType.Wood);
        Block.New_Wood_123 = new Block(BlockType.New_Wood_123, DiggingType.Wood);
        Block.New_Wood_124 = new Block(BlockType.New_Wood_124, DiggingType.Wood);
        Block.New_Wood_125 = new Block(BlockType.New_Wood_125, DiggingType.Wood);
        Block.New_Wood_126 = new Block(BlockType.New_Wood_126, DiggingType.Wood);
        Block.New_Wood_127 = new Block(BlockType.New_Wood_127, DiggingType.Wood);
        Block.New_Wood_128 = new Block(BlockType.New_Wood_128, DiggingType.Wood);
        Block.orangeWood = new BlockColorWood(BlockType.OrangeWood, DiggingType.Wood);
        // Uses the same class as furnance; the named isOven flag is what sets this instance apart.
        // Oven is in both HasFrontFace lists.
        Block.oven = new BlockFurnance(BlockType.Oven, DiggingType.Rock, isOven: true);
        Block.photo = new BlockPhoto(BlockType.Photo, DiggingType.Wood);
        Block.portal = new BlockPortal(BlockType.Portal);
        Block.portalBase = new BlockPortalBase(BlockType.PortalBase);
        Block.portalBoss = new BlockPortalBoss(BlockType.PortalBoss);
        Block.portalSpace = new BlockPortalSpace(BlockType.PortalSpace);
        Block.purpleWood = new BlockColorWood(BlockType.PurpleWood, DiggingType.Wood);
        Block.redBrick = new BlockBrick(BlockType.RedBrick, DiggingType.Rock);
        Block.redWood = new BlockColorWood(BlockType.RedWood, DiggingType.Wood);
        Block.reed = new BlockReed(BlockType.Reed);
        Block.rose = new BlockFlower(BlockType.Rose);
        Block.sand = new BlockSand(BlockType.Sand, DiggingType.Dirt);
        Block.sandStone = new Block(BlockType.SandStone, DiggingType.Rock);
        Block.sapling = new BlockSapling(BlockType.Sapling);
        Block.snow = new BlockSnow(BlockType.Snow, DiggingType.Dirt);
        Block.solidSnow = new Block(BlockType.SolidSnow);
        Block.stairs = new BlockStairs(BlockType.Stairs, DiggingType.Wood);
        Block.stone = new Block(BlockType.Stone, DiggingType.Rock);
        Block.sugarbeet = new BlockSugarbeet(BlockType.Sugarbeet);
        Block.sunflower = new BlockFlower(BlockType.Sunflower);
        Block.table = new BlockTable(BlockType.Table, DiggingType.Wood);
        Block.torch = new BlockTorch(BlockType.Torch, DiggingType.Wood);
        Block.vine = new BlockVine(BlockType.Vine, DiggingType.Wood);
        Block.water = new BlockWater(BlockType.Water);
        Block.waterFlow = new BlockWaterFlow(BlockType.WaterFlow);
        Block.waterLily = new BlockWaterLily(BlockType.WaterLily);
        Block.waterLilyPad = new BlockWaterLilyPad(BlockType.WaterLilyPad);
        Block.waterStill = new BlockWaterStill(BlockType.WaterStill);
        Block.wheat = new BlockWheat(BlockType.Wheat);
        Block.whiteWood = new BlockColorWood(BlockType.WhiteWood, DiggingType.Wood);
        Block.wood = new BlockWood(BlockType.Wood, DiggingType.Wood);
        Block.woodDoor = new BlockDoorBottom(BlockType.WoodDoor, DiggingType.Wood);
        Block.woodDoorTop = new BlockDoorTop(BlockType.WoodDoorTop, DiggingType.Wood);
        Block.woodPlank = new Block(BlockType.WoodPlank, DiggingType.Wood);
        Block.yellowWood = new BlockColorWood(BlockType.YellowWood, DiggingType.Wood);
        // The nine boli blocks use the glass class with the Wood digging type. glass, Furinature3
        // and Furinature4 pair the same class with Rock.
        Block.boli01 = new BlockGlass(BlockType.BOLI01, DiggingType.Wood);
        Block.boli02 = new BlockGlass(BlockType.BOLI02, DiggingType.Wood);
        Block.boli03 = new BlockGlass(BlockType.BOLI03, DiggingType.Wood);
        Block.boli04 = new BlockGlass(BlockType.BOLI04, DiggingType.Wood);
        Block.boli05 = new BlockGlass(BlockType.BOLI05, DiggingType.Wood);
        Block.boli06 = new BlockGlass(BlockType.BOLI06, DiggingType.Wood);
        Block.boli07 = new BlockGlass(BlockType.BOLI07, DiggingType.Wood);
        Block.boli08 = new BlockGlass(BlockType.BOLI08, DiggingType.Wood);
        Block.boli09 = new BlockGlass(BlockType.BOLI09, DiggingType.Wood);
        // Builds {0,0,0,1,1,1}. A new float[6] starts all zero, so only the three max-corner
        // entries need setting. The assignment comes after every block above exists, so nothing
        // called from those constructors can have seen a non-null commonAABBOffset.
        float[] aabbOffset = new float[6];
        aabbOffset[3] = 1f;
        aabbOffset[4] = 1f;
        aabbOffset[5] = 1f;
        Block.commonAABBOffset = aabbOffset;
    }
    /// <summary>
    /// If player can attach fire on this block.
    /// </summary>
    /// <returns>Result of checking.</returns>
    public bool CanAttachFire()
    {
        // Excludes blockID 0 by number, then water (all three types), lava (both types), Snow and
        // AirWall by type. Fire is not excluded here, whereas CanDigging excludes it. The method
        // is non-virtual and never reads blockProperty, so canBurn plays no part.
        return this.blockID != 0 && this.type != BlockType.Water && this.type != BlockType.WaterStill && this.type != BlockType.WaterFlow && this.type != BlockType.LavaStill && this.type != BlockType.LavaFlow && this.type != BlockType.Snow && this.type != BlockType.AirWall;
    }
    /// <summary>
    /// If player can place block on this block.
    /// </summary>
    /// <param name="world"></param>
    /// <param name="worldX"></param>
    /// <param name="worldY"></param>
    /// <param name="worldZ"></param>
    /// <param name="side"></param>
    /// <returns>Result of checking,default true</returns>
    public virtual bool CanBlockPlacedByPlayer(World world, int worldX, int worldY, int worldZ, int side, int flag)
    {
        // The base accepts every placement and ignores the world, coordinates, side and flag.
        // Subclasses narrow this by overriding it.
        return true;
    }
    /// <summary>
    /// If this block can stay at the position.
    /// </summary>
    /// <param name="world"></param>
    /// <param name="worldX"></param>
    /// <param name="worldY"></param>
    /// <param name="worldZ"></param>
    /// <returns>Result of checking,always true</returns>
    public bool CanBlockStay(World world, int worldX, int worldY, int worldZ)
    {
        // Always true, and non-virtual. A subclass method with the same signature would only hide
        // this one, so a call through a Block reference still returns true.
        return true;
    }
    /// <summary>
    /// If this block can be burned by fire,determin by field canBurn in blockProperty.
    /// </summary>
    /// <returns></returns>
    public virtual bool CanBurn()
    {
        // Reads canBurn from the attached property record and throws if none is attached. Example:
        // every entry in InitBlockPropertys with canBurn true, such as the run from 62 to 185,
        // makes this return true for that slot's block.
        return this.blockProperty.canBurn;
    }
    /// <summary>
    /// If player can digging this block.
    /// </summary>
    /// <returns></returns>
    public bool CanDigging()
    {
        // Rejects blockID 0, AirWall, PortalSpace, Fire, and all five water and lava types. Snow,
        // which CanAttachFire rejects, is diggable here. The list is fixed, so a type is
        // non-diggable only if it is named in this expression.
        return this.blockID != 0 && this.type != BlockType.AirWall && this.type != BlockType.PortalSpace && this.type != BlockType.Water && this.type != BlockType.Fire && this.type != BlockType.WaterFlow && this.type != BlockType.WaterStill && this.type != BlockType.LavaFlow && this.type != BlockType.LavaStill;
    }
    /// <summary>
    /// If player can place another block on this block.
    /// </summary>
    /// <param name="attachBlock"></param>
    /// <param name="direction"></param>
    /// <returns></returns>
    public virtual bool CanPlaceBlockAt(Block attachBlock, BlockFromDirection direction)
    {
        // direction is not read in the base. Since && binds tighter than ||, the result is true
        // when the attach block is solid, or when this block is solid and the attach block is
        // diggable. Example: if this block is solid and the attach block is water, which is
        // neither diggable nor solid, the result is false. Solidity is looked up through the
        // registry entry for each type, not from the object itself.
        return (this.IsSolid() && attachBlock.CanDigging()) || attachBlock.IsSolid();
    }
    /// <summary>
    /// If player can place another block on this block.
    /// </summary>
    /// <param name="world"></param>
    /// <param name="worldX"></param>
    /// <param name="worldY"></param>
    /// <param name="worldZ"></param>
    /// <returns></returns>
    public bool CanPlaceBlockAt(World world, int worldX, int worldY, int worldZ)
    {
        // Ignores the world and coordinates and only asks whether this block's property marks it
        // replaceable. In other words, it answers whether something may take this block's place.
        // The method is non-virtual, while IsReplaceable is virtual, so subclasses change this
        // result by overriding IsReplaceable.
        return this.IsReplaceable();
    }
    /// <summary>
    /// If player can ray check on this block.
    /// </summary>
    /// <returns>Return determination by property canRayCheck.</returns>
    public virtual bool CanRayCheck()
    {
        // Reads canRayCheck from the property record. In InitBlockPropertys, air, water and the
        // other entries that copy air's flags set it false, so those blocks are skipped by
        // anything that honours this flag.
        return this.blockProperty.canRayCheck;
    }
    /// <summary>
    /// Color multiplyer of this blocktype.
    /// </summary>
    /// <param name="biome"></param>
    /// <param name="type"></param>
    /// <returns>return Color.white if not color</returns>
    public virtual Color ColorMultiplier(Biome biome, BlockType type)
    {
        // White is (1,1,1,1), the identity for colour multiplication, so a block with no tint
        // keeps its texture colours. The base ignores both the biome and the type argument.
        return Color.white;
    }
    /// <summary>
    /// Color multiplyer of this block in specify cords.
    /// </summary>
    /// <param name="map"></param>
    /// <param name="worldX"></param>
    /// <param name="worldY"></param>
    /// <param name="worldZ"></param>
    /// <returns>return Color.white if not color</returns>
    [Obsolete("To avoid data race, directly get color from biome")]
    public virtual Color ColorMultiplier(Map map, int worldX, int worldY, int worldZ)
    {
        // The position-based overload also returns white, regardless of the map or coordinates.
        // The Obsolete attribute directs callers to the biome overload above.
        return Color.white;
    }
    /// <summary>
    /// The base reports no conversion for any direction or metadata. The other members of
    /// DiggingConvertType are Air, WaterStill and LavaStill.
    /// </summary>
    public virtual DiggingConvertType ConvertAfterDiggingAround(BlockFromDirection direction, int metaData)
    {
        return DiggingConvertType.None;
    }
    /// <summary>
    /// When generating chunk,client will gen mesh with this methd
    /// </summary>
    /// <param name="meshGenerator"></param>
    /// <param name="map"></param>
    /// <param name="blockX">the absolute position in world</param>
    /// <param name="blockY">the absolute position in world</param>
    /// <param name="blockZ">the absolute position in world</param>
    /// <param name="chunk">the chunk is generatings</param>
    /// <param name="x">the position in the chunk</param>
    /// <param name="y">the position in the chunk</param>
    /// <param name="z">the position in the chunk</param>
    /// <param name="blockLight">lightness of this block</param>
    public virtual void GenBlockMesh(MeshGenerator meshGenerator, Map map, int blockX, int blockY, int blockZ, Chunk chunk, int x, int y, int z, byte blockLight)
    {
    }
    /// <summary>
    /// Get a float[6].Not change this method.Override in child class when need to change the values.
    /// </summary>
    /// <param name="metaData"></param>
    /// <returns>float[6]{minX, minY, minZ, maxX, maxY, maxZ}</returns>
    public virtual float[] GetAABBOffset(int metaData)
    {
        // Returns the shared array itself, not a copy; metaData is unused. A caller that writes
        // into the result changes the box of every block that does not override this method.
        return Block.commonAABBOffset;
    }
    /// <summary>
    /// Get this block hardness,used to calc digging cost time.
    /// </summary>
    /// <returns></returns>
    public virtual float GetBlockHardness()
    {
        // Returns the stored value without clamping. In InitBlockPropertys, most entries lie
        // between 0 and 3.5, while air-like entries use 100 and two entries use -1, so callers
        // that turn this into a digging time see all three kinds.
        return this.blockProperty.blockHardness;
    }
    /// <summary>
    /// When end digging this block,return items by this method.
    /// </summary>
    /// <param name="metaData"></param>
    /// <returns>The drop item id,default return block's id.</returns>
    public virtual int GetDropItem(int metaData)
    {
        // Returns the block's own type number, read back from blockID, so it is always in 0..255;
        // metaData is ignored. A plain block therefore drops an item whose id is the same number
        // as the block's id.
        return (int)this.type;
    }
    /// <summary>
    /// After end digging,return the quantity in the hand.
    /// </summary>
    /// <param name="metaData"></param>
    /// <returns>The quantity stack in hand.</returns>
    public virtual int GetDropQuantity(int metaData)
    {
        // The base drops exactly one item whatever the metadata.
        return 1;
    }
    /// <summary>
    /// Number of experience player get after digging or gemed.
    /// </summary>
    /// <returns></returns>
    public virtual int GetExperience()
    {
        // Every entry in InitBlockPropertys passes 0 for exp, so this returns 0 unless
        // SetExperience or an override supplies a value.
        return this.blockProperty.exp;
    }
    public virtual int GetExtraDropItem(int metaData)
    {
        // The base returns -1, a value outside the 0..255 range used for block ids.
        return -1;
    }
    /// <summary>
    /// A null block?
    /// </summary>
    /// <returns></returns>
    public static Block GetNullBlock()
    {
        // Always returns null; IsNullBlock is the matching test.
        return null;
    }
    /// <summary>
    /// Light emitted by this block.
    /// </summary>
    /// <returns></returns>
    public virtual float GetSelfLight()
    {
        // Neither BlockProperty constructor assigns selfLight, so this returns 0 unless the field
        // is set elsewhere or the method is overridden.
        return this.blockProperty.selfLight;
    }
    /// <summary>
    /// This method is used to judge whether show the front face of this block or the side faces,this is a result of hard coding.
    /// </summary>
    /// <returns></returns>
    public bool HasFrontFace()
    {
        // Checks 23 types. The static overload below checks only 19: it leaves out Stairs,
        // Furinature10, Furinature11 and Chair. The two can disagree for those four types, so code
        // that calls both must expect that.
        return this.type.Equals(BlockType.Furnance) || this.type.Equals(BlockType.CraftingTable) || this.type.Equals(BlockType.WoodDoor) || this.type.Equals(BlockType.WoodDoorTop) || this.type.Equals(BlockType.IronDoor) || this.type.Equals(BlockType.IronDoorTop) || this.type.Equals(BlockType.FenceGate) || this.type.Equals(BlockType.BedHead) || this.type.Equals(BlockType.BedFeet) || this.type.Equals(BlockType.Furinature6) || this.type.Equals(BlockType.Furinature7) || this.type.Equals(BlockType.Furinature8) || this.type.Equals(BlockType.Furinature9) || this.type.Equals(BlockType.Chest) || this.type.Equals(BlockType.Oven) || this.type.Equals(BlockType.Stairs) || this.type.Equals(BlockType.Furinature10) || this.type.Equals(BlockType.Furinature11) || this.type.Equals(BlockType.NEW_BED_01_FEET) || this.type.Equals(BlockType.NEW_BED_01_HEAD) || this.type.Equals(BlockType.NEW_BED_02_FEET) || this.type.Equals(BlockType.NEW_BED_02_HEAD) || this.type.Equals(BlockType.Chair);
    }

    /// <summary>
    /// The static overload lets callers test a raw BlockType without a Block instance. Its list is
    /// the instance list minus Stairs, Furinature10, Furinature11 and Chair.
    /// </summary>
    public static bool HasFrontFace(BlockType type)
    {
        return type.Equals(BlockType.Furnance) ||
               type.Equals(BlockType.CraftingTable) ||
               type.Equals(BlockType.WoodDoor) ||
               type.Equals(BlockType.WoodDoorTop) ||
               type.Equals(BlockType.IronDoor) ||
               type.Equals(BlockType.IronDoorTop) ||
               type.Equals(BlockType.FenceGate) ||
               type.Equals(BlockType.BedHead) ||
               type.Equals(BlockType.BedFeet) ||
               type.Equals(BlockType.Furinature6) ||
               type.Equals(BlockType.Furinature7) ||
               type.Equals(BlockType.Furinature8) ||
               type.Equals(BlockType.Furinature9) ||
               type.Equals(BlockType.Chest) ||
               type.Equals(BlockType.Oven) ||
               type.Equals(BlockType.NEW_BED_01_FEET) ||
               type.Equals(BlockType.NEW_BED_02_FEET) ||
               type.Equals(BlockType.NEW_BED_01_HEAD) ||
               type.Equals(BlockType.NEW_BED_02_HEAD);
    }

    /// <summary>
    /// Initialize all block propertys.
    /// </summary>
    public static void InitBlockPropertys()
    {
        // Each statement builds a BlockProperty whose base constructor stores it in
        // blocks[id].blockProperty; the object is otherwise discarded. The two unnamed trailing
        // arguments are exp and hasColor. Every id must already have a non-null slot, or the
        // constructor throws NullReferenceException. A later entry for the same id, or for a slot
        // sharing the same instance, replaces the earlier one. Air gets hardness 100, no ray
        // check, no collision, and is replaceable.
        new BlockProperty(Block.air.blockID, 100f, renderAsNormalBlock: false, canRayCheck: false, isCollideWithEntity: false, isReplaceable: true, needSpecifiedTool: false, canBurn: false, 0, false);
        // Slot 255 is given by a literal id. If InitializeAllBlocks has already filled an empty
        // slot here with air, this writes onto the shared air instance and replaces the property
        // just set on the line above. If it has not run and slot 255 is empty, this throws. The
        // same holds for every bare number below.
        new BlockProperty(255, 100f, renderAsNormalBlock: false, canRayCheck: false, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);

        // The entries that reach their slot through a static handle follow the id that block
        // registered under. The bare numbers elsewhere are taken as they stand.
        new BlockProperty(Block.grassland.blockID, 0.5f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(Block.farmland.blockID, 0.5f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(Block.dirt.blockID, 0.5f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        // Water gets the same flags as air: hardness 100, not ray-checked, not collidable, and
        // replaceable. This constructor does not set isLiquid, so the virtual IsLiquid still
        // returns false for water unless that field is set elsewhere.
        new BlockProperty(Block.water.blockID, 100f, renderAsNormalBlock: false, canRayCheck: false, isCollideWithEntity: false, isReplaceable: true, needSpecifiedTool: false, canBurn: false, 0, false);
        // These are the first entries with both needSpecifiedTool and canBurn set. They also carry
        // hasColor true, with hardness 0.2.
        new BlockProperty(3, 0.2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: true, canBurn: true, 0, true);
        new BlockProperty(46, 0.2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: true, canBurn: true, 0, true);
        // This entry needs a specified tool but cannot burn, with hardness 1.5.
        new BlockProperty(4, 1.5f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: true, canBurn: false, 0, false);
        new BlockProperty(36, 1.5f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, true);
        new BlockProperty(237, 1.5f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, true);
        new BlockProperty(5, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(33, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, false);
        new BlockProperty(6, 0.5f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        // This entry is not rendered as a normal cube, does not collide, and is replaceable, with
        // hardness 0.2.
        new BlockProperty(7, 0.2f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: false, isReplaceable: true, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(35, 0.2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(8, 0.4f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(9, 2f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, false);

        // Hardness 0 with ray checks enabled but no collision. Entries 12, 23 to 25, 34 and 38 to
        // 43 use the same shape.
        new BlockProperty(10, 0f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: false, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(11, 0.4f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: false, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(12, 0f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: false, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        // This entry is not ray-checked, is replaceable and has hardness 0. Entry 254 on the next
        // line is similar, but is ray-checked and burnable.
        new BlockProperty(13, 0f, renderAsNormalBlock: false, canRayCheck: false, isCollideWithEntity: false, isReplaceable: true, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(254, 0f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: false, isReplaceable: true, needSpecifiedTool: false, canBurn: true, 0, false);
        // Entries 14, 15, 17 and 18 copy air's flags exactly: hardness 100, no ray check, no
        // collision, replaceable.
        new BlockProperty(14, 100f, renderAsNormalBlock: false, canRayCheck: false, isCollideWithEntity: false, isReplaceable: true, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(15, 100f, renderAsNormalBlock: false, canRayCheck: false, isCollideWithEntity: false, isReplaceable: true, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(16, 0.3f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(17, 100f, renderAsNormalBlock: false, canRayCheck: false, isCollideWithEntity: false, isReplaceable: true, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(18, 100f, renderAsNormalBlock: false, canRayCheck: false, isCollideWithEntity: false, isReplaceable: true, needSpecifiedTool: false, canBurn: false, 0, false);
        // Bedrock and entry 240 are the only records here with negative hardness (-1). Every other
        // value is 0 or greater.
        new BlockProperty(Block.bedrock.blockID, -1f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(21, 0.5f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(20, 0.8f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(23, 0f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: false, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(24, 0f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: false, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(25, 0f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: false, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(26, 0f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(27, 0.2f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: false, isReplaceable: true, needSpecifiedTool: false, canBurn: true, 0, false);
        new BlockProperty(252, 2.5f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, false);
        new BlockProperty(253, 3.5f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        // Entries 29 through 32 share hardness 3.5 and need a specified tool, but are not
        // burnable.
        new BlockProperty(29, 3.5f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: true, canBurn: false, 0, false);
        new BlockProperty(30, 3.5f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: true, canBurn: false, 0, false);
        new BlockProperty(31, 3.5f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: true, canBurn: false, 0, false);
        new BlockProperty(32, 3.5f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: true, canBurn: false, 0, false);
        new BlockProperty(250, 1f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        // Same as air except that isReplaceable is false, so CanPlaceBlockAt(world, ...) returns
        // false for this slot.
        new BlockProperty(249, 100f, renderAsNormalBlock: false, canRayCheck: false, isCollideWithEntity: false, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(248, 1f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(240, -1f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(246, 2f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, false);
        new BlockProperty(247, 2f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, false);
        new BlockProperty(238, 2f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, false);
        new BlockProperty(239, 2f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, false);
        new BlockProperty(245, 2f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, false);
        new BlockProperty(243, 2f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, false);
        new BlockProperty(244, 2f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, false);
        new BlockProperty(34, 0f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: false, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(242, 2.5f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, false);
        new BlockProperty(241, 3.5f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(37, 0.4f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: false, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(49, 0.4f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: false, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        // Entries 50 through 57 are normal cubes with hardness 1 and hasColor true.
        new BlockProperty(50, 1f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, true);
        new BlockProperty(51, 1f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, true);
        new BlockProperty(52, 1f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, true);
        new BlockProperty(53, 1f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, true);
        new BlockProperty(54, 1f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, true);
        new BlockProperty(55, 1f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, true);
        new BlockProperty(56, 1f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, true);
        new BlockProperty(57, 1f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, true);
        new BlockProperty(48, 0.8f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(44, 0.8f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(45, 0.8f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(38, 0f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: false, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(39, 0f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: false, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(40, 0f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: false, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(41, 0f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: false, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(42, 0f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: false, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(43, 0f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: false, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        // Entries 58 through 61 are burnable and collidable with hardness 2, but not rendered as
        // normal cubes, so IsSolid returns false for them.
        new BlockProperty(58, 2f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, false);
        new BlockProperty(59, 2f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, false);
        new BlockProperty(60, 2f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, false);
        new BlockProperty(61, 2f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, false);
        // Entries 62 through 185, and 206 through 219 further down, all get the same record:
        // hardness 2, normal cube, ray-checked, collidable, burnable and hasColor.
        new BlockProperty(62, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(63, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(64, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(65, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(66, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(67, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(68, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(69, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(70, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(71, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(72, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(73, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(74, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(75, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(76, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(77, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(78, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(79, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(80, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(81, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(82, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(83, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(84, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(85, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(86, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(87, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(88, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(89, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(90, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(91, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(92, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(93, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(94, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(95, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(96, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(97, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(98, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(99, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(100, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(101, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(102, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(103, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(104, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(105, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(106, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(107, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(108, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(109, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(110, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(111, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(112, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(113, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(114, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(115, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(116, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(117, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(118, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(119, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(120, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(121, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(122, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(123, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(124, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(125, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(126, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(127, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(128, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(129, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(130, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(131, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(132, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(133, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(134, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(135, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(136, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(137, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(138, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(139, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(140, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(141, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(142, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(143, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(144, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(145, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(146, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(147, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(148, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(149, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(150, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(151, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(152, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(153, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(154, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(155, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(156, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(157, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(158, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(159, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(160, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(161, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(162, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(163, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(164, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(165, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(166, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(167, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(168, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(169, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(170, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(171, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(172, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(173, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(174, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(175, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(176, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(177, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(178, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(179, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(180, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(181, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(182, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(183, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(184, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(185, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(206, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(207, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(208, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(209, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(210, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(211, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(212, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(213, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(214, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(215, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(216, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(217, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(218, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(219, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        // Entries 186 to 203 mix two shapes. Both shapes are burnable with hardness 2. The others
        // share one shape: not normal cubes and without hasColor. Entries 189 and 190 are the
        // exceptions, using the non-burnable, non-colliding pattern seen earlier. Entries 195 and
        // 196 are also exceptions: hardness 0.3, collidable, not burnable, not normal cubes.
        new BlockProperty(186, 2f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, false);
        new BlockProperty(187, 2f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, false);
        new BlockProperty(188, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(189, 0.4f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: false, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(190, 0f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: false, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(191, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(192, 2f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, false);
        new BlockProperty(193, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(194, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(195, 0.3f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(196, 0.3f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(197, 2f, renderAsNormalBlock: true, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, true);
        new BlockProperty(198, 2f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, false);
        new BlockProperty(199, 2f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, false);
        new BlockProperty(200, 2f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, false);
        new BlockProperty(201, 2f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, false);
        new BlockProperty(202, 2f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, false);
        new BlockProperty(203, 2f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: true, 0, false);
        // Entry 226 has hardness 0.1. Entries 227 through 234 follow with hardness 1; all nine are
        // collidable and non-burnable but not normal cubes.
        new BlockProperty(226, 0.1f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(227, 1f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(228, 1f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(229, 1f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(230, 1f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(231, 1f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(232, 1f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(233, 1f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
        new BlockProperty(234, 1f, renderAsNormalBlock: false, canRayCheck: true, isCollideWithEntity: true, isReplaceable: false, needSpecifiedTool: false, canBurn: false, 0, false);
    }

    /// <summary>
    /// Make sure every block has object in Blocks[256]
    /// </summary>
    public static void InitializeAllBlocks()
    {
        // Walks MAX_COUNT slots, matching the 256 the one-argument constructor allocates. Reading
        // Block.blocks triggers the static constructor, so the array exists by then. Each empty
        // slot gets a reference to the same air object rather than a new block. Such a slot
        // therefore reports air's id through type and blockID, not its own index, and a property
        // registered for that index lands on air.
        for (int i = 0; i < Block.MAX_COUNT; i++)
        {
            if (Block.blocks[i] == null)
            {
                Block.blocks[i] = Block.air;
            }
        }
    }
    /// <summary>
    /// If this block is translucent and rendered as normal block.
    /// </summary>
    /// <returns></returns>
    public bool IsBlockTopFacingSurfaceSolid()
    {
        // The same expression as IsNormalCube. Both need isTranslucent, which neither
        // BlockProperty constructor sets, so both return false unless isTranslucent is set
        // elsewhere. Example: a dirt-like entry with renderAsNormalBlock true still returns false
        // while isTranslucent stays false.
        return this.IsTranslucent() && this.RenderAsNormalBlock();
    }
    /// <summary>
    /// If player can collide with this block.
    /// </summary>
    /// <returns>Return determination by property isCollideWithEntity.</returns>
    public virtual bool IsCollideWithEntity()
    {
        // Reads isCollideWithEntity from the property record. It is false for air, water and the
        // other air-like and plant-like entries in InitBlockPropertys, and true for the solid
        // ones.
        return this.blockProperty.isCollideWithEntity;
    }
    public virtual bool IsCube()
    {
        // The base treats every block as a full cube; shaped blocks are expected to override this.
        return true;
    }
    public virtual bool IsDirectional()
    {
        // The base block has no facing. This is separate from HasFrontFace, which uses fixed type
        // lists instead of this method.
        return false;
    }
    public bool IsLava()
    {
        // Matches only the two lava types by id; it does not consult isLiquid.
        return this.type == BlockType.LavaStill || this.type == BlockType.LavaFlow;
    }
    /// <summary>
    /// If this block is liquid.
    /// </summary>
    /// <returns>Return determination by property isLiquid.</returns>
    public virtual bool IsLiquid()
    {
        // Reads the isLiquid field, which neither BlockProperty constructor sets. This method and
        // the static IsLiquid(BlockType) below can therefore disagree; for example, for Water the
        // static one returns true.
        return this.blockProperty.isLiquid;
    }
    public static bool IsLiquid(BlockType type)
    {
        // Only Water counts here; WaterStill, WaterFlow and both lava types return false. IsWater
        // below covers all three water types.
        return type.Equals(BlockType.Water);
    }
    public bool IsLiquidType()
    {
        // The instance form of the static check: only the Water type, not WaterStill or WaterFlow.
        return this.type == BlockType.Water;
    }
    /// <summary>
    /// If this block is translucent and rendered as normal block.
    /// </summary>
    /// <returns></returns>
    public bool IsNormalCube()
    {
        // The same test as IsBlockTopFacingSurfaceSolid: it requires both isTranslucent and
        // renderAsNormalBlock.
        return this.IsTranslucent() && this.RenderAsNormalBlock();
    }
    /// <summary>
    /// If this block is null.
    /// </summary>
    /// <param name="block"></param>
    /// <returns>Is null</returns>
    public static bool IsNullBlock(Block block)
    {
        // A plain null test; GetNullBlock is the value it matches.
        return block == null;
    }
    public bool IsObstacle()
    {
        // Excludes only blockID 0, Grass and Water. The static overload below excludes eleven
        // types, so, for example, Ladder and Flower count as obstacles here but not there.
        return this.blockID != 0 && this.type != BlockType.Grass && this.type != BlockType.Water;
    }
    public static bool IsObstacle(BlockType type)
    {
        bool result;
        // The eleven listed types fall through to false together. Any type not listed returns
        // true, including WaterStill, both lava types and AirWall.
        switch (type)
        {
            case BlockType.Air:
            case BlockType.Grass:
            case BlockType.Water:
            case BlockType.WaterFlow:
            case BlockType.Ladder:
            case BlockType.Snow:
            case BlockType.Flower:
            case BlockType.Mushroom:
            case BlockType.WaterLily:
            case BlockType.Vine:
            case BlockType.Sapling:
                result = false;
                return result;
        }
        result = true;
        return result;
    }
    /// <summary>
    /// If this block is opaque,determin by field isOpaqueCube.
    /// </summary>
    /// <returns></returns>
    public virtual bool IsOpaqueCube()
    {
        // Reads isOpaqueCube, which neither BlockProperty constructor sets. It is false unless
        // assigned elsewhere or overridden.
        return this.blockProperty.isOpaqueCube;
    }
    /// <summary>
    /// If this block can be replaced by another block when placing.
    /// </summary>
    /// <returns>Result of isReplaceable.</returns>
    public virtual bool IsReplaceable()
    {
        // Reads isReplaceable from the property record. CanPlaceBlockAt(world, ...) is built on
        // this method.
        return this.blockProperty.isReplaceable;
    }
    /// <summary>
    /// If a block is solid can be placed a block on it.
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static bool IsSolid(BlockType type)
    {
        // Reads the registry entry for the type, not the calling object. An empty slot gives
        // false, while a present block with no property record throws. Example: after
        // InitializeAllBlocks, a filled slot answers with air's renderAsNormalBlock, which is
        // false.
        return Block.blocks[(int)type] != null && Block.blocks[(int)type].RenderAsNormalBlock();
    }
    public bool IsSolid()
    {
        // Goes through the registry, so for a duplicate instance that never got a slot, the answer
        // comes from the block that holds the id, not from this object.
        return Block.IsSolid(this.type);
    }
    /// <summary>
    /// If this block is a translucent block,determin by field isTranslucent
    /// </summary>
    /// <returns></returns>
    public virtual bool IsTranslucent()
    {
        // Reads isTranslucent, which neither BlockProperty constructor sets. This makes
        // IsNormalCube and IsBlockTopFacingSurfaceSolid false unless the field is assigned
        // elsewhere.
        return this.blockProperty.isTranslucent;
    }
    public static bool IsTransparent(BlockType type)
    {
        // Only Water is transparent by this check; other types, including WaterStill, return
        // false.
        return type == BlockType.Water;
    }
    public bool IsWater()
    {
        // Covers all three water types. Compare IsLiquidType and the static IsLiquid, which accept
        // only Water.
        return this.type == BlockType.Water || this.type == BlockType.WaterStill || this.type == BlockType.WaterFlow;
    }
    /// <summary>
    /// If need random tick update
    /// </summary>
    /// <returns></returns>
    public virtual bool NeedRandomUpdate()
    {
        // The base block never asks for random ticks; subclasses that change over time override
        // this.
        return false;
    }
    public bool NeedSpecifiedTool()
    {
        // Reads needSpecifiedTool from the property record. Entries 3, 46, 4 and 29 to 32 set it
        // true in InitBlockPropertys.
        return this.blockProperty.needSpecifiedTool;
    }
    /// <summary>
    /// If need block specify tick update
    /// </summary>
    /// <returns></returns>
    public virtual bool NeedUpdate()
    {
        // The base returns false and does not read blockProperty.needUpdateTick, so setting that
        // field alone does not change this result.
        return false;
    }
    /// <summary>
    /// Called when put a block.
    /// </summary>
    /// <param name="world"></param>
    /// <param name="worldX"></param>
    /// <param name="worldY"></param>
    /// <param name="worldZ"></param>
    public virtual void OnBlockAdd(World world, int worldX, int worldY, int worldZ)
    {
    }
    /// <summary>
    /// Called when remove a block.
    /// </summary>
    /// <param name="world"></param>
    /// <param name="worldX"></param>
    /// <param name="worldY"></param>
    /// <param name="worldZ"></param>
    public virtual void OnBlockDestroy(World world, int worldX, int worldY, int worldZ)
    {
    }
    /// <summary>
    /// Called when entity collided.
    /// </summary>
    /// <param name="world"></param>
    /// <param name="worldX"></param>
    /// <param name="worldY"></param>
    /// <param name="worldZ"></param>
    /// <param name="entity"></param>
    public virtual void OnEntityCollidedWithBlock(World world, int worldX, int worldY, int worldZ, Entity entity)
    {
    }
    /// <summary>
    /// Called when player moving on block.
    /// </summary>
    /// <param name="world"></param>
    /// <param name="worldX"></param>
    /// <param name="worldY"></param>
    /// <param name="worldZ"></param>
    /// <param name="entity"></param>
    public virtual void OnEntityWalking(World world, int worldX, int worldY, int worldZ, Entity entity)
    {
    }
    /// <summary>
    /// Event called when click on the block.
    /// </summary>
    /// <param name="hitAABB">The AABB which player click on</param>
    /// <returns></returns>
    public virtual bool OnHit(AABB hitAABB)
    {
        // The base ignores the hit box and reports the hit as not handled.
        return false;
    }
    /// <summary>
    /// Called when the neighbor block is modified.
    /// </summary>
    /// <param name="world"></param>
    /// <param name="worldX"></param>
    /// <param name="worldY"></param>
    /// <param name="worldZ"></param>
    /// <param name="neightBlockId"></param>
    public virtual void OnNeighborBlockChange(World world, int worldX, int worldY, int worldZ, int neightBlockId)
    {
    }
    /// <summary>
    /// Called when set metadata for this block.
    /// </summary>
    /// <param name="world"></param>
    /// <param name="worldX"></param>
    /// <param name="worldY"></param>
    /// <param name="worldZ"></param>
    /// <param name="metaData"></param>
    public virtual void OnSetBlockMetaData(World world, int worldX, int worldY, int worldZ, int metaData)
    {
    }
    /// <summary>
    /// If this block will rendered.
    /// </summary>
    /// <returns>Result of field renderAsNormalBlock.</returns>
    public bool RenderAsNormalBlock()
    {
        // Non-virtual and read straight from the property record. IsSolid, IsNormalCube and
        // IsBlockTopFacingSurfaceSolid all depend on it, so an override cannot change those
        // results through this method.
        return this.blockProperty.renderAsNormalBlock;
    }
    /// <summary>
    /// Update ticked.
    /// </summary>
    /// <param name="world"></param>
    /// <param name="chunk"></param>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="z"></param>
    public virtual void UpdateTick(World world, Chunk chunk, int x, int y, int z)
    {
    }
    /// <summary>
    /// Update ticked with the number of ticks passed.
    /// </summary>
    /// <param name="world"></param>
    /// <param name="chunk"></param>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="z"></param>
    /// <param name="passedTicks"></param>
    public virtual void UpdateTick(World world, Chunk chunk, int x, int y, int z, int passedTicks)
    {
    }

    /// <summary>
    /// Material is stored in the byte field materialID; this property converts between that byte
    /// and DiggingType.
    /// </summary>
    public DiggingType material
    {
        get
        {
            return (DiggingType)this.materialID;
        }
        set
        {
            // Narrows the enum to a byte. DiggingType's five values fit, so the round trip through
            // the getter is exact.
            this.materialID = (byte)value;
        }
    }
    /// <summary>
    /// The block id is stored as a byte in blockID. This property converts it to and from
    /// BlockType, and the Block constructors assign it.
    /// </summary>
    public BlockType type
    {
        get
        {
            return (BlockType)this.blockID;
        }
        set
        {
            // Narrows to a byte, so a BlockType value above 255 would wrap. The constructors index
            // blocks with the unwrapped value, though, and throw first.
            this.blockID = (byte)value;
        }
    }
    /// <summary>
    /// Property of blocks
    /// </summary>
    public class BlockProperty
    {
        /// <summary>
        /// These three fields start true from their initializers. Every other field starts at false
        /// or 0 until a constructor or setter changes it.
        /// </summary>
        public bool renderAsNormalBlock = true;
        public bool canRayCheck = true;
        /// <summary>
        /// None of isOpaqueCube, selfLight, isTranslucent, isLiquid, isSolid or needUpdateTick is
        /// assigned by either constructor below. They keep their defaults unless code outside these
        /// constructors sets them.
        /// </summary>
        public bool isOpaqueCube;
        public bool isCollideWithEntity = true;
        public bool hasColor;
        public float selfLight;
        public float blockHardness;
        public bool canBurn;
        public bool isReplaceable;
        public bool isTranslucent;
        public bool isLiquid;
        public bool isSolid;
        public bool needSpecifiedTool;
        public bool needUpdateTick;
        public int exp;
        /// <summary>
        /// Re-applies the three initializer defaults, then attaches this record to the block in
        /// slot blockId. Indices outside 0..255 throw IndexOutOfRangeException, and an empty slot
        /// throws NullReferenceException.
        /// </summary>
        public BlockProperty(int blockId)
        {
            this.renderAsNormalBlock = true;
            this.canRayCheck = true;
            this.isCollideWithEntity = true;
            this.renderAsNormalBlock = true;
            this.canRayCheck = true;
            this.isCollideWithEntity = true;
            this.renderAsNormalBlock = true;
            this.canRayCheck = true;
            this.isCollideWithEntity = true;
            // Registration happens here, before the chained constructor assigns its fields. The
            // block and this record are the same object throughout, so the values become visible
            // through the block once construction finishes. Later calls to SetHardness or
            // SetExperience are also seen by the block without re-registering.
            Block.blocks[blockId].blockProperty = this;
        }
        /// <summary>
        /// Chains to the one-argument constructor, so the slot is bound first and the ten supplied
        /// values are written afterwards. The values come from InitBlockPropertys, where exp is
        /// always 0.
        /// </summary>
        public BlockProperty(int blockId, float blockHardness, bool renderAsNormalBlock, bool canRayCheck, bool isCollideWithEntity, bool isReplaceable, bool needSpecifiedTool, bool canBurn, int exp, bool hasColor) : this(blockId)
        {
            this.renderAsNormalBlock = renderAsNormalBlock;
            this.blockHardness = blockHardness;
            this.canRayCheck = canRayCheck;
            this.isCollideWithEntity = isCollideWithEntity;
            this.isReplaceable = isReplaceable;
            this.needSpecifiedTool = needSpecifiedTool;
            this.canBurn = canBurn;
            this.exp = exp;
            this.hasColor = hasColor;
        }
        /// <summary>
        /// Set the experience for get after block destroied.
        /// </summary>
        /// <param name="experience"></param>
        public void SetExperience(int experience)
        {
            // Changes the value that GetExperience returns for every slot sharing this record.
            this.exp = experience;
        }
        /// <summary>
        /// Set for the hardness of block.
        /// </summary>
        /// <param name="hardness"></param>
        public void SetHardness(float hardness)
        {
            // Changes the value that GetBlockHardness returns for every slot sharing this record,
            // including air-filled slots if this is air's record.
            this.blockHardness = hardness;
        }
    }
    /// <summary>
    /// Stored in Block through the byte field materialID. Blocks built with the one-argument
    /// constructor keep None.
    /// </summary>
    public enum DiggingType { None, Rock, Wood, Dirt, Leaves }
    /// <summary>
    /// The possible results of ConvertAfterDiggingAround; the base always returns None.
    /// </summary>
    public enum DiggingConvertType { None, Air, WaterStill, LavaStill }
    /// <summary>
    /// Six directions with an explicit int base. The base CanPlaceBlockAt accepts a value but does
    /// not read it.
    /// </summary>
    public enum BlockFromDirection : int { Up, Down, Left, Forward, Right, Back }
}
