/*
 * Decodes protobuf fields into .NET values: callers alternate ReadTag with the typed reader that
 * fits the tag's wire type, or call SkipLastField for fields they don't know. The reader works on
 * one buffer: a byte array is read in place, while a stream is pulled into it 4096 bytes at a time
 * by RefillBuffer. Positions are kept absolute as totalBytesRetired plus bufferPos, so a limit set
 * by PushLimit can hide the buffer's bytes past it, and reads at that point see the end of input.
 * ReadMessage nests a message by pushing a limit, letting the message read itself and popping the
 * limit again, so PushLimit and PopLimit calls must pair in reverse order.
 */
using System;
using System.IO;
using System.Text;

namespace Google.Protobuf {
    /// <summary>
    /// Reads protocol message fields from a byte array or a stream, in the standard protobuf wire
    /// format. Limits pushed for nested messages and packed fields make the reader stop at their end.
    /// </summary>
    public sealed class CodedInputStream {
        /// <summary>
        /// Used only for stream input; with a byte array the array itself is the buffer.
        /// </summary>
        private const int BufferSize = 4096;
        /// <summary>
        /// Caps the nesting of messages and groups; both ReadMessage and SkipGroup count against
        /// recursionDepth.
        /// </summary>
        private const int RecursionLimit = 100;

        private readonly Stream input;
        private readonly byte[] buffer;
        // Bytes of the buffer that may be read now; bytes past the current limit are held back
        // in bufferSizeAfterLimit.
        private int bufferSize;
        /// <summary>
        /// Example: 100 bytes in the buffer at retired position 0 and a limit of 60 give bufferSize
        /// 60 and bufferSizeAfterLimit 40.
        /// </summary>
        private int bufferSizeAfterLimit;
        private int bufferPos;
        // Bytes read before the start of the buffer.
        private int totalBytesRetired;
        // Absolute position the reader may not pass.
        private int currentLimit = int.MaxValue;
        private uint lastTag;
        /// <summary>
        /// A tag read ahead by PeekTag; while hasNextTag is set, ReadTag hands it out instead of
        /// reading bytes again.
        /// </summary>
        private uint nextTag;
        private bool hasNextTag;
        private int recursionDepth;

        /// <summary>
        /// The whole input is in the buffer from the start and input stays null, so RefillBuffer
        /// never loads more.
        /// </summary>
        public CodedInputStream(byte[] buffer) {
            this.buffer = ProtoPreconditions.CheckNotNull(buffer, "buffer");
            this.bufferSize = buffer.Length;
        }

        /// <summary>
        /// bufferSize starts at 0, so the first read goes straight to RefillBuffer.
        /// </summary>
        public CodedInputStream(Stream input) {
            this.input = ProtoPreconditions.CheckNotNull(input, "input");
            this.buffer = new byte[BufferSize];
        }

        /// <summary>The tag most recently returned by ReadTag; 0 at the end of the input.</summary>
        public uint LastTag {
            get { return lastTag; }
        }

        public bool ReachedLimit {
            get {
                // With no pushed limit this is never true; the end of the input is found through
                // IsAtEnd instead.
                if (currentLimit == int.MaxValue) {
                    return false;
                }
                return totalBytesRetired + bufferPos >= currentLimit;
            }
        }

        private bool IsAtEnd {
            // The refill runs only once the buffer is used up; a successful refill moves the
            // reader on to the next chunk as a side effect.
            get { return bufferPos == bufferSize && !RefillBuffer(false); }
        }

        /// <summary>
        /// Reads the next field tag, or returns 0 at the end of the input or of the current limit.
        /// </summary>
        public uint ReadTag() {
            if (hasNextTag) {
                lastTag = nextTag;
                hasNextTag = false;
                return lastTag;
            }
            if (IsAtEnd) {
                lastTag = 0;
                return 0;
            }
            lastTag = ReadRawVarint32();
            // A field number of 0 is rejected so that a returned 0 can only mean the end.
            if (WireFormat.GetTagFieldNumber(lastTag) == 0) {
                throw InvalidProtocolBufferException.InvalidTag();
            }
            return lastTag;
        }

        /// <summary>
        /// Takes the next tag only when it equals the given one; otherwise the stream is left as it was.
        /// </summary>
        public bool MaybeConsumeTag(uint tag) {
            if (PeekTag() == tag) {
                hasNextTag = false;
                return true;
            }
            return false;
        }

        private uint PeekTag() {
            if (hasNextTag) {
                return nextTag;
            }
            // ReadTag overwrites lastTag, so it is restored and SkipLastField still refers to the
            // field read before the peek.
            uint savedLast = lastTag;
            nextTag = ReadTag();
            hasNextTag = true;
            lastTag = savedLast;
            return nextTag;
        }

        /// <summary>
        /// Skips the value of the field whose tag was read last, whatever its wire type.
        /// </summary>
        public void SkipLastField() {
            if (lastTag == 0) {
                throw new InvalidOperationException("SkipLastField cannot be called at the end of a stream");
            }
            switch (WireFormat.GetTagWireType(lastTag)) {
                case WireFormat.WireType.Varint:
                    ReadRawVarint64();
                    break;
                case WireFormat.WireType.Fixed64:
                    ReadRawLittleEndian64();
                    break;
                case WireFormat.WireType.LengthDelimited:
                    // The length prefix is read first and then that many bytes are passed over.
                    SkipRawBytes(ReadLength());
                    break;
                case WireFormat.WireType.StartGroup:
                    // A group has no length, so its fields are skipped one by one until its
                    // end-group tag.
                    SkipGroup(lastTag);
                    break;
                case WireFormat.WireType.EndGroup:
                    throw new InvalidProtocolBufferException("SkipLastField called on an end-group tag, indicating that the corresponding start-group was missing");
                case WireFormat.WireType.Fixed32:
                    ReadRawLittleEndian32();
                    break;
                default:
                    throw InvalidProtocolBufferException.InvalidWireType();
            }
        }

        private void SkipGroup(uint startGroupTag) {
            if (++recursionDepth >= RecursionLimit) {
                throw InvalidProtocolBufferException.RecursionLimitExceeded();
            }
            uint tag;
            while (true) {
                tag = ReadTag();
                if (tag == 0) {
                    throw InvalidProtocolBufferException.TruncatedMessage();
                }
                if (WireFormat.GetTagWireType(tag) == WireFormat.WireType.EndGroup) {
                    break;
                }
                SkipLastField();
            }
            // The end-group tag must carry the same field number as the start-group tag it closes.
            if (WireFormat.GetTagFieldNumber(tag) != WireFormat.GetTagFieldNumber(startGroupTag)) {
                throw new InvalidProtocolBufferException("Mismatched end-group tag");
            }
            recursionDepth--;
        }

        public double ReadDouble() {
            // The eight little-endian bytes are reinterpreted as the bits of an IEEE double.
            return BitConverter.Int64BitsToDouble((long)ReadRawLittleEndian64());
        }

        public float ReadFloat() {
            byte[] bytes = ReadRawBytes(4);
            // The wire order is little-endian; on a big-endian machine the bytes are reversed so
            // BitConverter reads them in its own order.
            if (!BitConverter.IsLittleEndian) {
                ByteArray.Reverse(bytes);
            }
            return BitConverter.ToSingle(bytes, 0);
        }

        public ulong ReadUInt64() {
            return ReadRawVarint64();
        }

        public long ReadInt64() {
            return (long)ReadRawVarint64();
        }

        public int ReadInt32() {
            // A negative int32 arrives as a ten-byte varint; ReadRawVarint32 keeps the low 32 bits
            // and the cast restores the sign.
            return (int)ReadRawVarint32();
        }

        public ulong ReadFixed64() {
            return ReadRawLittleEndian64();
        }

        public uint ReadFixed32() {
            return ReadRawLittleEndian32();
        }

        public bool ReadBool() {
            // Any nonzero varint counts as true.
            return ReadRawVarint64() != 0;
        }

        public string ReadString() {
            int length = ReadLength();
            if (length == 0) {
                return "";
            }
            // When the whole string is already in the buffer it is decoded in place without a
            // copy; a negative length falls through to ReadRawBytes, which throws.
            if (length > 0 && length <= bufferSize - bufferPos) {
                string result = Encoding.UTF8.GetString(buffer, bufferPos, length);
                bufferPos += length;
                return result;
            }
            return Encoding.UTF8.GetString(ReadRawBytes(length));
        }

        /// <summary>
        /// Reads a length-delimited embedded message into the given one.
        /// </summary>
        public void ReadMessage(IMessage builder) {
            int length = ReadLength();
            // Checked before the limit is pushed, so a failure leaves the limits untouched.
            if (recursionDepth >= RecursionLimit) {
                throw InvalidProtocolBufferException.RecursionLimitExceeded();
            }
            // Inside the limit, RefillBuffer finds retired plus size equal to the limit, so
            // ReadTag returns 0 where the embedded message ends.
            int oldLimit = PushLimit(length);
            ++recursionDepth;
            builder.ReadFrom(this);
            // The message must have used up exactly its length; stopping early means the bytes did
            // not form a complete message.
            if (!ReachedLimit) {
                throw InvalidProtocolBufferException.TruncatedMessage();
            }
            --recursionDepth;
            PopLimit(oldLimit);
        }

        public byte[] ReadBytesArray() {
            return ReadRawBytes(ReadLength());
        }

        public uint ReadUInt32() {
            return ReadRawVarint32();
        }

        public int ReadEnum() {
            return (int)ReadRawVarint32();
        }

        public int ReadSFixed32() {
            return (int)ReadRawLittleEndian32();
        }

        public long ReadSFixed64() {
            return (long)ReadRawLittleEndian64();
        }

        public int ReadSInt32() {
            uint n = ReadRawVarint32();
            // Zigzag decoding maps 0, 1, 2, 3 to 0, -1, 1, -2; for n = 3, (3 >> 1) ^ -1 = 1 ^ -1 =
            // -2.
            return (int)(n >> 1) ^ -(int)(n & 1);
        }

        public long ReadSInt64() {
            ulong n = ReadRawVarint64();
            return (long)(n >> 1) ^ -(long)(n & 1);
        }

        /// <summary>Reads the length prefix of a length-delimited field.</summary>
        public int ReadLength() {
            return (int)ReadRawVarint32();
        }

        /// <summary>
        /// Sets the limit to byteLimit bytes past the current position and returns the old limit,
        /// to be handed back to PopLimit.
        /// </summary>
        public int PushLimit(int byteLimit) {
            if (byteLimit < 0) {
                throw InvalidProtocolBufferException.NegativeSize();
            }
            // Turns the relative length into an absolute position; e.g. retired 4096, position 10
            // and length 20 give 4126.
            byteLimit += totalBytesRetired + bufferPos;
            int oldLimit = currentLimit;
            // A nested limit may not reach past the one enclosing it.
            if (byteLimit > oldLimit) {
                throw InvalidProtocolBufferException.TruncatedMessage();
            }
            currentLimit = byteLimit;
            RecomputeBufferSizeAfterLimit();
            return oldLimit;
        }

        /// <summary>
        /// oldLimit must be the value returned by the matching PushLimit.
        /// </summary>
        public void PopLimit(int oldLimit) {
            currentLimit = oldLimit;
            RecomputeBufferSizeAfterLimit();
        }

        private void RecomputeBufferSizeAfterLimit() {
            // Held-back bytes are first given back, then the part past the new limit is held back
            // again.
            bufferSize += bufferSizeAfterLimit;
            int bufferEnd = totalBytesRetired + bufferSize;
            if (bufferEnd > currentLimit) {
                bufferSizeAfterLimit = bufferEnd - currentLimit;
                bufferSize -= bufferSizeAfterLimit;
            } else {
                bufferSizeAfterLimit = 0;
            }
        }

        /// <summary>
        /// Reads more of the stream into the buffer once it is used up. Returns false (or throws
        /// when mustSucceed) at the current limit or the end of the input.
        /// </summary>
        private bool RefillBuffer(bool mustSucceed) {
            if (bufferPos < bufferSize) {
                throw new InvalidOperationException("RefillBuffer() called when buffer wasn't empty.");
            }
            // Only the bytes held back past the limit remain, and they may not be read.
            if (totalBytesRetired + bufferSize == currentLimit) {
                if (mustSucceed) {
                    throw InvalidProtocolBufferException.TruncatedMessage();
                }
                return false;
            }
            // Everything in the buffer has been read, so it counts as retired before the next
            // chunk is loaded.
            totalBytesRetired += bufferSize;
            bufferPos = 0;
            // Byte-array input has no stream, so reaching this point means its end.
            bufferSize = input == null ? 0 : input.Read(buffer, 0, buffer.Length);
            if (bufferSize <= 0) {
                bufferSize = 0;
                if (mustSucceed) {
                    throw InvalidProtocolBufferException.TruncatedMessage();
                }
                return false;
            }
            // The new chunk may cross the current limit and must be cut back to it.
            RecomputeBufferSizeAfterLimit();
            return true;
        }

        private byte ReadRawByte() {
            if (bufferPos == bufferSize) {
                // A refill that cannot succeed throws, so the index below always points at a
                // loaded byte.
                RefillBuffer(true);
            }
            return buffer[bufferPos++];
        }

        private uint ReadRawVarint32() {
            uint result = 0;
            // Up to five bytes carry the 32 bits, seven bits each, low bits first; bytes 0xAC 0x02
            // give 0x2C | 2 << 7 = 300.
            for (int shift = 0; shift < 32; shift += 7) {
                byte b = ReadRawByte();
                result |= (uint)(b & 0x7F) << shift;
                if (b < 0x80) {
                    return result;
                }
            }
            // A negative int32 is written as ten bytes: the upper five carry no bits of the value.
            for (int i = 0; i < 5; i++) {
                if (ReadRawByte() < 0x80) {
                    return result;
                }
            }
            throw InvalidProtocolBufferException.MalformedVarint();
        }

        private ulong ReadRawVarint64() {
            ulong result = 0;
            // Up to ten bytes carry the 64 bits, seven bits each.
            for (int shift = 0; shift < 64; shift += 7) {
                byte b = ReadRawByte();
                result |= (ulong)(b & 0x7F) << shift;
                if (b < 0x80) {
                    return result;
                }
            }
            throw InvalidProtocolBufferException.MalformedVarint();
        }

        private uint ReadRawLittleEndian32() {
            uint b1 = ReadRawByte();
            uint b2 = ReadRawByte();
            uint b3 = ReadRawByte();
            uint b4 = ReadRawByte();
            // Bytes 01 02 03 04 in that order give 0x04030201.
            return b1 | (b2 << 8) | (b3 << 16) | (b4 << 24);
        }

        private ulong ReadRawLittleEndian64() {
            ulong low = ReadRawLittleEndian32();
            ulong high = ReadRawLittleEndian32();
            return low | (high << 32);
        }

        private byte[] ReadRawBytes(int size) {
            if (size < 0) {
                throw InvalidProtocolBufferException.NegativeSize();
            }
            // A byte array holds everything up to the limit already: a longer field is cut off.
            if (input == null && size > bufferSize - bufferPos) {
                throw InvalidProtocolBufferException.TruncatedMessage();
            }
            byte[] bytes = new byte[size];
            int pos = 0;
            // For stream input the field may span several chunks, so it is copied piece by piece
            // with a refill between pieces.
            while (pos < size) {
                if (bufferPos == bufferSize) {
                    RefillBuffer(true);
                }
                // Each piece is bounded by both the bytes still wanted and the bytes left in the
                // buffer.
                int n = Math.Min(size - pos, bufferSize - bufferPos);
                ByteArray.Copy(buffer, bufferPos, bytes, pos, n);
                bufferPos += n;
                pos += n;
            }
            return bytes;
        }

        private void SkipRawBytes(int size) {
            if (size < 0) {
                throw InvalidProtocolBufferException.NegativeSize();
            }
            // Works like ReadRawBytes without copying; a stream that ends early makes the refill
            // throw.
            while (size > 0) {
                if (bufferPos == bufferSize) {
                    RefillBuffer(true);
                }
                int n = Math.Min(size, bufferSize - bufferPos);
                bufferPos += n;
                size -= n;
            }
        }
    }
}
