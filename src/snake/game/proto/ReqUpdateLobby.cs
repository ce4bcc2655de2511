/*
 * Carries one optional string, battleId, as field 1 of a protobuf message, encoded and decoded by
 * hand. WriteTo and CalculateSize test battleId only for null, so an empty string is still sent as
 * a tag plus a zero length. ReadFrom reads tags until ReadTag returns 0 at the end of input, and
 * MergeFrom and the copy constructor both copy the field straight across.
 */
using System;
using Google.Protobuf;
using protobuf;
using snake.model;

namespace snake.game.proto
{
    public class ReqUpdateLobby : IMessage<ReqUpdateLobby>
    {
        public string battleId;
    
    
        public ReqUpdateLobby()
        {
        }

        public ReqUpdateLobby(ReqUpdateLobby other) : this() {
            battleId = other.battleId;
        }

        public ReqUpdateLobby Clone() {
            return new ReqUpdateLobby(this);
        }

        public object CloneMessage() {
            return new ReqUpdateLobby(this);
        }

        public override bool Equals(object other) {
            return Equals(other as ReqUpdateLobby);
        }

        public bool Equals(ReqUpdateLobby other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (!Comparator.Equals(battleId, other.battleId)) return false;

            return true;
        }

        public override int GetHashCode() {
            int hash = 1;
            // Null and empty strings both leave the hash at 1, so they hash alike even though only
            // null is left out by WriteTo.
            if (battleId != null && battleId.Length != 0) hash ^= battleId.GetHashCode();
            return hash;
        }

        public void WriteTo(CodedOutputStream output) {
            if (battleId != null) {
                output.WriteTag(1, WireFormat.WireType.LengthDelimited);
                output.WriteString(battleId);
            }
        }

        public int CalculateSize() {
            var size = 0;

            if (battleId != null) {
                // Field 1 with length-delimited type has tag (1 << 3) | 2 = 10, which fits in one
                // byte; for battleId "abc" the size is 1 + (1 + 3) = 5.
                size += 1 + CodedOutputStream.ComputeStringSize(battleId);
            }
            return size;
        }

        public void MergeFrom(ReqUpdateLobby other) {
            if (other == null) {
                return;
            }
            // Overwrites unconditionally, so a null battleId in other clears this one.
            battleId = other.battleId;
        }

        public void ReadFrom(CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                int number = WireFormat.GetTagFieldNumber(tag);
                switch (number) {
                default:
                    input.SkipLastField();
                    break;
                case 1:
                    // Each occurrence of field 1 replaces the previous one, so the last one in the
                    // stream wins.
                    battleId = input.ReadString();
                    break;
                }

            }
        }
    }
}
