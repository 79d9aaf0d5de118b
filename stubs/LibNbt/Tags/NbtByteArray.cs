// Replacement for the LibNbt library: a named byte array tag (4-byte big-endian length, then the bytes).
using System.IO;

namespace LibNbt.Tags
{
    public class NbtByteArray : NbtTag
    {
        public byte[] Value;

        internal NbtByteArray()
        {
            Name = string.Empty;
            Value = new byte[0];
        }

        public NbtByteArray(string name, byte[] value)
        {
            Name = name;
            Value = value;
        }

        public override NbtTagType TagType
        {
            get { return NbtTagType.TAG_Byte_Array; }
        }

        internal override void ReadPayload(Stream stream)
        {
            int length = NbtBinary.ReadLength(stream);
            Value = NbtBinary.ReadBytes(stream, length);
        }

        internal override void WritePayload(Stream stream)
        {
            byte[] value = Value ?? new byte[0];
            NbtBinary.WriteInt(stream, value.Length);
            stream.Write(value, 0, value.Length);
        }
    }
}
