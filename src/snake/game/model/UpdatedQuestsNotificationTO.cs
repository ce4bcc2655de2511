/*
 * Wraps one optional quests-progress message as protobuf field 1, with null meaning the field is
 * absent. Every method checks for null first, so an absent field is not written, not counted in
 * the size and not hashed. MergeFrom and ReadFrom both create the inner message when needed and
 * then merge into it. Repeated occurrences of field 1 therefore combine instead of replacing each
 * other.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.game.model {

  #region Messages
  public class UpdatedQuestsNotificationTO : pb::IMessage<UpdatedQuestsNotificationTO> {
    public PlayerQuestsProgressTO questsProgress = null;

    public UpdatedQuestsNotificationTO() {
    }

    public UpdatedQuestsNotificationTO(UpdatedQuestsNotificationTO other): this() {
      if (other.questsProgress != null) {
        // A null source stays null; otherwise the nested message goes through Cloner.Clone.
        questsProgress = global::protobuf.Cloner.Clone(other.questsProgress);
      } else {
        questsProgress = null;
      }
    }

    public UpdatedQuestsNotificationTO Clone() {
      return new UpdatedQuestsNotificationTO(this);
    }

    public object CloneMessage() {
      return new UpdatedQuestsNotificationTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as UpdatedQuestsNotificationTO);
    }

    public bool Equals(UpdatedQuestsNotificationTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!global::protobuf.Comparator.Equals(questsProgress, other.questsProgress)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // An absent message contributes nothing, so the hash stays 1.
      if (questsProgress != null) {
        hash ^= questsProgress.GetHashCode();
      }
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (questsProgress != null) {
        // The tag byte is (1 << 3) | 2 = 10, which is field 1 with the length-delimited wire type.
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(questsProgress);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (questsProgress != null) {
        // One tag byte plus ComputeMessageSize, which counts the length prefix and the body; a
        // 20-byte body gives 1 + 1 + 20 = 22.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(questsProgress);
      }
      return size;
    }

    public void MergeFrom(UpdatedQuestsNotificationTO other) {
      if (other == null) {
        return;
      }
      if (other.questsProgress != null) {
        // The inner message is created only when missing, so the merge has a target; an existing
        // inner message is merged into, not replaced.
        if (questsProgress == null) {
          questsProgress = new global::snake.game.model.PlayerQuestsProgressTO();
        }
        questsProgress.MergeFrom(other.questsProgress);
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
            if (questsProgress == null) {
              questsProgress = new global::snake.game.model.PlayerQuestsProgressTO();
            }
            // ReadMessage reads the length prefix and merges the body into the existing instance.
            input.ReadMessage(questsProgress);
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
