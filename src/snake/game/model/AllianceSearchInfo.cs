/*
 * Carries one alliance search result as a flat message of eleven fields: six strings, a badge
 * string, an alliance type enum and three integer counts. The copy constructor, Clone and
 * CloneMessage build field-by-field copies, and Equals compares every field in declaration order.
 * WriteTo and CalculateSize must test the same conditions, because the size they predict has to
 * match the bytes written: strings are emitted when non-null, the enum when not its default, and
 * integers when non-zero. ReadFrom fills the fields back from field numbers 1 to 11, and MergeFrom
 * overwrites all of them from another instance.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using System;
using protobuf;
namespace snake.game.model {
  //Holds information about an alliance search result. It contains publicly accessible information
public class AllianceSearchInfo : IMessage<AllianceSearchInfo>, IEquatable<AllianceSearchInfo>, IDeepCloneable<AllianceSearchInfo> {

  //The id of the alliance 
  public string id;

  //The name of the alliance 
  public string name;

  //The sequential DB id of the alliance 
  public string seqId;

  //The description of the alliance 
  public string description;

  //The id of the alliance leader 
  public string leader;

  //The location of the alliance 
  public string location;

  //The alliance type - anyone can join, only on request, etc. 
  public AllianceType allianceType;

  //The id of the alliance badge 
  public string badgeId;

  //Minimum amount of trophies needed to be able to join this alliance 
  public int requiredTrophies;

  //Total accumulated trophies of all the alliance members 
  public int totalTrophies;

  //The number of alliance members 
  public int numberOfMembers;

  public AllianceSearchInfo() {
      
  }

  /// <summary>
  /// Assigns every field directly. The fields are strings, an enum and ints, so the copy holds no
  /// mutable object shared with the source. Passing null throws NullReferenceException on the first
  /// access.
  /// </summary>
  public AllianceSearchInfo(AllianceSearchInfo other) : this() {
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
      numberOfMembers = other.numberOfMembers;
  }

  /// <summary>
  /// Clone and CloneMessage both go through the copy constructor. CloneMessage only differs in
  /// returning the result typed as object.
  /// </summary>
  public AllianceSearchInfo Clone() {
      return new AllianceSearchInfo(this);
  }
    
  public object CloneMessage() {
    return new AllianceSearchInfo(this);
  }

  public override bool Equals(object other) {
      return Equals(other as AllianceSearchInfo);
  }

  /// <summary>
  /// Returns false for null and true for the same reference. Otherwise it checks fields in
  /// declaration order and returns false at the first mismatch, so every field must match for a
  /// true result.
  /// </summary>
  public bool Equals(AllianceSearchInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!Comparator.Equals(id, other.id)) return false;
      if (!Comparator.Equals(name, other.name)) return false;
      if (!Comparator.Equals(seqId, other.seqId)) return false;
      if (!Comparator.Equals(description, other.description)) return false;
      if (!Comparator.Equals(leader, other.leader)) return false;
      if (!Comparator.Equals(location, other.location)) return false;
      if (allianceType != other.allianceType) return false;
      if (!Comparator.Equals(badgeId, other.badgeId)) return false;
      if (requiredTrophies != other.requiredTrophies) return false;
      if (totalTrophies != other.totalTrophies) return false;
      if (numberOfMembers != other.numberOfMembers) return false;
      return true;
  }

  /// <summary>
  /// Starts from 1 and XORs in the hash of each non-null, non-empty string and each non-default
  /// value. An instance with every field unset therefore hashes to 1. Because XOR cancels, two
  /// fields holding identical text, such as name and description both "abc", remove each other's
  /// contribution.
  /// </summary>
  public override int GetHashCode() {
      int hash = 1;
      if (id != null && id.Length != 0) hash ^= id.GetHashCode();
      if (name != null && name.Length != 0) hash ^= name.GetHashCode();
      if (seqId != null && seqId.Length != 0) hash ^= seqId.GetHashCode();
      if (description != null && description.Length != 0) hash ^= description.GetHashCode();
      if (leader != null && leader.Length != 0) hash ^= leader.GetHashCode();
      if (location != null && location.Length != 0) hash ^= location.GetHashCode();
      if (allianceType != default(AllianceType)) hash ^= allianceType.GetHashCode();
      if (badgeId != null && badgeId.Length != 0) hash ^= badgeId.GetHashCode();
      if (requiredTrophies != 0) hash ^= requiredTrophies.GetHashCode();
      if (totalTrophies != 0) hash ^= totalTrophies.GetHashCode();
      if (numberOfMembers != 0) hash ^= numberOfMembers.GetHashCode();
      return hash;
  }

  /// <summary>
  /// Writes fields in ascending number order, 1 to 11, each as a tag followed by its value. The
  /// field numbers must match the cases in ReadFrom. String fields are skipped only when null, so
  /// an empty string is still written as a tag and a zero length.
  /// </summary>
  public void WriteTo(CodedOutputStream output) {
      if (id != null) {
        output.WriteTag(1, WireFormat.WireType.LengthDelimited);
        output.WriteString(id);
      }
      if (name != null) {
        output.WriteTag(2, WireFormat.WireType.LengthDelimited);
        output.WriteString(name);
      }
      if (seqId != null) {
        output.WriteTag(3, WireFormat.WireType.LengthDelimited);
        output.WriteString(seqId);
      }
      if (description != null) {
        output.WriteTag(4, WireFormat.WireType.LengthDelimited);
        output.WriteString(description);
      }
      if (leader != null) {
        output.WriteTag(5, WireFormat.WireType.LengthDelimited);
        output.WriteString(leader);
      }
      if (location != null) {
        output.WriteTag(6, WireFormat.WireType.LengthDelimited);
        output.WriteString(location);
      }
      if (allianceType != default(AllianceType)) {
        // The enum is written as its int value with the Varint wire type, and only when it differs
        // from default(AllianceType).
        output.WriteTag(7, WireFormat.WireType.Varint);
        output.WriteEnum((int) allianceType);
      }
      if (badgeId != null) {
        output.WriteTag(8, WireFormat.WireType.LengthDelimited);
        output.WriteString(badgeId);
      }
      if (requiredTrophies != 0) {
        output.WriteTag(9, WireFormat.WireType.Varint);
        output.WriteInt32(requiredTrophies);
      }
      if (totalTrophies != 0) {
        output.WriteTag(10, WireFormat.WireType.Varint);
        output.WriteInt32(totalTrophies);
      }
      if (numberOfMembers != 0) {
        output.WriteTag(11, WireFormat.WireType.Varint);
        output.WriteInt32(numberOfMembers);
      }
  }

  /// <summary>
  /// Each present field adds one tag byte plus its encoded size. One byte is enough because field
  /// numbers up to 15 fit in a single-byte tag. For example, id "abc" adds 1 + (1 length byte + 3
  /// chars) = 5. The conditions must stay identical to WriteTo.
  /// </summary>
  public int CalculateSize() {
      int size = 0;
      if (id != null) {
        size += 1 + CodedOutputStream.ComputeStringSize(id);
      }
      if (name != null) {
        size += 1 + CodedOutputStream.ComputeStringSize(name);
      }
      if (seqId != null) {
        size += 1 + CodedOutputStream.ComputeStringSize(seqId);
      }
      if (description != null) {
        size += 1 + CodedOutputStream.ComputeStringSize(description);
      }
      if (leader != null) {
        size += 1 + CodedOutputStream.ComputeStringSize(leader);
      }
      if (location != null) {
        size += 1 + CodedOutputStream.ComputeStringSize(location);
      }
      if (allianceType != default(AllianceType)) {
        size += 1 + CodedOutputStream.ComputeEnumSize((int) allianceType);
      }
      if (badgeId != null) {
        size += 1 + CodedOutputStream.ComputeStringSize(badgeId);
      }
      if (requiredTrophies != 0) {
        // Int32 values use varint size: requiredTrophies = 300 needs 2 bytes, so this adds 3. A
        // negative int32 is sign-extended and takes 10 bytes.
        size += 1 + CodedOutputStream.ComputeInt32Size(requiredTrophies);
      }
      if (totalTrophies != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(totalTrophies);
      }
      if (numberOfMembers != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(numberOfMembers);
      }
      return size;
  }

  /// <summary>
  /// A null source is ignored. Otherwise every field is copied unconditionally, so a null string or
  /// a zero count in the source replaces the current value here.
  /// </summary>
  public void MergeFrom(AllianceSearchInfo other) {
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
      numberOfMembers = other.numberOfMembers;
  }

  /// <summary>
  /// Reads tags until ReadTag returns 0 at the end of input and dispatches on the field number. A
  /// field that appears more than once keeps its last value. Numbers with no case, including any
  /// beyond 11, are skipped with SkipLastField, so unknown fields do not stop parsing.
  /// </summary>
  public void ReadFrom(CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(WireFormat.GetTagFieldNumber(tag)) {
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
          // The raw int is cast to AllianceType. A number with no named member is kept as that
          // numeric enum value.
          allianceType = (AllianceType) input.ReadEnum();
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
        case 11: {
          numberOfMembers = input.ReadInt32();
          break;
        }
      }
    }
  }
}
} //// package snake.game.model
