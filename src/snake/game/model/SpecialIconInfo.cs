/*
 * Holds a leaderboard champion icon plus an expiry time and carries them as a protobuf message
 * with two varint fields. WriteTo and CalculateSize apply the same zero test to each field, so the
 * computed size matches the bytes written, and a default instance encodes to zero bytes. ReadFrom
 * fills an instance from a stream, MergeFrom copies another instance over it, and Clone builds a
 * copy through the copy constructor.
 */
namespace snake.game.model {
    using System;
    using System.Diagnostics.CodeAnalysis;
    using Google.Protobuf.Collections;
    
    
    public class SpecialIconInfo : Google.Protobuf.IMessage<SpecialIconInfo>, Google.Protobuf.IMessage, System.IEquatable<SpecialIconInfo>, Google.Protobuf.IDeepCloneable<SpecialIconInfo> {
        
        /// <summary>
        /// Encoded as field 1; the enum value 0 counts as unset, so it is neither written nor
        /// hashed.
        /// </summary>
        public LeaderboardChampion icon;
        
        public long expiryTime;
        
        public SpecialIconInfo() {
        }
        
        /// <summary>
        /// Both fields are plain values, so the copy shares no state with other; other must not be
        /// null, as it is dereferenced unchecked.
        /// </summary>
        public SpecialIconInfo(SpecialIconInfo other) : 
                this() {
            this.icon = other.icon;
            this.expiryTime = other.expiryTime;
        }
        
        public SpecialIconInfo Clone() {
            return new SpecialIconInfo(this);
        }
        
        public object CloneMessage() {
            return new SpecialIconInfo(this);
        }
        
        /// <summary>
        /// A null or non-SpecialIconInfo argument becomes null through the as cast, giving false.
        /// </summary>
        public override bool Equals(object other) {
            return this.Equals((other as SpecialIconInfo));
        }
        
        public bool Equals(SpecialIconInfo other) {
            if (object.ReferenceEquals(other, null)) {
                return false;
            }
            if (object.ReferenceEquals(other, this)) {
                return true;
            }
            if ((this.icon != other.icon)) {
                return false;
            }
            if ((this.expiryTime != other.expiryTime)) {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Starts at 1 and XORs in each nonzero field, so equal instances hash alike; icon 0 with
        /// expiryTime 0 gives 1.
        /// </summary>
        public override int GetHashCode() {
            int hash = 1;
            if ((this.icon != ((LeaderboardChampion)(0)))) {
                hash = (hash ^ this.icon.GetHashCode());
            }
            if ((this.expiryTime != ((long)(0)))) {
                hash = (hash ^ this.expiryTime.GetHashCode());
            }
            return hash;
        }
        
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            if ((this.icon != ((LeaderboardChampion)(0)))) {
                // The tag is the field number shifted left three bits with varint wire type 0, so
                // 8 here and 16 for field 2.
                output.WriteTag(1, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteEnum(((int)(this.icon)));
            }
            if ((this.expiryTime != ((long)(0)))) {
                output.WriteTag(2, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt64(this.expiryTime);
            }
        }
        
        public int CalculateSize() {
            int size = 0;
            if ((this.icon != ((LeaderboardChampion)(0)))) {
                // The leading 1 is the single tag byte, enough for field numbers below 16.
                size = (size + (1 + Google.Protobuf.CodedOutputStream.ComputeEnumSize(((int)(this.icon)))));
            }
            if ((this.expiryTime != ((long)(0)))) {
                size = (size + (1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(this.expiryTime)));
            }
            return size;
        }
        
        /// <summary>
        /// Unlike WriteTo, both fields are overwritten even when other holds zeros; a null other
        /// leaves this unchanged.
        /// </summary>
        public void MergeFrom(SpecialIconInfo other) {
            if ((other == null)) {
                return;
            }
            this.icon = other.icon;
            this.expiryTime = other.expiryTime;
        }
        
        public void ReadFrom(Google.Protobuf.CodedInputStream input) {
            uint tag;
            // ReadTag returns 0 at end of input, ending the loop; a repeated field number
            // overwrites the earlier value.
            while (((tag = input.ReadTag()) != 0)) {
                switch (Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
                    default:
                        // Unknown field numbers are skipped, so input with extra fields still
                        // parses.
                        input.SkipLastField();
                        break;
                    case 1:
                        this.icon = ((LeaderboardChampion)(input.ReadEnum()));
                        break;
                    case 2:
                        this.expiryTime = input.ReadInt64();
                        break;
                }
            }
        }
    }
}
