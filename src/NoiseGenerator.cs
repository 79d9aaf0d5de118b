/*
 * The constructor derives everything from the seed: a shuffled permutation table and a random
 * offset for each octave, so the same seed gives the same noise. Noise is the entry point. It
 * evaluates OctaveNoise only on the chunk's coarse sample grid, in world coordinates, then fills
 * every block by linear interpolation between those samples. OctaveNoise sums PerlinNoise over the
 * octaves, and PerlinNoise combines Fade, Grad and Lerp over the permutation table. No field
 * changes after construction.
 */
using System;
using UnityEngine;

/// <summary>
/// Seeded coherent noise for the terrain: Perlin gradient noise summed over octaves, each one twice the frequency
/// and half the weight of the one before (the first has weight 1, so values stay within (-2, 2), mostly near 0).
/// Noise fills a chunk's array, computing the noise every sampleRate blocks and interpolating in between.
/// A Vector2 scale gives 2D noise (16x16 array, index x + z * 16); a Vector3 scale gives 3D noise
/// (16 x height x 16 array, index (x << 11) | (y << 4) | z, like the chunk's blocks).
/// </summary>
public class NoiseGenerator
{
    /// <summary>
    /// Holds 256 shuffled values stored twice, as 512 entries, so index sums up to 511 in
    /// PerlinNoise never need wrapping.
    /// </summary>
    private int[] permutation;

    private int octaves;

    private float scaleX;

    /// <summary>
    /// Stays 0 for 2D noise, so y adds only each octave's fixed offset.
    /// </summary>
    private float scaleY;

    private float scaleZ;

    private bool is3D;

    /// <summary>
    /// Must divide Chunk.SIZE_X, Chunk.SIZE_Z and, in 3D, the height. Otherwise the last blocks of
    /// a chunk would interpolate toward a sample past the end of the samples array.
    /// </summary>
    private int sampleRate;

    private float[] octaveOffsetX;

    private float[] octaveOffsetY;

    private float[] octaveOffsetZ;

    /// <summary>
    /// scale is boxed as a ValueType. A Vector3 selects 3D mode; anything else is unboxed as a
    /// Vector2, and that cast throws if it is not one.
    /// </summary>
    public NoiseGenerator(int seed, int octaves, ValueType scale, int sampleRate)
    {
        System.Random rand = new System.Random(seed);
        this.octaves = octaves;
        this.sampleRate = sampleRate;
        if (scale is Vector3)
        {
            Vector3 scale3 = (Vector3)scale;
            scaleX = scale3.x;
            scaleY = scale3.y;
            scaleZ = scale3.z;
            is3D = true;
        }
        else
        {
            Vector2 scale2 = (Vector2)scale;
            scaleX = scale2.x;
            scaleZ = scale2.y;
        }

        permutation = new int[512];
        for (int i = 0; i < 256; i++)
        {
            permutation[i] = i;
        }
        // A Fisher–Yates shuffle driven by the seeded Random, giving a permutation of 0..255 fixed
        // by the seed.
        for (int i = 255; i > 0; i--)
        {
            int j = rand.Next(i + 1);
            int temp = permutation[i];
            permutation[i] = permutation[j];
            permutation[j] = temp;
        }
        for (int i = 0; i < 256; i++)
        {
            permutation[i + 256] = permutation[i];
        }

        // Each octave reads the noise at its own offset, so the octaves do not line up.
        octaveOffsetX = new float[octaves];
        octaveOffsetY = new float[octaves];
        octaveOffsetZ = new float[octaves];
        for (int i = 0; i < octaves; i++)
        {
            octaveOffsetX[i] = (float)(rand.NextDouble() * 256.0);
            octaveOffsetY[i] = (float)(rand.NextDouble() * 256.0);
            octaveOffsetZ[i] = (float)(rand.NextDouble() * 256.0);
        }
    }

    public void Noise(int chunkX, int chunkZ, float[] noiseArray)
    {
        // In 3D the array's length gives the height: with 16x16 columns, a length of 32768 means
        // 128 blocks high.
        int sizeY = is3D ? noiseArray.Length / (Chunk.SIZE_X * Chunk.SIZE_Z) : 1;
        // Adds one sample past the chunk's edge on each axis. With 16 blocks and sampleRate 4,
        // samples fall at 0, 4, 8, 12 and 16, five per axis, and the last one coincides with the
        // next chunk's first.
        int countX = Chunk.SIZE_X / sampleRate + 1;
        int countZ = Chunk.SIZE_Z / sampleRate + 1;
        int countY = is3D ? sizeY / sampleRate + 1 : 1;
        int worldX = chunkX * Chunk.SIZE_X;
        int worldZ = chunkZ * Chunk.SIZE_Z;

        // Noise at the sample points, on the world grid so that neighbouring chunks meet.
        float[] samples = new float[countX * countY * countZ];
        for (int sx = 0; sx < countX; sx++)
        {
            for (int sy = 0; sy < countY; sy++)
            {
                for (int sz = 0; sz < countZ; sz++)
                {
                    // Only x and z are shifted by the chunk's position; vertical samples start at
                    // 0 in every chunk.
                    samples[(sx * countY + sy) * countZ + sz] = OctaveNoise(worldX + sx * sampleRate, sy * sampleRate, worldZ + sz * sampleRate);
                }
            }
        }

        for (int x = 0; x < Chunk.SIZE_X; x++)
        {
            int sx = x / sampleRate;
            // The weight toward the next sample. For example, x 6 with sampleRate 4 lies between
            // samples 1 and 2 with tx 0.5.
            float tx = (float)(x % sampleRate) / sampleRate;
            for (int z = 0; z < Chunk.SIZE_Z; z++)
            {
                int sz = z / sampleRate;
                float tz = (float)(z % sampleRate) / sampleRate;
                if (!is3D)
                {
                    float v00 = samples[sx * countZ + sz];
                    float v10 = samples[(sx + 1) * countZ + sz];
                    float v01 = samples[sx * countZ + sz + 1];
                    float v11 = samples[(sx + 1) * countZ + sz + 1];
                    noiseArray[x + z * Chunk.SIZE_X] = Lerp(Lerp(v00, v10, tx), Lerp(v01, v11, tx), tz);
                    continue;
                }
                for (int y = 0; y < sizeY; y++)
                {
                    int sy = y / sampleRate;
                    float ty = (float)(y % sampleRate) / sampleRate;
                    float v000 = samples[(sx * countY + sy) * countZ + sz];
                    float v100 = samples[((sx + 1) * countY + sy) * countZ + sz];
                    float v010 = samples[(sx * countY + sy + 1) * countZ + sz];
                    float v110 = samples[((sx + 1) * countY + sy + 1) * countZ + sz];
                    float v001 = samples[(sx * countY + sy) * countZ + sz + 1];
                    float v101 = samples[((sx + 1) * countY + sy) * countZ + sz + 1];
                    float v011 = samples[(sx * countY + sy + 1) * countZ + sz + 1];
                    float v111 = samples[((sx + 1) * countY + sy + 1) * countZ + sz + 1];
                    float near = Lerp(Lerp(v000, v100, tx), Lerp(v010, v110, tx), ty);
                    float far = Lerp(Lerp(v001, v101, tx), Lerp(v011, v111, tx), ty);
                    // The 3D layout is x-major, then y, then z. With SIZE_Z 16 and sizeY 128, this
                    // index equals the bit form given in the class summary.
                    noiseArray[(x * sizeY + y) * Chunk.SIZE_Z + z] = Lerp(near, far, tz);
                }
            }
        }
    }

    /// <summary>
    /// Each octave multiplies the per-axis scales by its frequency (1, 2, 4, and so on), then adds
    /// its own offset.
    /// </summary>
    private float OctaveNoise(int x, int y, int z)
    {
        float sum = 0f;
        float amplitude = 1f;
        float frequency = 1f;
        for (int i = 0; i < octaves; i++)
        {
            sum += amplitude * PerlinNoise(x * scaleX * frequency + octaveOffsetX[i], y * scaleY * frequency + octaveOffsetY[i], z * scaleZ * frequency + octaveOffsetZ[i]);
            amplitude *= 0.5f;
            frequency *= 2f;
        }
        return sum;
    }

    /// <summary>
    /// Ken Perlin's improved gradient noise at a point, in [-1, 1].
    /// </summary>
    private float PerlinNoise(float x, float y, float z)
    {
        int floorX = MathHelper.FastFloor(x);
        int floorY = MathHelper.FastFloor(y);
        int floorZ = MathHelper.FastFloor(z);
        // Cells wrap every 256 units, so the noise repeats with a period of 256 along each axis of
        // the scaled input.
        int cellX = floorX & 255;
        int cellY = floorY & 255;
        int cellZ = floorZ & 255;
        // x, y and z now hold the position inside the cell, in [0, 1).
        x -= floorX;
        y -= floorY;
        z -= floorZ;
        float u = Fade(x);
        float v = Fade(y);
        float w = Fade(z);

        // Hashes the cell's eight corners through the table. Reading aa, ab, ba and bb, or the
        // entry just after each, picks the near or far z corner.
        int a = permutation[cellX] + cellY;
        int aa = permutation[a] + cellZ;
        int ab = permutation[a + 1] + cellZ;
        int b = permutation[cellX + 1] + cellY;
        int ba = permutation[b] + cellZ;
        int bb = permutation[b + 1] + cellZ;

        return Lerp(
            Lerp(Lerp(Grad(permutation[aa], x, y, z), Grad(permutation[ba], x - 1, y, z), u),
                 Lerp(Grad(permutation[ab], x, y - 1, z), Grad(permutation[bb], x - 1, y - 1, z), u), v),
            Lerp(Lerp(Grad(permutation[aa + 1], x, y, z - 1), Grad(permutation[ba + 1], x - 1, y, z - 1), u),
                 Lerp(Grad(permutation[ab + 1], x, y - 1, z - 1), Grad(permutation[bb + 1], x - 1, y - 1, z - 1), u), v),
            w);
    }

    private static float Fade(float t)
    {
        // Computes 6t^5 - 15t^4 + 10t^3, which is 0 at 0, 0.5 at 0.5 and 1 at 1. Its first and
        // second derivatives are zero at both ends, so neighbouring cells join smoothly.
        return t * t * t * (t * (t * 6f - 15f) + 10f);
    }

    private static float Lerp(float a, float b, float t)
    {
        // t 0 gives a and t 1 gives b. t is not clamped.
        return a + t * (b - a);
    }

    private static float Grad(int hash, float x, float y, float z)
    {
        // The low four bits pick a gradient from the twelve cube edges (four of them repeated) and
        // take its dot product with the offset. For example, h 5 picks u = x and v = z, and bit 0
        // negates u, giving -x + z.
        int h = hash & 15;
        float u = h < 8 ? x : y;
        float v = h < 4 ? y : (h == 12 || h == 14 ? x : z);
        return ((h & 1) == 0 ? u : -u) + ((h & 2) == 0 ? v : -v);
    }
}
