// Replacement for the LibNbt library: a named compound tag holding named child tags, ended by TAG_End.
using System.Collections.Generic;
using System.IO;

namespace LibNbt.Tags
{
    public class NbtCompound : NbtTag
    {
        public List<NbtTag> Tags;

        public NbtCompound() : this(string.Empty)
        {
        }

        public NbtCompound(string name)
        {
            Name = name;
            Tags = new List<NbtTag>();
        }

        public override NbtTagType TagType
        {
            get { return NbtTagType.TAG_Compound; }
        }

        // The first child with this name, or null when there is none.
        public T Get<T>(string name) where T : NbtTag
        {
            foreach (NbtTag tag in Tags)
            {
                if (tag.Name == name)
                {
                    return (T)tag;
                }
            }
            return null;
        }

        // Reads the name and the payload; the type byte must already have been read.
        public void ReadTag(Stream stream)
        {
            Name = NbtBinary.ReadString(stream);
            ReadPayload(stream);
        }

        // Writes the whole tag: type byte, name, payload and the closing TAG_End.
        public void WriteTag(Stream stream)
        {
            NbtBinary.WriteByte(stream, (byte)NbtTagType.TAG_Compound);
            NbtBinary.WriteString(stream, Name);
            WritePayload(stream);
        }

        internal override void ReadPayload(Stream stream)
        {
            Tags = new List<NbtTag>();
            while (true)
            {
                NbtTagType type = (NbtTagType)NbtBinary.ReadByte(stream);
                if (type == NbtTagType.TAG_End)
                {
                    break;
                }
                NbtTag tag = NbtBinary.CreateTag(type);
                tag.Name = NbtBinary.ReadString(stream);
                tag.ReadPayload(stream);
                Tags.Add(tag);
            }
        }

        internal override void WritePayload(Stream stream)
        {
            foreach (NbtTag tag in Tags)
            {
                NbtBinary.WriteByte(stream, (byte)tag.TagType);
                NbtBinary.WriteString(stream, tag.Name);
                tag.WritePayload(stream);
            }
            NbtBinary.WriteByte(stream, (byte)NbtTagType.TAG_End);
        }
    }
}
