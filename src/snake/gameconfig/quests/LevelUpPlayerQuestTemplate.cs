/*
 * Holds a quest template with only the inherited quest fields, and converts it to and from the
 * protobuf wire format. ReadFrom decodes fields 1 through 4 and 6 through 8. WriteSubMessageTo
 * writes nothing and CalculateSubMessageSize reports 0. Equals, GetHashCode, MergeFrom and the
 * copy constructor cover the same seven fields, and Clone and CloneMessage both delegate to the
 * copy constructor.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using pb = global::Google.Protobuf;
namespace snake.gameconfig.quests {
  public class LevelUpPlayerQuestTemplate : global::snake.gameconfig.quests.QuestTemplate, Google.Protobuf.IMessage<LevelUpPlayerQuestTemplate>, Google.Protobuf.IMessage, System.IEquatable<LevelUpPlayerQuestTemplate>, Google.Protobuf.IDeepCloneable<LevelUpPlayerQuestTemplate> {
    public LevelUpPlayerQuestTemplate() {
    }

    /// <summary>
    /// Scalars and strings are copied by assignment. The rewards and required-quests lists come
    /// from Cloner helpers rather than being shared with the source.
    /// </summary>
    public LevelUpPlayerQuestTemplate(LevelUpPlayerQuestTemplate other) : this() {
      id = other.id;
      questType = other.questType;
      amountRequired = other.amountRequired;
      rewards = protobuf.Cloner.Clone(other.rewards);
      isOneTimeQuest = other.isOneTimeQuest;
      requiredCompletedQuestsToDisplay = protobuf.Cloner.CloneImmutables(other.requiredCompletedQuestsToDisplay);
      textId = other.textId;
    }

    public LevelUpPlayerQuestTemplate Clone() {
      return new LevelUpPlayerQuestTemplate(this);
    }

    public override object CloneMessage() {
      return new LevelUpPlayerQuestTemplate(this);
    }

    public override bool Equals(object other) {
      // The cast yields null for any argument that is not this exact class or a subclass of it, so
      // Equals returns false.
      return Equals(other as LevelUpPlayerQuestTemplate);
    }

    public bool Equals(LevelUpPlayerQuestTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Checks fields in declaration order and returns false at the first one that differs.
      if (!protobuf.Comparator.Equals(id, other.id)) return false;
      if (questType != other.questType) return false;
      if (amountRequired != other.amountRequired) return false;
      if (!protobuf.Comparator.Equals(rewards, other.rewards)) return false;
      if (isOneTimeQuest != other.isOneTimeQuest) return false;
      if (!protobuf.Comparator.Equals(requiredCompletedQuestsToDisplay, other.requiredCompletedQuestsToDisplay)) return false;
      if (!protobuf.Comparator.Equals(textId, other.textId)) return false;
      return true;
    }

    public override int GetHashCode() {
      // XORs the hashes of non-default scalars into a seed of 1. For example, amountRequired 2
      // alone gives 1 ^ 2 = 3. The list hashes are always included, even when the lists are empty.
      int hash = 1;
      if (id != null && id.Length != 0) hash ^= id.GetHashCode();
      if (questType != 0) hash ^= questType.GetHashCode();
      if (amountRequired != 0) hash ^= amountRequired.GetHashCode();
      hash ^= protobuf.Comparator.GetHashCode(rewards);
      if (isOneTimeQuest != false) hash ^= isOneTimeQuest.GetHashCode();
      hash ^= protobuf.Comparator.GetHashCode(requiredCompletedQuestsToDisplay);
      if (textId != null && textId.Length != 0) hash ^= textId.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Produces no output, in line with the 0 returned by CalculateSubMessageSize. Keep both
    /// methods in step when adding fields.
    /// </summary>
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
    }

    /// <summary>
    /// Returns 0 to match the empty WriteSubMessageTo.
    /// </summary>
    public override int CalculateSubMessageSize() {
      int size = 0;
      return size;
    }

    public void MergeFrom(LevelUpPlayerQuestTemplate other) {
      // A null source is ignored.
      if (other == null) {
        return;
      }
      // Scalars are overwritten even with default values from other. Lists are appended, so
      // merging the same source twice doubles its entries.
      id = other.id;
      questType = other.questType;
      amountRequired = other.amountRequired;
      rewards.AddRange(other.rewards);
      isOneTimeQuest = other.isOneTimeQuest;
      requiredCompletedQuestsToDisplay.AddRange(other.requiredCompletedQuestsToDisplay);
      textId = other.textId;
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // Stops when ReadTag returns 0 at end of input. The field number alone selects the case.
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            // Skips any field number without a case, including 5, rather than failing the read.
            input.SkipLastField();
            break;
          case 1: {
            id = input.ReadString();
            break;
          }
          case 2: {
            questType = (global::snake.gameconfig.quests.QuestType) input.ReadEnum();
            break;
          }
          case 3: {
            amountRequired = input.ReadInt32();
            break;
          }
          case 4: {
            // Rewards accumulate across reads, while scalar fields keep the last value decoded.
            protobuf.FieldCodec.ReadInto<global::snake.game.model.Currency>(input, QuestTemplate.rewardsMeta, v => rewards.Add(v));
            break;
          }
          case 6: {
            isOneTimeQuest = input.ReadBool();
            break;
          }
          case 7: {
            protobuf.FieldCodec.ReadInto<string>(input, QuestTemplate.requiredCompletedQuestsToDisplayMeta, v => requiredCompletedQuestsToDisplay.Add(v));
            break;
          }
          case 8: {
            textId = input.ReadString();
            break;
          }
        }
      }
    }
  }
}
