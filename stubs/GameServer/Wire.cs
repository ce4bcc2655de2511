// Part of the game server stand-in (LoopbackGameServer): the few protobuf wire-format reads and
// writes it needs (varints and length-delimited fields), kept apart from the game's own messages.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GameServer
{
    public static class Wire
    {
        public class Message
        {
            private readonly Dictionary<int, ulong> varints = new Dictionary<int, ulong>();
            private readonly Dictionary<int, byte[]> bytes = new Dictionary<int, byte[]>();

            public void Set(int field, ulong value)
            {
                varints[field] = value;
            }

            public void Set(int field, byte[] value)
            {
                bytes[field] = value;
            }

            public long Varint(int field)
            {
                ulong value;
                return varints.TryGetValue(field, out value) ? (long)value : 0;
            }

            public byte[] Bytes(int field)
            {
                byte[] value;
                return bytes.TryGetValue(field, out value) ? value : new byte[0];
            }

            public string String(int field)
            {
                byte[] value;
                return bytes.TryGetValue(field, out value) ? Encoding.UTF8.GetString(value) : null;
            }
        }

        /// <summary>
        /// Keeps the last value of each varint and length-delimited field; skips fixed-size ones.
        /// </summary>
        public static Message Parse(byte[] data)
        {
            Message message = new Message();
            int pos = 0;
            while (pos < data.Length)
            {
                ulong tag = ReadVarint(data, ref pos);
                int field = (int)(tag >> 3);
                int wireType = (int)(tag & 7);
                if (wireType == 0)
                {
                    message.Set(field, ReadVarint(data, ref pos));
                }
                else if (wireType == 2)
                {
                    int length = (int)ReadVarint(data, ref pos);
                    byte[] value = new byte[length];
                    System.Buffer.BlockCopy(data, pos, value, 0, length);
                    pos += length;
                    message.Set(field, value);
                }
                else if (wireType == 1)
                {
                    pos += 8;
                }
                else if (wireType == 5)
                {
                    pos += 4;
                }
                else
                {
                    throw new InvalidDataException("unsupported wire type " + wireType);
                }
            }
            return message;
        }

        private static ulong ReadVarint(byte[] data, ref int pos)
        {
            ulong value = 0;
            int shift = 0;
            while (true)
            {
                byte b = data[pos++];
                value |= (ulong)(b & 0x7F) << shift;
                if ((b & 0x80) == 0)
                {
                    return value;
                }
                shift += 7;
            }
        }

        public class Writer
        {
            private readonly MemoryStream stream = new MemoryStream();

            public void Varint(int field, ulong value)
            {
                if (value == 0)
                {
                    return;
                }
                WriteVarint((ulong)(field << 3));
                WriteVarint(value);
            }

            public void Bytes(int field, byte[] value)
            {
                WriteVarint((ulong)((field << 3) | 2));
                WriteVarint((ulong)value.Length);
                stream.Write(value, 0, value.Length);
            }

            public void String(int field, string value)
            {
                if (value != null)
                {
                    Bytes(field, Encoding.UTF8.GetBytes(value));
                }
            }

            public byte[] ToArray()
            {
                return stream.ToArray();
            }

            private void WriteVarint(ulong value)
            {
                while (value >= 0x80)
                {
                    stream.WriteByte((byte)(value | 0x80));
                    value >>= 7;
                }
                stream.WriteByte((byte)value);
            }
        }
    }
}
