using UnityEngine;

public class SandCastleGenerator : DecorationGenerator
{
    private int height;
    private int probabilityPermillage;
    private int size;

    public SandCastleGenerator(int height, int size, int probability)
    {
        this.height = height;
        this.size = size;
        this.probabilityPermillage = probability;
    }

    public override void Decorate(Chunk chunk, System.Random rand)
    {
        if (rand.Next(0x3e8) < probabilityPermillage)
        {
            int num = (chunk.chunkX * 0x10) + 0x10 - 1;
            int num2 = (chunk.chunkZ * 0x10) + 0x10 - 1;
            int y = 0x80;
            int num4 = -1;
            for (int i = (num - size) - 2; i <= (num + size) + 2; i++)
            {
                for (int j = (num2 - size) - 2; j <= (num2 + size) + 2; j++)
                {
                    int precipitationHeight = MonoInstance<World>.instance.map.GetPrecipitationHeight(i,
                        j);
                    if (precipitationHeight < y)
                    {
                        y = precipitationHeight;
                    }
                    if (precipitationHeight > num4)
                    {
                        num4 = precipitationHeight;
                    }
                    if (precipitationHeight > 100)
                    {
                        return;
                    }
                    if ((num4 - y) > 2)
                    {
                        return;
                    }
                }
            }
            for (int k = num - size; k <= (num + size); k++)
            {
                for (int m = num2 - size; m <= (num2 + size); m++)
                {
                    for (int n = MonoInstance<World>.instance.map.GetPrecipitationHeight(k, m); n < num4; n++)
                    {
                        MonoInstance<World>.instance.map.SetBlockType(k, n, m, BlockType.Sand);
                    }
                    int num6 = Mathf.Abs(k - num);
                    int num7 = Mathf.Abs(m - num2);
                    if (((num6 == size) && (num7 != size)) || ((num6 != size) && (num7 ==
                        size)))
                    {
                        int num8 = num4 + height;
                        int num9 = (num6 != size) ? num6 : num7;
                        if (num9 < 2)
                        {
                            num8--;
                        }
                        else if (((num9 - 2)%6) > 3)
                        {
                            num8--;
                        }
                        for (int num10 = num4; num10 <= num8; num10++)
                        {
                            MonoInstance<World>.instance.map.SetBlockType(k, num10, m, BlockType.Sand);
                        }
                    }
                    if (((Mathf.Abs(k - num) == size) && (Mathf.Abs(m - num2) == size)) ||
                        ((Mathf.Abs(k - num) == size) && (Mathf.Abs(m - num2) == size)))
                    {
                        for (int num11 = 0; num11 < Vector2i.DiagonalDirections.Length; num11++)
                        {
                            for (int num12 = MonoInstance<World>.instance.map.GetPrecipitationHeight(k +
                                Vector2i.DiagonalDirections[num11].x, m + Vector2i.DiagonalDirections[
                                    num11].z); num12 <= ((num4 + height) + 1); num12++)
                            {
                                MonoInstance<World>.instance.map.SetBlockType((k +
                                    Vector2i.DiagonalDirections[num11].x), num12, (m +
                                        Vector2i.DiagonalDirections[num11].z), BlockType.Sand);
                            }
                        }
                        for (int num13 = 0; num13 < Vector2i.Directions.Length; num13++)
                        {
                            for (int num14 = MonoInstance<World>.instance.map.GetPrecipitationHeight(k +
                                Vector2i.Directions[num13].x, m + Vector2i.Directions[num13].z);
                                num14 < ((num4 + height) - 2); num14++)
                            {
                                MonoInstance<World>.instance.map.SetBlockType((k + Vector2i.Directions[
                                    num13].x), num14, (m + Vector2i.Directions[num13].z),
                                        BlockType.Sand);
                            }
                            for (int num15 = num4 + height; num15 <= ((num4 + height) + 1); 
                                num15++)
                            {
                                MonoInstance<World>.instance.map.SetBlockType((k + Vector2i.Directions[
                                    num13].x), num15, (m + Vector2i.Directions[num13].z),
                                        BlockType.Sand);
                            }
                        }
                        int num16 = (num4 + height) + 2;
                        for (int num17 = -2; num17 <= 2; num17++)
                        {
                            for (int num18 = -2; num18 <= 2; num18++)
                            {
                                if ((num17 != 0) || (num18 != 0))
                                {
                                    MonoInstance<World>.instance.map.SetBlockType((k + num17), num16, (
                                        m + num18), BlockType.Sand);
                                }
                            }
                        }
                        int num19 = (num4 + height) + 3;
                        for (int num20 = 0; num20 < Vector2i.DiagonalDirections.Length; num20++)
                        {
                            MonoInstance<World>.instance.map.SetBlockType((k + (
                                Vector2i.DiagonalDirections[num20].x*2)), num19, (m + (
                                    Vector2i.DiagonalDirections[num20].z*2)), BlockType.Sand);
                        }
                    }
                }
            }
        }
    }
}
