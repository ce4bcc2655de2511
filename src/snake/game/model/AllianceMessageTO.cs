/*
 * Wraps an alliance notification with an id and serializes it as protobuf field 1 (string) and
 * field 2 (a nested AllianceNotificationTO). The nested message is cloned on copy and merged
 * recursively by MergeFrom, and when read it is decoded into any instance already present.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
namespace snake.game.model {


  public class AllianceMessageTO : pb::IMessage<AllianceMessageTO>, pb::IMessage, global::System.IEquatable<AllianceMessageTO>, pb::IDeepCloneable<AllianceMessageTO> {
    public string id;

    /// <summary>
    /// Null means absent: WriteTo, CalculateSize and GetHashCode each skip it in that case.
    /// </summary>
    public global::snake.game.model.AllianceNotificationTO message;

    #region Constructors
    public AllianceMessageTO() { }

    public AllianceMessageTO(AllianceMessageTO other) : this() {
      id = other.id;
      if (other.message != null) {
        message = protobuf.Cloner.Clone<global::snake.game.model.AllianceNotificationTO>(other.message);
      }
    }

    #endregion

    #region Equality

    public AllianceMessageTO Clone() {
      return new AllianceMessageTO(this);
    }

    public object CloneMessage() {
      return new AllianceMessageTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as AllianceMessageTO);
    }

    public bool Equals(AllianceMessageTO other) {
      if (ReferenceEquals(other, null)) {
         return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(id, other.id)) {
         return false;
      }
      if(!protobuf.Comparator.Equals(message, other.message)) {
        return false;
      }
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (id != null && id.Length != 0) hash ^= id.GetHashCode();
      if (message != null) hash ^= message.GetHashCode();
      return hash;
    }
    #endregion

    #region Serialization

    public void WriteTo(pb::CodedOutputStream output) {
      if (id != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(id);
      }
      if (message != null) {
        output.WriteTag(2, pb::WireFormat.WireType.LengthDelimited);
        // WriteMessage emits the nested message's length before its bytes, which is why
        // CalculateSize uses ComputeMessageSize rather than the nested size alone.
        output.WriteMessage(message);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (id != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(id);
      }
      if (message != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(message);
      }
      return size;
    }

    /// <summary>
    /// The id is replaced outright, while a non-null nested message is merged into the existing
    /// one, which is created first if needed; a null message in other leaves the current one
    /// untouched.
    /// </summary>
    public void MergeFrom(AllianceMessageTO other) {
      if (other == null) {
        return;
      }
      id = other.id;
      if (other.message != null) {
        if (message == null) {
          message = new global::snake.game.model.AllianceNotificationTO();
        }
        message.MergeFrom(other.message);
      }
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
            // Reusing an existing instance means ReadMessage merges into it, so two field-2
            // entries in one stream combine rather than the later one replacing the earlier.
            if (message == null) {
              message = new global::snake.game.model.AllianceNotificationTO();
            }
            input.ReadMessage(message);
            break;
          }
        }
      }
    }
    #endregion
  }

}

#endregion Designer generated code
