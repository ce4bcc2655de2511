/*
 * Encodes protobuf field values into a 4096-byte buffer and hands the buffer to the wrapped stream
 * whenever it fills. The write methods funnel into WriteRawByte or WriteRawBytes, which call
 * RefreshBuffer when no space is left. The static Compute*Size methods mirror the write methods,
 * so a message can be sized before its length prefix is written, as WriteMessage does with
 * CalculateSize. Bytes still in the buffer reach the stream only through Flush or Dispose, so one
 * of them must end each use.
 */
using System;
using System.IO;
using System.Text;

namespace Google.Protobuf {
    /// <summary>
    /// Writes protocol message fields to a stream in the standard protobuf wire format. Bytes are
    /// buffered until Flush or Dispose. The static Compute*Size members give the encoded sizes.
    /// </summary>
    public sealed class CodedOutputStream : IDisposable {
        private const int BufferSize = 4096;

        private readonly Stream output;
        private readonly byte[] buffer;
        /// <summary>
        /// Number of bytes in buffer not yet passed to output, from 0 to buffer.Length.
        /// </summary>
        private int position;

        public CodedOutputStream(Stream output) {
            this.output = ProtoPreconditions.CheckNotNull(output, "output");
            this.buffer = new byte[BufferSize];
        }

        public static int ComputeDoubleSize(double value) {
            return 8;
        }

        public static int ComputeFloatSize(float value) {
            return 4;
        }

        public static int ComputeUInt64Size(ulong value) {
            return ComputeRawVarint64Size(value);
        }

        public static int ComputeInt64Size(long value) {
            return ComputeRawVarint64Size((ulong)value);
        }

        /// <summary>A negative value is sign-extended to 64 bits and takes ten bytes.</summary>
        public static int ComputeInt32Size(int value) {
            if (value >= 0) {
                return ComputeRawVarint32Size((uint)value);
            }
            // This matches WriteInt32, which writes a negative value as a 64-bit varint: (ulong)-1
            // has 64 set bits, which need ten 7-bit groups.
            return 10;
        }

        public static int ComputeBoolSize(bool value) {
            return 1;
        }

        public static int ComputeStringSize(string value) {
            // Counts UTF-8 bytes, not characters: "é" is 2 bytes, so its prefix takes 1 and the
            // total is 3.
            int byteArraySize = Encoding.UTF8.GetByteCount(value);
            return ComputeLengthSize(byteArraySize) + byteArraySize;
        }

        public static int ComputeMessageSize(IMessage value) {
            int size = value.CalculateSize();
            return ComputeLengthSize(size) + size;
        }

        public static int ComputeBytesSize(byte[] value) {
            return ComputeLengthSize(value.Length) + value.Length;
        }

        public static int ComputeUInt32Size(uint value) {
            return ComputeRawVarint32Size(value);
        }

        public static int ComputeEnumSize(int value) {
            return ComputeInt32Size(value);
        }

        public static int ComputeSInt32Size(int value) {
            return ComputeRawVarint32Size(EncodeZigZag32(value));
        }

        public static int ComputeSInt64Size(long value) {
            return ComputeRawVarint64Size(EncodeZigZag64(value));
        }

        public static int ComputeLengthSize(int length) {
            // A negative length cast to uint becomes a large value and sizes as 5 bytes, which
            // matches what WriteLength writes for it.
            return ComputeRawVarint32Size((uint)length);
        }

        /// <summary>The size of a tag of the given field number: the wire type does not change it.</summary>
        public static int ComputeTagSize(int fieldNumber) {
            return ComputeRawVarint32Size(WireFormat.MakeTag(fieldNumber, 0));
        }

        public static int ComputeRawVarint32Size(uint value) {
            // Each test checks for set bits above the lowest 7, 14, 21 or 28; for example, 300 has
            // bits above 7 but none above 14, so it takes 2 bytes.
            if ((value & (0xffffffff << 7)) == 0) {
                return 1;
            }
            if ((value & (0xffffffff << 14)) == 0) {
                return 2;
            }
            if ((value & (0xffffffff << 21)) == 0) {
                return 3;
            }
            if ((value & (0xffffffff << 28)) == 0) {
                return 4;
            }
            // A uint has at most 32 bits, which fit in five 7-bit groups.
            return 5;
        }

        private static int ComputeRawVarint64Size(ulong value) {
            int size = 1;
            // Counts 7-bit groups, so ulong.MaxValue takes 10 bytes.
            while (value >= 0x80) {
                value >>= 7;
                size++;
            }
            return size;
        }

        private static uint EncodeZigZag32(int n) {
            // Maps signed values to unsigned ones so small magnitudes stay small: 0→0, -1→1, 1→2,
            // -2→3. n >> 31 is all ones for a negative n and zero otherwise.
            return (uint)((n << 1) ^ (n >> 31));
        }

        private static ulong EncodeZigZag64(long n) {
            // Same mapping for 64 bits; n >> 63 is all ones for a negative n.
            return (ulong)((n << 1) ^ (n >> 63));
        }

        public void WriteDouble(double value) {
            // The bits are written least significant byte first by shifting, so the host's byte
            // order does not matter here, unlike in WriteFloat.
            WriteRawLittleEndian64((ulong)BitConverter.DoubleToInt64Bits(value));
        }

        public void WriteFloat(float value) {
            // GetBytes follows the host byte order, so on a big-endian host the array goes through
            // ByteArray.Reverse to come out in little-endian order.
            byte[] bytes = BitConverter.GetBytes(value);
            if (!BitConverter.IsLittleEndian) {
                ByteArray.Reverse(bytes);
            }
            WriteRawBytes(bytes);
        }

        public void WriteUInt64(ulong value) {
            WriteRawVarint64(value);
        }

        public void WriteInt64(long value) {
            WriteRawVarint64((ulong)value);
        }

        public void WriteInt32(int value) {
            if (value >= 0) {
                WriteRawVarint32((uint)value);
            } else {
                // Negative values are sign-extended to 64 bits, which gives the ten-byte form that
                // ComputeInt32Size reports.
                WriteRawVarint64((ulong)value);
            }
        }

        public void WriteFixed64(ulong value) {
            WriteRawLittleEndian64(value);
        }

        public void WriteFixed32(uint value) {
            WriteRawLittleEndian32(value);
        }

        public void WriteBool(bool value) {
            WriteRawByte(value ? (byte)1 : (byte)0);
        }

        public void WriteString(string value) {
            byte[] bytes = Encoding.UTF8.GetBytes(value);
            // The prefix is the UTF-8 byte count, the same count ComputeStringSize uses.
            WriteLength(bytes.Length);
            WriteRawBytes(bytes);
        }

        /// <summary>Writes an embedded message with its length prefix.</summary>
        public void WriteMessage(IMessage value) {
            // The prefix must equal the number of bytes WriteTo writes, or a reader would take the
            // wrong bytes as the next field.
            WriteLength(value.CalculateSize());
            value.WriteTo(this);
        }

        public void WriteBytes(byte[] value) {
            WriteLength(value.Length);
            WriteRawBytes(value);
        }

        public void WriteUInt32(uint value) {
            WriteRawVarint32(value);
        }

        public void WriteEnum(int value) {
            WriteInt32(value);
        }

        public void WriteSFixed32(int value) {
            WriteRawLittleEndian32((uint)value);
        }

        public void WriteSFixed64(long value) {
            WriteRawLittleEndian64((ulong)value);
        }

        public void WriteSInt32(int value) {
            WriteRawVarint32(EncodeZigZag32(value));
        }

        public void WriteSInt64(long value) {
            WriteRawVarint64(EncodeZigZag64(value));
        }

        /// <summary>Writes the length prefix of a length-delimited field.</summary>
        public void WriteLength(int length) {
            // A negative length is cast to uint and written as five bytes.
            WriteRawVarint32((uint)length);
        }

        public void WriteTag(int fieldNumber, WireFormat.WireType type) {
            WriteRawVarint32(WireFormat.MakeTag(fieldNumber, type));
        }

        public void WriteTag(uint tag) {
            WriteRawVarint32(tag);
        }

        /// <summary>Writes a tag already encoded as a varint of one byte.</summary>
        public void WriteRawTag(byte b1) {
            WriteRawByte(b1);
        }

        public void WriteRawTag(byte b1, byte b2) {
            WriteRawByte(b1);
            WriteRawByte(b2);
        }

        public void WriteRawVarint32(uint value) {
            // Emits 7 bits per byte, lowest first, with the high bit set on every byte except the
            // last: 300 becomes 0xAC 0x02.
            while (value > 0x7F) {
                WriteRawByte((byte)((value & 0x7F) | 0x80));
                value >>= 7;
            }
            WriteRawByte((byte)value);
        }

        private void WriteRawVarint64(ulong value) {
            while (value > 0x7F) {
                WriteRawByte((byte)((value & 0x7F) | 0x80));
                value >>= 7;
            }
            WriteRawByte((byte)value);
        }

        private void WriteRawLittleEndian32(uint value) {
            WriteRawByte((byte)value);
            WriteRawByte((byte)(value >> 8));
            WriteRawByte((byte)(value >> 16));
            WriteRawByte((byte)(value >> 24));
        }

        private void WriteRawLittleEndian64(ulong value) {
            // Low 32 bits first, which keeps the whole value little-endian.
            WriteRawLittleEndian32((uint)value);
            WriteRawLittleEndian32((uint)(value >> 32));
        }

        private void WriteRawByte(byte value) {
            // The buffer goes out only when it is full, so a byte never overwrites data that has
            // not been sent.
            if (position == buffer.Length) {
                RefreshBuffer();
            }
            buffer[position++] = value;
        }

        public void WriteRawBytes(byte[] value) {
            int offset = 0;
            while (offset < value.Length) {
                if (position == buffer.Length) {
                    RefreshBuffer();
                }
                // Copies as much as fits in the space left; a value larger than the buffer goes
                // out in several buffer-sized pieces.
                int n = Math.Min(value.Length - offset, buffer.Length - position);
                ByteArray.Copy(value, offset, buffer, position, n);
                position += n;
                offset += n;
            }
        }

        private void RefreshBuffer() {
            // Writes only the filled part of the buffer, then starts again at its front.
            output.Write(buffer, 0, position);
            position = 0;
        }

        /// <summary>Writes the buffered bytes to the stream.</summary>
        public void Flush() {
            // Skips an empty write but still flushes the stream.
            if (position > 0) {
                RefreshBuffer();
            }
            output.Flush();
        }

        /// <summary>Flushes, then disposes the stream.</summary>
        public void Dispose() {
            // Flushes first so that buffered bytes are not lost when the stream is disposed.
            Flush();
            output.Dispose();
        }
    }
}
