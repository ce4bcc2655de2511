/*
 * Stores one alliance member's id, trophy count and role as a protobuf message. WriteTo and
 * CalculateSize cover the three fields under the same conditions, ReadFrom fills them back by
 * field number, and MergeFrom overwrites all three from another instance.
 */
using Google.Protobuf;
using System;
using pb = Google.Protobuf;

namespace snake.game.model
{
  public class AlliancePlayerInfo : IMessage<AlliancePlayerInfo>, IEquatable<AlliancePlayerInfo>, IDeepCloneable<AlliancePlayerInfo> {
    public string memberId;
    public int trophyCount;
    public AllianceRole allianceRole;

    public AlliancePlayerInfo() {
    }

    /// <summary>
    /// A string, an int and an enum, so plain assignment gives an independent copy; a null other
    /// throws.
    /// </summary>
    public AlliancePlayerInfo(AlliancePlayerInfo other) : this() {
      memberId = other.memberId;
      trophyCount = other.trophyCount;
      allianceRole = other.allianceRole;
    }

    public AlliancePlayerInfo Clone() {
      return new AlliancePlayerInfo(this);
    }

    public object CloneMessage() {
      return new AlliancePlayerInfo(this);
    }

    public override bool Equals(object other) {
      return Equals(other as AlliancePlayerInfo);
    }

    public bool Equals(AlliancePlayerInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(memberId, other.memberId)) {
        return false;
      }
      if (trophyCount != other.trophyCount) {
        return false;
      }
      if (allianceRole != other.allianceRole) {
        return false;
      }
      return true;
    }

    /// <summary>
    /// A null or empty id, zero trophies and Member are all skipped, so a default instance hashes
    /// to 1.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (memberId != null && memberId.Length != 0) {
        hash ^= memberId.GetHashCode();
      }
      if (trophyCount != 0) {
        hash ^= trophyCount.GetHashCode();
      }
      if (allianceRole != AllianceRole.Member) {
        hash ^= allianceRole.GetHashCode();
      }
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (memberId != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(memberId);
      }
      // Written as an int32 varint; a negative count is sign-extended to 64 bits and so takes ten
      // bytes.
      if (trophyCount != 0) {
        output.WriteTag(2, pb::WireFormat.WireType.Varint);
        output.WriteInt32(trophyCount);
      }
      // Member counts as the default value, so it is never written, and a reader with no field 3
      // sees Member.
      if (allianceRole != AllianceRole.Member) {
        output.WriteTag(3, pb::WireFormat.WireType.Varint);
        output.WriteEnum((int) allianceRole);
      }
    }

    /// <summary>
    /// Every tag here fits in one byte, since field numbers 1 to 3 are all below 16.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (memberId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(memberId);
      }
      if (trophyCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(trophyCount);
      }
      if (allianceRole != AllianceRole.Member) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) allianceRole);
      }
      return size;
    }

    /// <summary>
    /// Copies all three fields outright, defaults included, so a null id or zero count in other
    /// still replaces this instance's value.
    /// </summary>
    public void MergeFrom(AlliancePlayerInfo other) {
      if (other == null) {
        return;
      }
      memberId = other.memberId;
      trophyCount = other.trophyCount;
      allianceRole = other.allianceRole;
    }

    /// <summary>
    /// If a field appears more than once, the last value read wins; unknown field numbers are
    /// skipped.
    /// </summary>
    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
          switch (pb::WireFormat.GetTagFieldNumber(tag)) {
            default:
              input.SkipLastField();
              break;
            case 1: {
              memberId = input.ReadString();
              break;
            }
            case 2: {
              trophyCount = input.ReadInt32();
              break;
            }
            case 3: {
              allianceRole = (AllianceRole) input.ReadEnum();
              break;
            }
          }
        }
    }
  }
}
