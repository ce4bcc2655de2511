/*
 * Wraps one byte array, recording, as field 1 of a protobuf message and reads and writes it with
 * the bytes methods. Copying, cloning and merging assign the array reference. The copy and the
 * source therefore share one array, and a change to its bytes shows through both.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Map;
using Google.Protobuf.WellKnownTypes;
using protobuf;
using snake.game.model;
using snake.gameconfig.iap;
using System;

namespace snake.game.proto
{
    public class ReqRecordBattle : IMessage<ReqRecordBattle>, IMessage, IEquatable<ReqRecordBattle>, IDeepCloneable<ReqRecordBattle>
    {
        public byte[] recording;
        public ReqRecordBattle()
        {
        }
        public ReqRecordBattle(ReqRecordBattle other) : this()
        {
            // Only the array reference is copied, not its contents.
            this.recording = other.recording;
        }
        public ReqRecordBattle Clone()
        {
            return new ReqRecordBattle(this);
        }
        public object CloneMessage()
        {
            return new ReqRecordBattle(this);
        }
        public override bool Equals(object other)
        {
            return this.Equals(other as ReqRecordBattle);
        }
        public bool Equals(ReqRecordBattle other)
        {
            if (object.ReferenceEquals(other, null))
            {
                return false;
            }
            if (object.ReferenceEquals(other, this))
            {
                return true;
            }
            if (!Comparator.Equals(this.recording, other.recording))
            {
                return false;
            }
            return true;
        }
        public override int GetHashCode()
        {
            int hash = 1;
            // Only a null test here, so an empty array is still hashed in.
            if (this.recording != null)
            {
                hash ^= this.recording.GetHashCode();
            }
            return hash;
        }
        public void WriteTo(CodedOutputStream output)
        {
            // A non-null empty array is written as tag 1 followed by a zero length.
            if (this.recording != null)
            {
                output.WriteTag(1, WireFormat.WireType.LengthDelimited);
                output.WriteBytes(this.recording);
            }
        }
        public int CalculateSize()
        {
            int size = 0;
            if (this.recording != null)
            {
                // ComputeBytesSize counts the length prefix and the bytes. A 200-byte recording
                // needs a two-byte varint length, so the total is 1 + 2 + 200 = 203.
                size += 1 + CodedOutputStream.ComputeBytesSize(this.recording);
            }
            return size;
        }
        public void MergeFrom(ReqRecordBattle other)
        {
            if (other == null)
            {
                return;
            }
            // Takes other's array reference even when it is null, replacing the current recording.
            this.recording = other.recording;
        }
        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0u)
            {
                switch (WireFormat.GetTagFieldNumber(tag))
                {
                    default:
                        {
                            input.SkipLastField();
                            break;
                        }
                    case 1:
                        {
                            // A repeated field 1 replaces the earlier array rather than
                            // concatenating the two.
                            this.recording = input.ReadBytesArray();
                            break;
                        }
                }
            }
        }
    }
}
