/*
 * Pairs an alliance id with a list of member records and serializes them as protobuf field 1
 * (string) and repeated field 2 (messages). The static membersMeta describes field 2 and is passed
 * to the FieldCodec helpers by WriteTo, CalculateSize and ReadFrom, so all three agree on its
 * number and wire type.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
namespace snake.game.model {


  public class AllianceMembersTO : pb::IMessage<AllianceMembersTO>, pb::IMessage, global::System.IEquatable<AllianceMembersTO>, pb::IDeepCloneable<AllianceMembersTO> {
    public string id;

    /// <summary>
    /// Initialized non-null so that ReadFrom and MergeFrom can append without a null check; the
    /// copy constructor replaces the whole list.
    /// </summary>
    public scg::List<global::snake.game.model.AlliancePlayerInfo> members = new scg::List<global::snake.game.model.AlliancePlayerInfo>();

    #region Constructors
    public AllianceMembersTO() { }

    public AllianceMembersTO(AllianceMembersTO other) : this() {
      id = other.id;
      members = protobuf.Cloner.Clone<global::snake.game.model.AlliancePlayerInfo>(other.members);
    }

    #endregion

    #region Equality

    public AllianceMembersTO Clone() {
      return new AllianceMembersTO(this);
    }

    public object CloneMessage() {
      return new AllianceMembersTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as AllianceMembersTO);
    }

    public bool Equals(AllianceMembersTO other) {
      if (ReferenceEquals(other, null)) {
         return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(id, other.id)) {
         return false;
      }
      if(!protobuf.Comparator.Equals(members, other.members)) {
        return false;
      }
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (id != null && id.Length != 0) hash ^= id.GetHashCode();
      // The list's hash is mixed in on every call, even when the list is empty.
      hash ^= protobuf.Comparator.GetHashCode(members);
      return hash;
    }
    #endregion

    #region Serialization

    public void WriteTo(pb::CodedOutputStream output) {
      if (id != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(id);
      }
      protobuf.FieldCodec.WriteTo<global::snake.game.model.AlliancePlayerInfo>(output, membersMeta, members);
    }

    public int CalculateSize() {
      int size = 0;
      if (id != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(id);
      }
      size += protobuf.FieldCodec.CalculateSize<global::snake.game.model.AlliancePlayerInfo>(membersMeta, members);
      return size;
    }

    /// <summary>
    /// The id is overwritten, including with null, while members are appended rather than replaced.
    /// AddRange adds the same AlliancePlayerInfo instances, so both lists then share those objects.
    /// </summary>
    public void MergeFrom(AllianceMembersTO other) {
      if (other == null) {
        return;
      }
      id = other.id;
      members.AddRange(other.members);
    }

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
            // Each occurrence of field 2 on the wire appends to the list, which is never cleared
            // here, so repeated reads into one instance keep growing it.
            protobuf.FieldCodec.ReadInto(input, membersMeta, v => members.Add(v));
            break;
          }
        }
      }
    }
    #endregion

    #region IFieldCodec
    /// <summary>
    /// Public and not readonly, so reassigning it changes how every instance encodes field 2; the
    /// factory supplies a fresh AlliancePlayerInfo for each decoded element.
    /// </summary>
    public static protobuf.FieldMeta<global::snake.game.model.AlliancePlayerInfo> membersMeta =
      new protobuf.FieldMeta<global::snake.game.model.AlliancePlayerInfo>(
          false, 2, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<AlliancePlayerInfo>(() => new AlliancePlayerInfo())
      );
    #endregion
  }

}

#endregion Designer generated code
