/*
 * Generates raw block ids for one chunk from layered noise, and decorates the finished chunk
 * afterwards. The constructor draws every noise generator's seed from one Random(seed) in a fixed
 * order, so the same seed gives the same generators. Generate picks a tutorial layout, a boss
 * arena or normal terrain. The normal path fills the per-column noise arrays, lets GenerateBiome
 * turn them into base height, top height and biome per column, then fills each column from bedrock
 * up using 3D cave noise. All results go into buffers owned by the instance, so the array Generate
 * returns is overwritten by the next call; Populate runs later on the filled chunk.
 */
using System;
using LibNbt;
using LibNbt.Tags;
using UnityEngine;
using Random = System.Random;

/// <summary>
/// The 256-entry column arrays are indexed x + z*16, and the 32768-entry block arrays x*2048 + y*16
/// + z.
/// </summary>
public class ChunkTerrainGenerator {
    /// <summary>
    /// 噪声图的精确度
    /// 意味如果精度降低需要被重制插入为完整的噪声图
    /// 这一个倍数乘法决定了噪声的多少取样值
    /// </summary>
    private const int SAMPLE_RATE = 8;

    /// <summary>
    /// 基础高度
    /// </summary>
    private int baseLevel = 16;

    /// <summary>
    /// 海平面高度
    /// </summary>
    private int seaLevel = 32;

    /// <summary>
    /// 游戏随机数
    /// </summary>
    private Random rand;

    /// <summary>
    /// 噪音生成器
    /// </summary>
    private NoiseGenerator baseNoise;

    /// <summary>
    /// Base noise per column; GenerateBossTerrain also refills it from platBaseNoise.
    /// </summary>
    private float[] baseNoiseArray;

    /// <summary>
    /// 噪音生成器
    /// </summary>
    private NoiseGenerator caveNoise;

    /// <summary>
    /// 3D cave noise per block, in the same x*2048 + y*16 + z order as blockIDList.
    /// </summary>
    private float[] caveNoiseArray;

    /// <summary>
    /// 侵蚀噪音
    /// </summary>
    private ErosionNoise erosionNoise;

    /// <summary>
    /// 噪音生成器
    /// </summary>
    private NoiseGenerator heightNoise;

    /// <summary>
    /// Height noise for mountains; the boss and tutorial generators reuse it for erosion values,
    /// where a negative value walls off a whole column.
    /// </summary>
    private float[] heightNoiseArray;

    /// <summary>
    /// 噪音生成器
    /// </summary>
    private NoiseGenerator humidityNoise;

    private float[] humidityNoiseArray;

    /// <summary>
    /// Boss-arena floor noise; it has no array of its own and writes into baseNoiseArray.
    /// </summary>
    private NoiseGenerator platBaseNoise;

    /// <summary>
    /// 噪音生成器
    /// </summary>
    private NoiseGenerator riverNoise;

    /// <summary>
    /// River noise per column; values near zero become rivers.
    /// </summary>
    private float[] riverNoiseArray;

    /// <summary>
    /// 水面高度
    /// </summary>
    private float[] surfaceHeight;

    /// <summary>
    /// 噪音生成器
    /// </summary>
    private NoiseGenerator temperatureNoise;

    /// <summary>
    /// Temperature per column; it picks snow, desert or sand mountains and scales mountain peaks.
    /// </summary>
    private float[] temperatureNoiseArray;

    /// <summary>
    /// 地表高度
    /// </summary>
    private float[] topHeight;

    /// <summary>
    /// 整个生物群系取样表
    /// </summary>
    private int[] biomeList;

    /// <summary>
    /// 整个区块的方块Id列表
    /// </summary>
    private byte[] blockIDList;

    /// <summary>
    /// 初始化
    /// </summary>
    public ChunkTerrainGenerator(int seed) {
        // Each rand.Next() below seeds one generator, so adding, removing or reordering a
        // generator changes the seeds of every generator after it and thus the terrain for an
        // existing seed.
        rand = new Random(seed);
        blockIDList = new byte[32768];
        // 初始化温度和湿度噪音生成参数
        temperatureNoise = new NoiseGenerator(rand.Next(), 8, new Vector2(0.0015f, 0.0015f), 8);
        humidityNoise = new NoiseGenerator(rand.Next(), 4, new Vector2(0.0015f, 0.0015f), 8);

        // 初始化基础噪音生成参数
        baseNoise = new NoiseGenerator(rand.Next(), 8, new Vector2(0.004f, 0.004f), 8);
        platBaseNoise = new NoiseGenerator(rand.Next(), 4, new Vector2(0.02f, 0.02f), 8);
        riverNoise = new NoiseGenerator(rand.Next(), 8, new Vector2(0.0008f, 0.0008f), 8);

        // 初始化高度噪音生成参数
        heightNoise = new NoiseGenerator(rand.Next(), 4, new Vector2(0.001f, 0.001f), 8);

        // 初始化洞穴噪音生成参数
        caveNoise = new NoiseGenerator(rand.Next(), 4, new Vector3(0.02f, 0.03f, 0.02f), 8);

        // 初始化侵蚀噪音
        erosionNoise = new ErosionNoise();

        // 表面和顶点高度
        surfaceHeight = new float[256];
        topHeight = new float[256];

        // 初始化 Biome Array
        biomeList = new int[256];

        // 初始化噪音缓存数组
        baseNoiseArray = new float[256];
        riverNoiseArray = new float[256];
        temperatureNoiseArray = new float[256];
        humidityNoiseArray = new float[256];
        heightNoiseArray = new float[256];
        caveNoiseArray = new float[32768];
    }

    /// <summary>
    /// 生成对应区块
    /// </summary>
    public byte[] Generate(Chunk chunk) {
        var chunkX = chunk.chunkX;
        var chunkZ = chunk.chunkZ;
        // The shared buffer is cleared first, so any block not set below stays 0.
        Array.Clear(blockIDList, 0, blockIDList.Length);

        // Tutorial and boss worlds replace normal terrain entirely and skip the noise and biome
        // steps.
        if (MonoInstance<World>.instance.isTutorial) {
            GenerateTutorialTerrain(chunkX, chunkZ, blockIDList);
            return blockIDList;
        }

        if (MonoInstance<World>.instance.isInBossStage) {
            GenerateBossTerrain(chunk, blockIDList);
            return blockIDList;
        }

        baseNoise.Noise(chunkX, chunkZ, baseNoiseArray);
        riverNoise.Noise(chunkX, chunkZ, riverNoiseArray);
        temperatureNoise.Noise(chunkX, chunkZ, temperatureNoiseArray);
        humidityNoise.Noise(chunkX, chunkZ, humidityNoiseArray);
        heightNoise.Noise(chunkX, chunkZ, heightNoiseArray);

        // 预生成该地表生物群系
        GenerateBiome(chunkX, chunkZ);

        // 基础方块生成
        caveNoise.Noise(chunkX, chunkZ, caveNoiseArray);
        // biomeList is indexed x + z*16 but the chunk stores biomes at x*16 + z, so this loop
        // transposes: index 1 (x 1, z 0) goes to chunk slot 16.
        for (var i = 0; i < biomeList.Length; i++) {
            var x = i % 16;
            var z = i / 16;
            var biome = biomeList[i];
            chunk.biomeList[x * 16 + z] = biome;
        }
        for (var x = 0; x < 16; x++) {
            for (var z = 0; z < 16; z++) {
                var index = x + z * 16;
                // baseLevel 16 lifts the noise heights; a topHeight of 20.7 gives topY 36.
                var topY = MathHelper.FastFloor(topHeight[index]) + baseLevel;
                var surfaceY = MathHelper.FastFloor(surfaceHeight[index]) + baseLevel;
                var biomeIndex = biomeList[index];
                // A per-column value from the LCG, reduced modulo 3 and passed to the biome's
                // surface block choice.
                var randomDepth = LCG.RandomDepth(chunkX, chunkZ, x, z) % 3;
                for (var y = 0; y < 128; y++) {
                    var xzyWithOffset = (x << 11) | (y << 4) | (z << 0);
                    // The two lowest layers are always bedrock.
                    if (y < 2) {
                        blockIDList[xzyWithOffset] = Block.bedrock.blockID;
                        continue;
                    }
                    var caveValue = caveNoiseArray[xzyWithOffset];
                    // terrainNoise is the depth below the column top; with topY 36, y 20 gives 16
                    // (stone zone) and y 30 gives 6 (surface zone).
                    var terrainNoise = topY - y;
                    if (terrainNoise >= 10) {
                        // 洞穴
                        if (caveValue < 0.28f) {
                            blockIDList[xzyWithOffset] = Block.stone.blockID;
                        }
                    }
                    else if (terrainNoise >= 0) {
                        // Only columns raised more than 2 above their base height let caves cut
                        // into the surface layer; flatter columns pass 1f as the cave value.
                        if (topY - surfaceY > 2) {
                        blockIDList[xzyWithOffset] = Biome.biomeList[biomeIndex].GetSurfaceBlock(terrainNoise, caveValue, randomDepth);
                        }
                        else {
                        blockIDList[xzyWithOffset] = Biome.biomeList[biomeIndex].GetSurfaceBlock(terrainNoise, 1f, randomDepth);
                        }
                    }
                    else { // terrainNoise < 0
                        // Above the top, a column fills with water up to y 48 (seaLevel 32 +
                        // baseLevel 16) inclusive, then breaks, leaving everything higher at 0.
                        if (y > seaLevel + baseLevel) {
                            break;
                        }
                        blockIDList[xzyWithOffset] = Block.water.blockID;
                    }
                }
            }
        }
        return blockIDList;
    }

    /// <summary>
    /// 生成生物群系
    /// </summary>
    private void GenerateBiome(int chunkX, int chunkZ) {
        // biomeList is reset to 0 for each chunk, so a column that no rule below matches keeps id
        // 0.
        Array.Clear(biomeList, 0, biomeList.Length);
        for (var i = 0; i < surfaceHeight.Length; i++) {
            var riverValue = riverNoiseArray[i];
            var temperatureValue = temperatureNoiseArray[i];
            var humidityValue = humidityNoiseArray[i];
            var heightValue = heightNoiseArray[i];

            // 河流噪音计算公式
            var riverTemp =  14 * Mathf.Sqrt(Mathf.Abs(2.11f * riverValue)) - 1.45f;
            // Base height is 32 plus a share of 32 from base noise, scaled by
            // clamp01(riverTemp*0.1): with base noise 0 and riverTemp of 10 or more it is 32 +
            // 32*0.4 = 44.8, and inside a river the scale is at most 0.1.
            surfaceHeight[i] = seaLevel + seaLevel * ((baseNoiseArray[i] * 1.71f + 0.8f) / 2) * Mathf.Clamp01(riverTemp * 0.1f);
            topHeight[i] = surfaceHeight[i];

            // 判断河流噪音是否足够小
            if (riverTemp < 1) {
                biomeList[i] = Biome.river.id;
                // River beds sink up to 16 below the base height; at riverTemp -1.45 the clamp
                // gives 1 and the full 16.
                topHeight[i] = surfaceHeight[i] - 16 * Mathf.Clamp01(1 - riverTemp);
            }
            else {
                // Temperature below -0.2 gives snow, above 0.3 sand mountains, and 0.2 to 0.3
                // desert; values from -0.2 to 0.2 keep the cleared id.
                if (temperatureValue < -0.2f) {
                    biomeList[i] = Biome.snow.id;
                }
                else if (temperatureValue > 0.2f) {
                    if (temperatureValue > 0.3f) {
                        biomeList[i] = Biome.sandMountain.id;
                        // Sand mountains rise with temperature above 0.3; riverTemp loses 0.85
                        // first, so the lift is scaled by 0.15 at the river edge (riverTemp 1) and
                        // reaches full strength at riverTemp 1.85.
                        var mountainFactor = Mathf.Clamp01(Mathf.Sqrt(16.11f * (temperatureValue - 0.3f)) - 0.08f);
                        riverTemp -= .85f;
                        topHeight[i] = surfaceHeight[i] + 16 * mountainFactor * Mathf.Clamp01(riverTemp);
                    } else {
                        biomeList[i] = Biome.desert.id;
                    }
                }

                // Strong humidity either way changes snow and plain columns: above 0.24 both
                // become corroded, otherwise (humidity below -0.14 included) snow turns to taiga
                // and plain to forest.
                if (humidityValue > 0.14f || humidityValue < -0.14f) {
                    if (biomeList[i] == Biome.snow.id) {
                        if (humidityValue > 0.24f) {
                            biomeList[i] = Biome.corroded.id;
                        } else {
                            biomeList[i] = Biome.taiga.id;
                        }
                    }
                    else if (biomeList[i] == Biome.plain.id) {
                        if (humidityValue > 0.24f) {
                            biomeList[i] = Biome.corroded.id;
                        } else {
                            biomeList[i] = Biome.forest.id;
                        }
                    }
                }

                // Mountains apply to any column that is not desert or sand mountain and has
                // |height noise| above 0.18; sand mountains are excluded, so riverTemp is never
                // reduced by 0.85 twice.
                if (biomeList[i] != Biome.desert.id && biomeList[i] != Biome.sandMountain.id && Mathf.Abs(heightValue) > 0.18f) {
                    // 山峰噪音计算公式
                    var mountainFactorA = Mathf.Clamp01(Mathf.Sqrt(14.11f * Mathf.Abs(temperatureValue - 0.2f)) - 0.04f);
                    var mountainFactorB = Mathf.Clamp01(Mathf.Sqrt(14.11f * (Mathf.Abs(heightValue) - 0.18f)) - 0.04f);
                    var mountainFactorC = 1f;
                    if (Mathf.Abs(humidityValue) > 0.14f) {
                        mountainFactorC = 1f - Mathf.Clamp01(Mathf.Sqrt(25.34f * (Mathf.Abs(humidityValue) - 0.14f))) * 0.5f;
                    }
                    var mountainFactorACubed = mountainFactorA * mountainFactorA * mountainFactorA;
                    mountainFactorA = 1.2f * mountainFactorACubed;
                    var mountainFactorBCubed = mountainFactorB * mountainFactorB * mountainFactorB;
                    mountainFactorB = 1.2f * mountainFactorBCubed;
                    // After the 0.85 shift, t^3 / (t^3 + (1 - t)^3) is an S curve that gives 0.5
                    // at t 0.5, so peaks taper toward rivers.
                    riverTemp -= .85f;
                    var mountainFactorTempCubed = riverTemp * riverTemp * riverTemp;
                    riverTemp = (mountainFactorTempCubed / (mountainFactorTempCubed +
                        (1f - riverTemp) * (1f - riverTemp) * (1f - riverTemp)));
                    // Peaks add at most 32 above the base height, since the product is clamped to
                    // 1.
                    topHeight[i] = surfaceHeight[i] + 32 * Mathf.Clamp01(mountainFactorA * mountainFactorB * Mathf.Clamp01(riverTemp) * mountainFactorC);  // 山峰高度
                    // Mountain columns are renamed: forest becomes jungle, snow becomes snow
                    // mountain, taiga is kept, and anything else, corroded included, becomes
                    // mountain.
                    if (biomeList[i] == Biome.forest.id) {
                        biomeList[i] = Biome.jungle.id;
                    }
                    else if (biomeList[i] == Biome.snow.id) {
                        biomeList[i] = Biome.snowMountain.id;
                    }
                    else if (biomeList[i] != Biome.taiga.id) {
                        biomeList[i] = Biome.mountain.id;
                    }
                }
            }
        }
    }

    public void GenerateBossTerrain(Chunk chunk, byte[] blockIdList) {
        var biomeId = MonoInstance<World>.instance.bossDungeonInfo.biomeID;
        var chunkX = chunk.chunkX;
        var chunkZ = chunk.chunkZ;

        // The arena spans chunk coordinates -3 through 2 on both axes; chunks at -4 or 3 are solid
        // air wall from y 0 to 127 to close it in.
        if (chunkX == -4 || chunkX == 3 || chunkZ == -4 || chunkZ == 3) {
            for (var x = 0; x < 16; x++) {
                for (var z = 0; z < 16; z++) {
                    for (var y = 0; y < 128; y++) {
                        var index = (x << 11) | (y << 4) | (z << 0);
                        blockIdList[index] = Block.airWall.blockID;
                    }
                }
            }
        } else {
            // Offsetting both coordinates by bossStageSeed gives each boss stage a different floor
            // from the same generator.
            platBaseNoise.Noise(chunkX + MonoInstance<World>.instance.bossStageSeed, chunkZ + MonoInstance<World>.instance.bossStageSeed, baseNoiseArray);
            for (var i = 0; i < biomeList.Length; i++) {
                var x = i % 16;
                var z = i / 16;
                chunk.biomeList[x * 16 + z] = biomeId;
            }
            for (var i = 0; i < surfaceHeight.Length; i++) {
                // Floor height is 16 plus 32*0.44 times the noise value.
                surfaceHeight[i] = (seaLevel / 2) + seaLevel * baseNoiseArray[i] * .44f;
            }

            // Only the outermost arena chunks (-3 or 2) compute erosion, and a negative erosion
            // value there turns the whole column into air wall.
            if (chunkX == -3 || chunkX == 2 || chunkZ == -3 ||chunkZ == 2) {
                erosionNoise.Erosion(chunkX, chunkZ, heightNoiseArray);
            }
            for (var x = 0; x < 16; x++) {
                for (var z = 0; z < 16; z++) {
                    if (chunkX == -3 || chunkX == 2 || chunkZ == -3 || chunkZ == 2) {
                        var index = x + z * 16;
                        if (heightNoiseArray[index] < 0) {
                            for (var y = 0; y < 128; y++) {
                                var xzyWithOffset = (x << 11) | (y << 4) | (z << 0);
                                blockIdList[xzyWithOffset] = Block.airWall.blockID;
                            }
                            continue;
                        }
                    }
                    var cIndex = x + z * 16;
                    // Fills from y 0 up to but not including the floor height with depth
                    // floor(height) - y, so for a height of 20.5 rows 0 through 20 get depths 20
                    // down to 0.
                    for (var y = 0; y < surfaceHeight[cIndex]; y++) {
                        var xzyWithOffset = (x << 11) | (y << 4) | (z << 0);
                        blockIdList[xzyWithOffset] = Biome.biomeList[biomeId].GetSurfaceBlock(
                            MathHelper.FastFloor(surfaceHeight[cIndex]) - y, 1f, 0);
                    }
                    // Rows 120 through 127 form an air wall ceiling.
                    for (var y = 128 - 8; y < 128; y++) {
                        var xzyWithOffset = (x << 11) | (y << 4) | (z << 0);
                        blockIdList[xzyWithOffset] = Block.airWall.blockID;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 生成教程地形
    /// </summary>
    private void GenerateTutorialTerrain(int chunkX, int chunkZ, byte[] blockIdList) {
        // The tutorial area covers chunks 2 through 5 on both axes (blocks 32 to 95); chunks 1 and
        // 6 are solid air wall.
        if (chunkX == 1 || chunkX == 6 || chunkZ == 1 || chunkZ == 6) {
            for (var x = 0; x < 16; x++) {
                for (var z = 0; z < 16; z++) {
                    for (var y = 0; y < 128; y++) {
                        var index = (x << 11) | (y << 4) | (z << 0);
                        blockIdList[index] = Block.airWall.blockID;
                    }
                }
            }
        }
        else {
            // Chunks 2 and 5 form the edge ring, where a negative erosion value walls off a column
            // as in the boss arena.
            if (chunkX == 2 || chunkX == 5 || chunkZ == 2 || chunkZ == 5) {
                erosionNoise.ErosionForTutorial(chunkX, chunkZ, heightNoiseArray);
            }
            const int SURFACE_HEIGHT = 32;
            for (var x = 0; x < 16; x++) {
                for (var z = 0; z < 16; z++) {
                    if (chunkX == 2 || chunkX == 5 || chunkZ == 2||chunkZ == 5) {
                        var index = x + z * 16;
                        if (heightNoiseArray[index] < 0) {
                            for (var y = 0; y < 128; y++) {
                                var xzyWithOffset = (x << 11) | (y << 4) | (z << 0);
                                blockIdList[xzyWithOffset] = Block.airWall.blockID;
                            }
                            continue;
                        }
                    }
                    // Distance is measured from block 64 in units of 8 blocks, taking the larger
                    // of the two axis offsets, which gives square rings; at block x 88 the offset
                    // is 3, so height is 15 + 9 = 24.
                    var distanceX = (chunkX * Chunk.SIZE_X + x - 64) / 8.0f;
                    var distanceZ = (chunkZ * Chunk.SIZE_Z + z - 64) / 8.0f;
                    var distance = Mathf.Max(Mathf.Abs(distanceX), Mathf.Abs(distanceZ));
                    // Height marks where air wall gives way to bedrock under the grass layer; from
                    // a distance of about 4.12 outward it reaches 32, so everything below the
                    // grass is air wall.
                    var height = 15 + (int) (distance * distance);
                    for (var y = 0; y < 128; y++) {
                        var xzyWithOffset = (x << 11) | (y << 4) | (z << 0);
                        // Branch order settles overlaps: rows above 120 are air wall, row 32 is
                        // always grass, then rows below height are air wall and the remaining rows
                        // under 32 are bedrock. At the centre (height 15) rows 0-14 are air wall,
                        // 15-31 bedrock and 32 grass; rows above 32 and at or above height stay 0.
                        if (y > 128 - 8) {
                            blockIdList[xzyWithOffset] = Block.airWall.blockID;
                        }
                        else if (y == SURFACE_HEIGHT) {
                            blockIdList[xzyWithOffset] = Block.grassland.blockID;
                        }
                        else if (y < height) {
                            blockIdList[xzyWithOffset] = Block.airWall.blockID;
                        }
                        else if (y < SURFACE_HEIGHT) {
                            blockIdList[xzyWithOffset] = Block.bedrock.blockID;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 地形装饰
    /// </summary>
    public void Populate(Chunk chunk) {
        // The biome used to decorate the whole chunk is read from its last biome slot, column x
        // 15, z 15 in the x*16 + z layout.
        var biomeIndex = chunk.biomeList[chunk.biomeList.Length - 1];
        var biome = Biome.biomeList[biomeIndex];
        // Seeding from the chunk coordinates makes decoration repeat identically for the same
        // chunk.
        var rand = new Random(GlobalData.GenerateSeed(chunk.chunkX,chunk.chunkZ));
        if (MonoInstance<World>.instance.isTutorial) {
            PopulateTutorial(chunk, rand);
        }
        else {
            biome.Populate(chunk, rand);

            for (var x = 0; x < 16; x++) {
                for (var z = 0; z < 16; z++) {
                    // In snow, taiga and snow mountain columns, snow is placed at the
                    // precipitation height, only on air over a solid block that is not solid snow.
                    var y = chunk.UpdateAndGetPrecipitationHeight(x, z);
                    var columnBiome = Biome.biomeList[chunk.GetBiomeAt(x, z)];
                    if (columnBiome.id == Biome.snow.id || columnBiome.id == Biome.taiga.id || columnBiome.id == Biome.snowMountain.id) {
                        var typeUnder = chunk.GetBlockType(x, y - 1, z);
                        if (chunk.GetBlockType(x, y, z) == BlockType.Air && Block.IsSolid(typeUnder) && typeUnder != BlockType.SolidSnow) {
                            chunk.SetBlockType(x, y, z, BlockType.Snow);
                        }
                    }
                }
            }
            // Animals are spawned around the chunk's centre block, 8 blocks in from its corner.
            var xWithOffset = chunk.chunkX * Chunk.SIZE_X + 8;
            var zWithOffset = chunk.chunkZ * Chunk.SIZE_Z + 8;
            MonoInstance<AnimalCreator>.instance.SpawnAnimalsOnChunkLoaded(MonoInstance<World>.instance.map, rand, biome,
                xWithOffset, zWithOffset);
            // Only the non-tutorial path marks the chunk as populated.
            chunk.isTerrainPopulated = true;
        }
    }

    public void PopulateTutorial(Chunk chunk, Random rand) {
    }
}
