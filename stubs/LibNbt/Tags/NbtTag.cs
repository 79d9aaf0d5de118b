// Replacement for the LibNbt library: the base class of all NBT tags.
using System.IO;

namespace LibNbt.Tags
{
    public abstract class NbtTag
    {
        public string Name;

        public abstract NbtTagType TagType { get; }

        // Reads the tag's payload (everything after the type byte and the name).
        internal abstract void ReadPayload(Stream stream);

        // Writes the tag's payload (everything after the type byte and the name).
        internal abstract void WritePayload(Stream stream);
    }
}
