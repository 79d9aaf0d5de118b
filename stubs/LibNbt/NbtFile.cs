// Replacement for the LibNbt library: an NBT file whose root compound is saved GZip-compressed.
using System.IO;
using System.IO.Compression;
using LibNbt.Tags;

namespace LibNbt
{
    public class NbtFile
    {
        public NbtCompound RootTag;

        public NbtFile()
        {
            RootTag = new NbtCompound();
        }

        // Reads a GZip-compressed or an uncompressed NBT file whose first tag is a compound.
        public void LoadFile(string path)
        {
            byte[] data = File.ReadAllBytes(path);
            Stream stream = new MemoryStream(data);
            if (data.Length >= 2 && data[0] == 0x1F && data[1] == 0x8B)
            {
                MemoryStream unpacked = new MemoryStream();
                using (GZipStream gzip = new GZipStream(stream, CompressionMode.Decompress))
                {
                    gzip.CopyTo(unpacked);
                }
                unpacked.Position = 0;
                stream = unpacked;
            }
            if (stream.ReadByte() != (int)NbtTagType.TAG_Compound)
            {
                throw new InvalidDataException("The NBT file '" + path + "' does not start with a compound tag.");
            }
            NbtCompound root = new NbtCompound();
            root.ReadTag(stream);
            RootTag = root;
        }

        // Writes the root compound as a whole tag, GZip-compressed, creating the directory if missing.
        public void SaveFile(string path)
        {
            string directory = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!string.IsNullOrEmpty(directory))
            {
                Directory.CreateDirectory(directory);
            }
            using (FileStream file = new FileStream(path, FileMode.Create, FileAccess.Write))
            using (GZipStream gzip = new GZipStream(file, CompressionMode.Compress))
            {
                RootTag.WriteTag(gzip);
            }
        }
    }
}
