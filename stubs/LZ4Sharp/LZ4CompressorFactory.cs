// Replacement for the LZ4Sharp library: makes a compressor that hands on to K4os.Compression.LZ4's LZ4Pickler.
using K4os.Compression.LZ4;

namespace LZ4Sharp
{
    public static class LZ4CompressorFactory
    {
        public static ILZ4Compressor CreateNew()
        {
            return new PicklerCompressor();
        }

        private class PicklerCompressor : ILZ4Compressor
        {
            public byte[] Compress(byte[] source)
            {
                return LZ4Pickler.Pickle(source);
            }

            public byte[] Decompress(byte[] compressed)
            {
                return LZ4Pickler.Unpickle(compressed);
            }
        }
    }
}
