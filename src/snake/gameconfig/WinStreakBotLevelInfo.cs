/*
 * Holds nine integer settings tied to a win streak and converts them to and from the protobuf
 * binary wire format. WriteTo and CalculateSize walk the fields in the same order, field numbers 1
 * to 9, and both skip any field equal to zero, so the two must stay in step. ReadFrom parses tags
 * until the input ends, assigns each known field and skips unknown ones. MergeFrom and the copy
 * constructor copy all nine values directly. Equality, hashing, cloning and serialization each
 * list the same nine fields, so a new field has to be added to every one of these methods.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig {

  #region Messages
  /// <summary>
  /// Each instance is a mutable value with public fields, and nothing checks ranges, so negative
  /// values are accepted and round-trip through the wire format.
  /// </summary>
  public class WinStreakBotLevelInfo : pb::IMessage<WinStreakBotLevelInfo>, pb::IMessage, global::System.IEquatable<WinStreakBotLevelInfo>, pb::IDeepCloneable<WinStreakBotLevelInfo> {
    /// <summary>
    /// Wire field 1. Like the other eight fields, 0 is the default and is never written, so after a
    /// read a zero cannot be told apart from an absent field.
    /// </summary>
    public int winStreak;
    public int maxBotLevelIncrease;
    public int maxBotLevelDecrease;
    public int maxBotRankIncrease;
    public int maxBotRankDecrease;
    public int maxBotPlayerLevelIncrease;
    public int maxBotPlayerLevelDecrease;
    public int maxBotSpellLevelIncrease;
    public int maxBotSpellLevelDecrease;

    public WinStreakBotLevelInfo() {
    }

    /// <summary>
    /// Copies the nine int fields one by one. Clone and CloneMessage both go through here, and
    /// because every field is a value type, the copy shares no state with the source.
    /// </summary>
    public WinStreakBotLevelInfo(WinStreakBotLevelInfo other) : this() {
      winStreak = other.winStreak;
      maxBotLevelIncrease = other.maxBotLevelIncrease;
      maxBotLevelDecrease = other.maxBotLevelDecrease;
      maxBotRankIncrease = other.maxBotRankIncrease;
      maxBotRankDecrease = other.maxBotRankDecrease;
      maxBotPlayerLevelIncrease = other.maxBotPlayerLevelIncrease;
      maxBotPlayerLevelDecrease = other.maxBotPlayerLevelDecrease;
      maxBotSpellLevelIncrease = other.maxBotSpellLevelIncrease;
      maxBotSpellLevelDecrease = other.maxBotSpellLevelDecrease;
    }

    public WinStreakBotLevelInfo Clone() {
      return new WinStreakBotLevelInfo(this);
    }

    /// <summary>
    /// Returns the same kind of copy as Clone, typed as object.
    /// </summary>
    public object CloneMessage() {
      return new WinStreakBotLevelInfo(this);
    }

    public override bool Equals(object other) {
      return Equals(other as WinStreakBotLevelInfo);
    }

    /// <summary>
    /// Null gives false and the same reference gives true before any field is compared. Otherwise
    /// the check stops at the first field that differs.
    /// </summary>
    public bool Equals(WinStreakBotLevelInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (winStreak != other.winStreak) return false;
      if (maxBotLevelIncrease != other.maxBotLevelIncrease) return false;
      if (maxBotLevelDecrease != other.maxBotLevelDecrease) return false;
      if (maxBotRankIncrease != other.maxBotRankIncrease) return false;
      if (maxBotRankDecrease != other.maxBotRankDecrease) return false;
      if (maxBotPlayerLevelIncrease != other.maxBotPlayerLevelIncrease) return false;
      if (maxBotPlayerLevelDecrease != other.maxBotPlayerLevelDecrease) return false;
      if (maxBotSpellLevelIncrease != other.maxBotSpellLevelIncrease) return false;
      if (maxBotSpellLevelDecrease != other.maxBotSpellLevelDecrease) return false;
      return true;
    }

    /// <summary>
    /// Starts at 1 and XORs in each nonzero field, and an int hashes to its own value, so winStreak
    /// 2 alone gives 1 ^ 2 = 3. Equal values cancel out: winStreak 3 with maxBotLevelIncrease 3
    /// hashes to 1, the same as an all-default instance. That is allowed because Equals still tells
    /// the two apart.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (winStreak != 0) hash ^= winStreak.GetHashCode();
      if (maxBotLevelIncrease != 0) hash ^= maxBotLevelIncrease.GetHashCode();
      if (maxBotLevelDecrease != 0) hash ^= maxBotLevelDecrease.GetHashCode();
      if (maxBotRankIncrease != 0) hash ^= maxBotRankIncrease.GetHashCode();
      if (maxBotRankDecrease != 0) hash ^= maxBotRankDecrease.GetHashCode();
      if (maxBotPlayerLevelIncrease != 0) hash ^= maxBotPlayerLevelIncrease.GetHashCode();
      if (maxBotPlayerLevelDecrease != 0) hash ^= maxBotPlayerLevelDecrease.GetHashCode();
      if (maxBotSpellLevelIncrease != 0) hash ^= maxBotSpellLevelIncrease.GetHashCode();
      if (maxBotSpellLevelDecrease != 0) hash ^= maxBotSpellLevelDecrease.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Writes each nonzero field as a varint tag followed by its value, in field-number order. The
    /// field-1 tag is (1 &lt;&lt; 3) | 0 = 8, which takes one byte. Negative values are
    /// sign-extended and take ten bytes each.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (winStreak != 0) {
        output.WriteTag(1, pb::WireFormat.WireType.Varint);
        output.WriteInt32(winStreak);
      }
      if (maxBotLevelIncrease != 0) {
        output.WriteTag(2, pb::WireFormat.WireType.Varint);
        output.WriteInt32(maxBotLevelIncrease);
      }
      if (maxBotLevelDecrease != 0) {
        output.WriteTag(3, pb::WireFormat.WireType.Varint);
        output.WriteInt32(maxBotLevelDecrease);
      }
      if (maxBotRankIncrease != 0) {
        output.WriteTag(4, pb::WireFormat.WireType.Varint);
        output.WriteInt32(maxBotRankIncrease);
      }
      if (maxBotRankDecrease != 0) {
        output.WriteTag(5, pb::WireFormat.WireType.Varint);
        output.WriteInt32(maxBotRankDecrease);
      }
      if (maxBotPlayerLevelIncrease != 0) {
        output.WriteTag(6, pb::WireFormat.WireType.Varint);
        output.WriteInt32(maxBotPlayerLevelIncrease);
      }
      if (maxBotPlayerLevelDecrease != 0) {
        output.WriteTag(7, pb::WireFormat.WireType.Varint);
        output.WriteInt32(maxBotPlayerLevelDecrease);
      }
      if (maxBotSpellLevelIncrease != 0) {
        output.WriteTag(8, pb::WireFormat.WireType.Varint);
        output.WriteInt32(maxBotSpellLevelIncrease);
      }
      if (maxBotSpellLevelDecrease != 0) {
        output.WriteTag(9, pb::WireFormat.WireType.Varint);
        output.WriteInt32(maxBotSpellLevelDecrease);
      }
    }

    /// <summary>
    /// Must match WriteTo field for field so the computed length equals the bytes actually written.
    /// Example: winStreak 300 alone costs a 1-byte tag plus a 2-byte varint, 3 bytes in total. Tags
    /// for field numbers 1 to 15 all fit in one byte.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (winStreak != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(1) + pb::CodedOutputStream.ComputeInt32Size(winStreak);
      }
      if (maxBotLevelIncrease != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(2) + pb::CodedOutputStream.ComputeInt32Size(maxBotLevelIncrease);
      }
      if (maxBotLevelDecrease != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(3) + pb::CodedOutputStream.ComputeInt32Size(maxBotLevelDecrease);
      }
      if (maxBotRankIncrease != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(4) + pb::CodedOutputStream.ComputeInt32Size(maxBotRankIncrease);
      }
      if (maxBotRankDecrease != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(5) + pb::CodedOutputStream.ComputeInt32Size(maxBotRankDecrease);
      }
      if (maxBotPlayerLevelIncrease != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(6) + pb::CodedOutputStream.ComputeInt32Size(maxBotPlayerLevelIncrease);
      }
      if (maxBotPlayerLevelDecrease != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(7) + pb::CodedOutputStream.ComputeInt32Size(maxBotPlayerLevelDecrease);
      }
      if (maxBotSpellLevelIncrease != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(8) + pb::CodedOutputStream.ComputeInt32Size(maxBotSpellLevelIncrease);
      }
      if (maxBotSpellLevelDecrease != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(9) + pb::CodedOutputStream.ComputeInt32Size(maxBotSpellLevelDecrease);
      }
      return size;
    }

    /// <summary>
    /// Copies all nine fields without checking for zero, so a zero in other overwrites a nonzero
    /// value here. A null other leaves this instance unchanged.
    /// </summary>
    public void MergeFrom(WinStreakBotLevelInfo other) {
      if (other == null) {
        return;
      }
      winStreak = other.winStreak;
      maxBotLevelIncrease = other.maxBotLevelIncrease;
      maxBotLevelDecrease = other.maxBotLevelDecrease;
      maxBotRankIncrease = other.maxBotRankIncrease;
      maxBotRankDecrease = other.maxBotRankDecrease;
      maxBotPlayerLevelIncrease = other.maxBotPlayerLevelIncrease;
      maxBotPlayerLevelDecrease = other.maxBotPlayerLevelDecrease;
      maxBotSpellLevelIncrease = other.maxBotSpellLevelIncrease;
      maxBotSpellLevelDecrease = other.maxBotSpellLevelDecrease;
    }

    /// <summary>
    /// Fields absent from the input keep their current values, so reading into an instance that
    /// already holds data mixes old and new values. A field number that appears twice ends with its
    /// last value.
    /// </summary>
    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch (pb::WireFormat.GetTagFieldNumber(tag)) {
          // Unknown field numbers are skipped instead of causing a failure, so data with extra
          // fields still parses. Placing the default case first does not change how the switch
          // matches.
          default:
            input.SkipLastField();
            break;
          case 1: {
            // Each case reads a varint as int32, and the switch picks the case by field number
            // alone.
            winStreak = input.ReadInt32();
            break;
          }
          case 2: {
            maxBotLevelIncrease = input.ReadInt32();
            break;
          }
          case 3: {
            maxBotLevelDecrease = input.ReadInt32();
            break;
          }
          case 4: {
            maxBotRankIncrease = input.ReadInt32();
            break;
          }
          case 5: {
            maxBotRankDecrease = input.ReadInt32();
            break;
          }
          case 6: {
            maxBotPlayerLevelIncrease = input.ReadInt32();
            break;
          }
          case 7: {
            maxBotPlayerLevelDecrease = input.ReadInt32();
            break;
          }
          case 8: {
            maxBotSpellLevelIncrease = input.ReadInt32();
            break;
          }
          case 9: {
            maxBotSpellLevelDecrease = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
  #endregion
}
