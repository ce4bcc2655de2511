/*
 * Groups scheduled actions under a starting tick number as a protobuf-style message.
 * startingTickNum is field 1 and is written only when non-zero. The actions list is field 2,
 * written and read through actionsMeta, whose polymorphic codec is built on the shared
 * ScheduledActionTOFieldReader instance. That reader reports ScheduledActionTO as its abstraction
 * type and, for every field number it is given, skips the field and marks the result ignored.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.model.action {

  public class ScheduledActionsTO : pb::IMessage<ScheduledActionsTO> {
    public int startingTickNum;
    public scg::List<ScheduledActionTO> actions = new scg::List<ScheduledActionTO>();

    /// <summary>
    /// The codec is given the single static ScheduledActionTOFieldReader instead of a new reader
    /// for each field.
    /// </summary>
    public static protobuf.FieldMeta<ScheduledActionTO> actionsMeta = new protobuf.FieldMeta<ScheduledActionTO>(false, 2, pb::WireFormat.WireType.LengthDelimited, new protobuf.PolyMessageClassCodec<ScheduledActionTO>(ScheduledActionTOFieldReader.instance));
    public ScheduledActionsTO() {}

    public ScheduledActionsTO(ScheduledActionsTO other) : this() {
      startingTickNum = other.startingTickNum;
      actions = protobuf.Cloner.Clone<ScheduledActionTO>(other.actions);
    }
    public ScheduledActionsTO Clone() {
      return new ScheduledActionsTO(this);
    }
    public object CloneMessage()
    {
      return new ScheduledActionsTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ScheduledActionsTO);
    }
    public bool Equals(ScheduledActionsTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (startingTickNum != other.startingTickNum) return false;
      if (!protobuf.Comparator.Equals(actions, other.actions)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (startingTickNum != 0) hash ^= startingTickNum.GetHashCode();
      // Combines the element hashes, so equal lists hash alike.
      hash ^= protobuf.Comparator.GetHashCode(actions);
      return hash;
    }
    public void WriteTo(pb::CodedOutputStream output) {
      if (startingTickNum != 0) {
        output.WriteTag(1, pb::WireFormat.WireType.Varint);
        output.WriteInt32(startingTickNum);
      }
      protobuf.FieldCodec.WriteTo<ScheduledActionTO>(output, actionsMeta, actions);
    }
    public int CalculateSize() {
      int size = 0;
      if (startingTickNum != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(startingTickNum);
      }
      size += protobuf.FieldCodec.CalculateSize<ScheduledActionTO>(actionsMeta, actions);
      return size;
    }
    public void MergeFrom(ScheduledActionsTO other) {
      if (other == null) {
        return;
      }
      startingTickNum = other.startingTickNum;
      // startingTickNum is overwritten even with zero, and other's action objects are appended to
      // this list by reference rather than replacing it.
      actions.AddRange(other.actions);
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            startingTickNum = input.ReadInt32();
            break;
          }
          case 2: {
            // Appends each decoded action to the current list without clearing it, so reading into
            // a used instance keeps earlier actions.
            protobuf.FieldCodec.ReadInto<ScheduledActionTO>(input, actionsMeta, actions.Add);
            break;
          }
        }
      }
    }
  }

  #region Unknown elements

  public class ScheduledActionTOFieldReader : protobuf.IPolyMessageFieldReader {
    public static ScheduledActionTOFieldReader instance = new ScheduledActionTOFieldReader();

    public ScheduledActionTOFieldReader() {
    }

    public protobuf.IPolyFieldValue ReadField(int fieldNumber, pb::CodedInputStream input) {
      // The result carries the field number even when that field ends up ignored.
      protobuf.IPolyFieldValue result = new protobuf.IPolyFieldValue(fieldNumber);
      // Only the default branch exists, so any field number is skipped in the input and its result
      // is flagged ignore.
      switch (fieldNumber) {
        default:
          input.SkipLastField();
          result.ignore = true;
          break;
      }
      return result;
    }

    /// <summary>
    /// Names ScheduledActionTO as the type this reader works for.
    /// </summary>
    public global::System.Type GetAbstractionType() {
      return typeof(ScheduledActionTO);
    }


  }

  #endregion

}
namespace snake.model.action {

  #region Messages

  #endregion
}

#endregion Designer generated code
