/*
 * Holds the core description of an alliance (several text fields, a type, a badge and two trophy
 * counts) and converts it to and from the protobuf wire format as field numbers 1 to 10. WriteTo
 * and CalculateSize test the same condition for each field, so the computed size matches the bytes
 * written, and ReadFrom reverses WriteTo by dispatching on each tag's field number. Strings are
 * encoded whenever they are non-null, even when empty, while the enum and the integers are left
 * out when they are zero.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
namespace snake.game.model {


  public class AllianceCoreTO : pb::IMessage<AllianceCoreTO>, pb::IMessage, global::System.IEquatable<AllianceCoreTO>, pb::IDeepCloneable<AllianceCoreTO> {
    public string id;

    public string name;

    public string seqId;

    public string description;

    public string leader;

    public string location;

    /// <summary>
    /// Written as a varint under field 7 only when non-zero, so the zero member and an unset value
    /// look the same on the wire.
    /// </summary>
    public AllianceType allianceType;

    public string badgeId;

    /// <summary>
    /// Written under field 9 with WriteInt32, where a negative value takes ten bytes as a varint.
    /// </summary>
    public int requiredTrophies;

    public int totalTrophies;

    #region Constructors
    public AllianceCoreTO() { }

    /// <summary>
    /// Copies each field directly; every field is an immutable string, an enum or an int, so the
    /// copy shares no mutable state with the source.
    /// </summary>
    public AllianceCoreTO(AllianceCoreTO other) : this() {
      id = other.id;
      name = other.name;
      seqId = other.seqId;
      description = other.description;
      leader = other.leader;
      location = other.location;
      allianceType = other.allianceType;
      badgeId = other.badgeId;
      requiredTrophies = other.requiredTrophies;
      totalTrophies = other.totalTrophies;
    }

    #endregion

    #region Equality

    public AllianceCoreTO Clone() {
      return new AllianceCoreTO(this);
    }

    public object CloneMessage() {
      return new AllianceCoreTO(this);
    }

    /// <summary>
    /// The as cast yields null for an object of any other type, and the typed overload turns that
    /// null into false.
    /// </summary>
    public override bool Equals(object other) {
      return Equals(other as AllianceCoreTO);
    }

    public bool Equals(AllianceCoreTO other) {
      if (ReferenceEquals(other, null)) {
         return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(id, other.id)) {
         return false;
      }
      if (!protobuf.Comparator.Equals(name, other.name)) {
         return false;
      }
      if (!protobuf.Comparator.Equals(seqId, other.seqId)) {
         return false;
      }
      if (!protobuf.Comparator.Equals(description, other.description)) {
         return false;
      }
      if (!protobuf.Comparator.Equals(leader, other.leader)) {
         return false;
      }
      if (!protobuf.Comparator.Equals(location, other.location)) {
         return false;
      }
      if (allianceType != other.allianceType) {
         return false;
      }
      if (!protobuf.Comparator.Equals(badgeId, other.badgeId)) {
         return false;
      }
      if (requiredTrophies != other.requiredTrophies) {
         return false;
      }
      if (totalTrophies != other.totalTrophies) {
         return false;
      }
      return true;
    }

    /// <summary>
    /// Combines non-default fields by XOR, starting from 1 and skipping null and empty strings
    /// alike, so those two cases hash the same. For example, if only requiredTrophies = 5 is set,
    /// hash = 1 ^ 5 = 4, because an int hashes to itself.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (id != null && id.Length != 0) hash ^= id.GetHashCode();
      if (name != null && name.Length != 0) hash ^= name.GetHashCode();
      if (seqId != null && seqId.Length != 0) hash ^= seqId.GetHashCode();
      if (description != null && description.Length != 0) hash ^= description.GetHashCode();
      if (leader != null && leader.Length != 0) hash ^= leader.GetHashCode();
      if (location != null && location.Length != 0) hash ^= location.GetHashCode();
      if (allianceType != 0) hash ^= allianceType.GetHashCode();
      if (badgeId != null && badgeId.Length != 0) hash ^= badgeId.GetHashCode();
      if (requiredTrophies != 0) hash ^= requiredTrophies.GetHashCode();
      if (totalTrophies != 0) hash ^= totalTrophies.GetHashCode();
      return hash;
    }
    #endregion

    #region Serialization

    /// <summary>
    /// Fields go out in ascending field-number order; each string is written when it is non-null,
    /// even if empty, whereas numeric fields are skipped at zero.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (id != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(id);
      }
      if (name != null) {
        output.WriteTag(2, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(name);
      }
      if (seqId != null) {
        output.WriteTag(3, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(seqId);
      }
      if (description != null) {
        output.WriteTag(4, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(description);
      }
      if (leader != null) {
        output.WriteTag(5, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(leader);
      }
      if (location != null) {
        output.WriteTag(6, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(location);
      }
      if (allianceType != 0) {
        output.WriteTag(7, pb::WireFormat.WireType.Varint);
        output.WriteEnum((int) allianceType);
      }
      if (badgeId != null) {
        output.WriteTag(8, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(badgeId);
      }
      if (requiredTrophies != 0) {
        output.WriteTag(9, pb::WireFormat.WireType.Varint);
        output.WriteInt32(requiredTrophies);
      }
      if (totalTrophies != 0) {
        output.WriteTag(10, pb::WireFormat.WireType.Varint);
        output.WriteInt32(totalTrophies);
      }
    }

    /// <summary>
    /// Each 1 counts the tag byte: field numbers below 16 fit in a one-byte tag, e.g. field 10 as a
    /// varint gives (10 &lt;&lt; 3) | 0 = 80. The conditions mirror WriteTo, and changing one
    /// without the other would make the reported size disagree with the bytes written.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (id != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(id);
      }
      if (name != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(name);
      }
      if (seqId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(seqId);
      }
      if (description != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(description);
      }
      if (leader != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(leader);
      }
      if (location != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(location);
      }
      if (allianceType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) allianceType);
      }
      if (badgeId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(badgeId);
      }
      if (requiredTrophies != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(requiredTrophies);
      }
      if (totalTrophies != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(totalTrophies);
      }
      return size;
    }

    /// <summary>
    /// Copies every field unconditionally rather than keeping values that other leaves unset, so a
    /// null or zero in other clears the value here. A null other leaves this instance unchanged.
    /// </summary>
    public void MergeFrom(AllianceCoreTO other) {
      if (other == null) {
        return;
      }
      id = other.id;
      name = other.name;
      seqId = other.seqId;
      description = other.description;
      leader = other.leader;
      location = other.location;
      allianceType = other.allianceType;
      badgeId = other.badgeId;
      requiredTrophies = other.requiredTrophies;
      totalTrophies = other.totalTrophies;
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of input. Fields not present keep their
    /// current values, a repeated field number overwrites the earlier value, and unknown field
    /// numbers are skipped rather than causing a failure.
    /// </summary>
    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            id = input.ReadString();
            break;
          }
          case 2: {
            name = input.ReadString();
            break;
          }
          case 3: {
            seqId = input.ReadString();
            break;
          }
          case 4: {
            description = input.ReadString();
            break;
          }
          case 5: {
            leader = input.ReadString();
            break;
          }
          case 6: {
            location = input.ReadString();
            break;
          }
          case 7: {
            // The cast does no range check, so an integer that AllianceType does not name is
            // stored as-is.
            allianceType = (global::snake.game.model.AllianceType) input.ReadEnum();
            break;
          }
          case 8: {
            badgeId = input.ReadString();
            break;
          }
          case 9: {
            requiredTrophies = input.ReadInt32();
            break;
          }
          case 10: {
            totalTrophies = input.ReadInt32();
            break;
          }
        }
      }
    }

    #endregion
  }

}

#endregion Designer generated code
