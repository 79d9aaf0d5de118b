// Replacement for the LibNbt library: a named list of unnamed tags that all share one type.
using System.Collections.Generic;
using System.IO;

namespace LibNbt.Tags
{
    public class NbtList : NbtTag
    {
        public List<NbtTag> Tags;

        private NbtTagType listType;

        internal NbtList()
        {
            Name = string.Empty;
            Tags = new List<NbtTag>();
            listType = NbtTagType.TAG_End;
        }

        public NbtList(string name, NbtTag[] tags, NbtTagType listType)
        {
            Name = name;
            Tags = new List<NbtTag>(tags ?? new NbtTag[0]);
            this.listType = listType;
        }

        public override NbtTagType TagType
        {
            get { return NbtTagType.TAG_List; }
        }

        public T Get<T>(int index) where T : NbtTag
        {
            return (T)Tags[index];
        }

        internal override void ReadPayload(Stream stream)
        {
            listType = (NbtTagType)NbtBinary.ReadByte(stream);
            int count = NbtBinary.ReadLength(stream);
            Tags = new List<NbtTag>();
            for (int i = 0; i < count; i++)
            {
                NbtTag tag = NbtBinary.CreateTag(listType);
                tag.ReadPayload(stream);
                Tags.Add(tag);
            }
        }

        internal override void WritePayload(Stream stream)
        {
            NbtBinary.WriteByte(stream, (byte)listType);
            NbtBinary.WriteInt(stream, Tags.Count);
            foreach (NbtTag tag in Tags)
            {
                if (tag.TagType != listType)
                {
                    throw new InvalidDataException("NBT list '" + Name + "' holds a " + tag.TagType + " but its type is " + listType + ".");
                }
                tag.WritePayload(stream);
            }
        }
    }
}
