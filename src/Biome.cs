using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A kind of land (river, plain, desert, forest...): the blocks under its surface, the colours of its plants,
/// the decorators and ores that populate its chunks and the creatures that spawn in it.
/// Every biome is one static instance, found by its id in biomeList (the id stored in Chunk.biomeList).
/// </summary>
public class Biome
{
    public static Biome[] biomeList = new Biome[13];

    // Plain is id 0: ChunkTerrainGenerator.GenerateBiome clears its table to 0 and leaves the plain columns so.
    public static Biome plain = new BiomePlain(0);
    public static Biome forest = new BiomeForest(1);
    public static Biome desert = new BiomeDesert(2);
    public static Biome mountain = new BiomeMountain(3);
    public static Biome river = new BiomeRiver(4);
    public static Biome taiga = new BiomeTaiga(5);
    public static Biome snow = new BiomeSnow(6);
    public static Biome snowMountain = new BiomeSnowMountain(7);
    public static Biome jungle = new BiomeJungle(8);
    public static Biome sandMountain = new BiomeSandMountain(9);
    public static Biome corroded = new BiomeCorroded(10);

    // The boss-stage arenas, reached only by id (the biome id of a dungeon in Dungeon_Basic).
    private static Biome hellDesert = new BiomeHellDesert(11);
    private static Biome hellSnow = new BiomeHellSnow(12);

    public int id;

    public bool isInited;

    /// <summary>
    /// Which entry of the monster spawn list is tried next (Chunk.SpawnMonster goes round them).
    /// </summary>
    public int monsterSpawnIndex;

    /// <summary>
    /// The DecorationGenerators that Populate runs over a chunk, in order.
    /// </summary>
    public List<object> decoratorList;

    public Color grassColor;

    /// <summary>
    /// Tint of the tree trunks (BlockType.Wood) of this biome.
    /// </summary>
    public Color woodColor;

    private Color grassLandColor;

    private Color leavesColor;

    private Color corrodedLeavesColor;

    private Color brickColor;

    /// <summary>
    /// Colours of the coloured woods, BlackWood to YellowWood in BlockType order.
    /// </summary>
    private Color[] colorWoodColors;

    private string name;

    private List<EntityGroupEntry> spawnAnimalList;

    private List<EntityGroupEntry> spawnMonsterList;

    private List<OreGenerator> oreGeneratorList;

    public Biome(int id)
    {
        this.id = id;
        biomeList[id] = this;
        decoratorList = new List<object>();
        spawnAnimalList = new List<EntityGroupEntry>();
        spawnMonsterList = new List<EntityGroupEntry>();
        oreGeneratorList = new List<OreGenerator>();

        GameSceneController scene = GameSceneController.instance;
        grassColor = scene.grassColor;
        grassLandColor = scene.grassLandColor;
        leavesColor = scene.leavesColor;
        corrodedLeavesColor = scene.corrodedLeavesColor;
        brickColor = scene.brickColor;
        colorWoodColors = scene.woodColor;
        woodColor = Color.white;
    }

    public void SetName(string name)
    {
        this.name = name;
    }

    public void AddSpawnAnimal(EntityGroupEntry entry)
    {
        spawnAnimalList.Add(entry);
    }

    public void AddSpawnMonster(EntityGroupEntry entry)
    {
        spawnMonsterList.Add(entry);
    }

    public void AddOreGenerator(OreGenerator oreGenerator)
    {
        oreGeneratorList.Add(oreGenerator);
    }

    public List<EntityGroupEntry> GetSpawnListByType(EntityLivingType type)
    {
        if (type == EntityLivingType.Monster)
        {
            return spawnMonsterList;
        }
        return spawnAnimalList;
    }

    /// <summary>
    /// The block at the given depth under the top of a column (depth 0 is the top block).
    /// density is the cave noise there (1 where no overhang is wanted); randomDepth (0..2) roughens the layers.
    /// </summary>
    public virtual byte GetSurfaceBlock(int depth, float density, int randomDepth)
    {
        if (depth == 0)
        {
            return Block.grassland.blockID;
        }
        else if (depth < 4 - randomDepth)
        {
            return Block.dirt.blockID;
        }
        return Block.stone.blockID;
    }

    /// <summary>
    /// Decorates a freshly generated chunk: ore veins first, then every decorator of the biome.
    /// </summary>
    public void Populate(Chunk chunk, System.Random rand)
    {
        for (int i = 0; i < oreGeneratorList.Count; i++)
        {
            oreGeneratorList[i].Decorate(chunk, rand);
        }
        for (int i = 0; i < decoratorList.Count; i++)
        {
            ((DecorationGenerator)decoratorList[i]).Decorate(chunk, rand);
        }
    }

    public Color GetGrassColor()
    {
        return grassColor;
    }

    public Color GetGrassLandColor()
    {
        return grassLandColor;
    }

    public Color GetLeavesColor()
    {
        return leavesColor;
    }

    public Color GetCorrodedLeavesColor()
    {
        return corrodedLeavesColor;
    }

    public Color GetBrickColor(BlockType type)
    {
        return brickColor;
    }

    public Color GetWoodColor(BlockType type)
    {
        if (type == BlockType.Wood)
        {
            return woodColor;
        }
        return colorWoodColors[(int)type - (int)BlockType.BlackWood];
    }
}
