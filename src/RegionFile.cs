using System.IO;
using LZ4Sharp;

/// <summary>
/// A region file holding the saved chunks of a 32x32 chunk area. It starts with a header of 1024 entries
/// (offset, length: two ints each), one per chunk at index x + z * 32, then the chunks' LZ4-compressed
/// NBT data. A chunk whose new data does not fit in its old place is appended to the end of the file.
/// </summary>
public class RegionFile
{
    private const int REGION_SIZE = 32;
    private const int CHUNK_COUNT = REGION_SIZE * REGION_SIZE;
    private const int HEADER_SIZE = CHUNK_COUNT * 8;

    private FileStream fileStream;
    private BinaryReader reader;
    private BinaryWriter writer;
    private int[] offsets = new int[CHUNK_COUNT];
    private int[] lengths = new int[CHUNK_COUNT];
    private ILZ4Compressor compressor;

    public RegionFile(string regionFileName)
    {
        string directory = Path.GetDirectoryName(regionFileName);
        if (!string.IsNullOrEmpty(directory))
        {
            Directory.CreateDirectory(directory);
        }
        fileStream = new FileStream(regionFileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
        reader = new BinaryReader(fileStream);
        writer = new BinaryWriter(fileStream);
        compressor = LZ4CompressorFactory.CreateNew();
        if (fileStream.Length < HEADER_SIZE)
        {
            // A new file: an empty header, no chunk saved.
            fileStream.SetLength(HEADER_SIZE);
        }
        fileStream.Seek(0, SeekOrigin.Begin);
        for (int i = 0; i < CHUNK_COUNT; i++)
        {
            offsets[i] = reader.ReadInt32();
            lengths[i] = reader.ReadInt32();
        }
    }

    public bool IsChunkSaved(int chunkX_inRegion, int chunkZ_inRegion)
    {
        return lengths[GetIndex(chunkX_inRegion, chunkZ_inRegion)] > 0;
    }

    /// <summary>
    /// The chunk's decompressed NBT data, or null when the chunk is not saved.
    /// </summary>
    public Stream GetChunkDataInputStream(int chunkX_inRegion, int chunkZ_inRegion)
    {
        int index = GetIndex(chunkX_inRegion, chunkZ_inRegion);
        if (lengths[index] <= 0)
        {
            return null;
        }
        fileStream.Seek(offsets[index], SeekOrigin.Begin);
        byte[] data = reader.ReadBytes(lengths[index]);
        return new MemoryStream(compressor.Decompress(data));
    }

    /// <summary>
    /// Stores the first length bytes of data (already compressed) as the chunk's saved data.
    /// </summary>
    public void Write(int chunkX_inRegion, int chunkZ_inRegion, byte[] data, int length)
    {
        int index = GetIndex(chunkX_inRegion, chunkZ_inRegion);
        int offset = offsets[index];
        if (lengths[index] <= 0 || length > lengths[index])
        {
            offset = (int)fileStream.Length;
        }
        fileStream.Seek(offset, SeekOrigin.Begin);
        writer.Write(data, 0, length);
        offsets[index] = offset;
        lengths[index] = length;
        fileStream.Seek(index * 8, SeekOrigin.Begin);
        writer.Write(offset);
        writer.Write(length);
        writer.Flush();
    }

    public void Close()
    {
        writer.Flush();
        fileStream.Close();
    }

    private int GetIndex(int chunkX_inRegion, int chunkZ_inRegion)
    {
        return chunkX_inRegion + chunkZ_inRegion * REGION_SIZE;
    }
}
