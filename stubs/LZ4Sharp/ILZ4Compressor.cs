// Replacement for the LZ4Sharp library: the compressor interface the game uses.
namespace LZ4Sharp
{
    public interface ILZ4Compressor
    {
        byte[] Compress(byte[] source);

        byte[] Decompress(byte[] compressed);
    }
}
