/*
 * Wraps an alliance id together with two nested messages, core info and members info, sent as
 * fields 1, 2 and 3. The copy constructor passes each non-null nested message through
 * Cloner.Clone. MergeFrom and ReadFrom instead reuse the nested instances already present and
 * create them only when they are null. Equals, GetHashCode, WriteTo and CalculateSize treat a null
 * nested message as absent.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using System;
using protobuf;
namespace snake.game.model {
  //Holds alliance information. Core info is accessable for everyone, while members info is accessible only by the alliance members 
public class AllianceTO : IMessage<AllianceTO>, IEquatable<AllianceTO>, IDeepCloneable<AllianceTO> {

  //Unique alliance id 
  public string id;

  //Core alliance information. Available for everyone 
  public AllianceCoreTO coreInfo;

  //Alliance members related information. Available only for alliance mebers 
  public AllianceMembersTO membersInfo;

  public AllianceTO() {
      
  }

  /// <summary>
  /// The id string is assigned directly. Each nested message is passed through Cloner.Clone, and a
  /// null in the source stays null in the copy.
  /// </summary>
  public AllianceTO(AllianceTO other) : this() {
      id = other.id;
      if (other.coreInfo != null) {
        coreInfo = Cloner.Clone(other.coreInfo);
      } else {
        coreInfo = null;
      }
      if (other.membersInfo != null) {
        membersInfo = Cloner.Clone(other.membersInfo);
      } else {
        membersInfo = null;
      }
  }

  public AllianceTO Clone() {
      return new AllianceTO(this);
  }
    
  public object CloneMessage() {
    return new AllianceTO(this);
  }

  public override bool Equals(object other) {
      return Equals(other as AllianceTO);
  }

  public bool Equals(AllianceTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!Comparator.Equals(id, other.id)) return false;
      if (!Comparator.Equals(coreInfo, other.coreInfo)) return false;
      if (!Comparator.Equals(membersInfo, other.membersInfo)) return false;
      return true;
  }

  /// <summary>
  /// Each non-null nested message contributes its own GetHashCode. A null id or an empty id adds
  /// nothing, so both leave that part of the hash at 1.
  /// </summary>
  public override int GetHashCode() {
      int hash = 1;
      if (id != null && id.Length != 0) hash ^= id.GetHashCode();
      if (coreInfo != null) hash ^= coreInfo.GetHashCode();
      if (membersInfo != null) hash ^= membersInfo.GetHashCode();
      return hash;
  }

  public void WriteTo(CodedOutputStream output) {
      if (id != null) {
        output.WriteTag(1, WireFormat.WireType.LengthDelimited);
        output.WriteString(id);
      }
      if (coreInfo != null) {
        output.WriteTag(2, WireFormat.WireType.LengthDelimited);
        // The nested message is written length-delimited. WriteMessage writes its size first,
        // followed by its own fields.
        output.WriteMessage(coreInfo);
      }
      if (membersInfo != null) {
        output.WriteTag(3, WireFormat.WireType.LengthDelimited);
        output.WriteMessage(membersInfo);
      }
  }

  public int CalculateSize() {
      int size = 0;
      if (id != null) {
        size += 1 + CodedOutputStream.ComputeStringSize(id);
      }
      if (coreInfo != null) {
        // ComputeMessageSize counts the nested message's length prefix plus its own CalculateSize.
        // With the tag byte, that gives the total for fields 2 and 3.
        size += 1 + CodedOutputStream.ComputeMessageSize(coreInfo);
      }
      if (membersInfo != null) {
        size += 1 + CodedOutputStream.ComputeMessageSize(membersInfo);
      }
      return size;
  }

  /// <summary>
  /// A null source is ignored. The id is always overwritten, even with null. A non-null nested
  /// message in the source is merged into the existing instance, which is created first if missing.
  /// A null nested message in the source leaves the current one untouched.
  /// </summary>
  public void MergeFrom(AllianceTO other) {
      if (other == null) {
        return;
      }
      id = other.id;
      if (other.coreInfo != null) {
        if (coreInfo == null) {
          coreInfo = new AllianceCoreTO();
        }
        coreInfo.MergeFrom(other.coreInfo);
      }
      if (other.membersInfo != null) {
        if (membersInfo == null) {
          membersInfo = new AllianceMembersTO();
        }
        membersInfo.MergeFrom(other.membersInfo);
      }
  }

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
        // The existing coreInfo is reused when present, so a second field 2 in the same input is
        // read into the same instance rather than replacing it.
        case 2: {
          if (coreInfo == null) {
            coreInfo = new AllianceCoreTO();
          }
          input.ReadMessage(coreInfo);
          break;
        }
        case 3: {
          if (membersInfo == null) {
            membersInfo = new AllianceMembersTO();
          }
          input.ReadMessage(membersInfo);
          break;
        }
      }
    }
  }
}
} //// package snake.game.model
