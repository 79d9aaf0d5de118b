// Replacement for the LibNbt library: big-endian reading and writing helpers shared by the tags.
using System;
using System.Buffers.Binary;
using System.IO;
using System.Text;

namespace LibNbt.Tags
{
    internal static class NbtBinary
    {
        public static byte ReadByte(Stream stream)
        {
            int value = stream.ReadByte();
            if (value < 0)
            {
                throw new EndOfStreamException("Unexpected end of NBT data.");
            }
            return (byte)value;
        }

        public static byte[] ReadBytes(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            stream.ReadExactly(buffer, 0, count);
            return buffer;
        }

        public static int ReadInt(Stream stream)
        {
            return BinaryPrimitives.ReadInt32BigEndian(ReadBytes(stream, 4));
        }

        public static int ReadLength(Stream stream)
        {
            int length = ReadInt(stream);
            if (length < 0)
            {
                throw new InvalidDataException("Negative length in NBT data.");
            }
            return length;
        }

        public static string ReadString(Stream stream)
        {
            int length = BinaryPrimitives.ReadUInt16BigEndian(ReadBytes(stream, 2));
            return Encoding.UTF8.GetString(ReadBytes(stream, length));
        }

        public static void WriteByte(Stream stream, byte value)
        {
            stream.WriteByte(value);
        }

        public static void WriteInt(Stream stream, int value)
        {
            byte[] buffer = new byte[4];
            BinaryPrimitives.WriteInt32BigEndian(buffer, value);
            stream.Write(buffer, 0, 4);
        }

        public static void WriteString(Stream stream, string value)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(value ?? string.Empty);
            if (bytes.Length > ushort.MaxValue)
            {
                throw new ArgumentException("NBT name is too long.");
            }
            byte[] length = new byte[2];
            BinaryPrimitives.WriteUInt16BigEndian(length, (ushort)bytes.Length);
            stream.Write(length, 0, 2);
            stream.Write(bytes, 0, bytes.Length);
        }

        // Makes an empty tag of the given type, ready for ReadPayload.
        public static NbtTag CreateTag(NbtTagType type)
        {
            // Only these four tag types are built here, and any other NBT type, such as strings or
            // single bytes, throws InvalidDataException, though the NBT format defines tags for
            // them.
            switch (type)
            {
                case NbtTagType.TAG_Int:
                    return new NbtInt();
                case NbtTagType.TAG_Byte_Array:
                    return new NbtByteArray();
                case NbtTagType.TAG_List:
                    return new NbtList();
                case NbtTagType.TAG_Compound:
                    return new NbtCompound();
                default:
                    throw new InvalidDataException("Unsupported NBT tag type: " + (int)type);
            }
        }
    }
}
