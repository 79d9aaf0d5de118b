// Replacement for the LibNbt library: a named 4-byte big-endian integer tag.
using System.IO;

namespace LibNbt.Tags
{
    public class NbtInt : NbtTag
    {
        public int Value;

        internal NbtInt()
        {
            Name = string.Empty;
        }

        public NbtInt(string name, int value)
        {
            Name = name;
            Value = value;
        }

        public override NbtTagType TagType
        {
            get { return NbtTagType.TAG_Int; }
        }

        internal override void ReadPayload(Stream stream)
        {
            Value = NbtBinary.ReadInt(stream);
        }

        internal override void WritePayload(Stream stream)
        {
            NbtBinary.WriteInt(stream, Value);
        }
    }
}
