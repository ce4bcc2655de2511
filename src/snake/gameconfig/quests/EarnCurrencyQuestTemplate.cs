/*
 * Holds a quest template that adds one field, currencyId, to the inherited quest fields, and
 * converts it to and from the protobuf wire format. ReadFrom decodes fields 1 through 8 into the
 * instance. WriteSubMessageTo and CalculateSubMessageSize cover only field 5. Equals, GetHashCode,
 * MergeFrom and the copy constructor each walk the same eight fields, and Clone and CloneMessage
 * both build their result through the copy constructor.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using pb = global::Google.Protobuf;
namespace snake.gameconfig.quests {
  public class EarnCurrencyQuestTemplate : global::snake.gameconfig.quests.QuestTemplate, Google.Protobuf.IMessage<EarnCurrencyQuestTemplate>, Google.Protobuf.IMessage, System.IEquatable<EarnCurrencyQuestTemplate>, Google.Protobuf.IDeepCloneable<EarnCurrencyQuestTemplate> {
    /// <summary>
    /// Encoded as protobuf field 5. A null value counts as absent when writing, so nothing is
    /// emitted for it.
    /// </summary>
    public string currencyId;

    public EarnCurrencyQuestTemplate() {
    }

    /// <summary>
    /// Scalars and strings are assigned directly. Rewards and requiredCompletedQuestsToDisplay go
    /// through Cloner helpers rather than taking the source's list references.
    /// </summary>
    public EarnCurrencyQuestTemplate(EarnCurrencyQuestTemplate other) : this() {
      id = other.id;
      questType = other.questType;
      amountRequired = other.amountRequired;
      rewards = protobuf.Cloner.Clone(other.rewards);
      isOneTimeQuest = other.isOneTimeQuest;
      requiredCompletedQuestsToDisplay = protobuf.Cloner.CloneImmutables(other.requiredCompletedQuestsToDisplay);
      textId = other.textId;
      currencyId = other.currencyId;
    }

    public EarnCurrencyQuestTemplate Clone() {
      return new EarnCurrencyQuestTemplate(this);
    }

    public override object CloneMessage() {
      return new EarnCurrencyQuestTemplate(this);
    }

    public override bool Equals(object other) {
      // Any other type fails the cast and compares unequal. This includes another QuestTemplate
      // subclass with identical field values.
      return Equals(other as EarnCurrencyQuestTemplate);
    }

    public bool Equals(EarnCurrencyQuestTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are checked in declaration order, and the first difference ends the comparison with
      // false.
      if (!protobuf.Comparator.Equals(id, other.id)) return false;
      if (questType != other.questType) return false;
      if (amountRequired != other.amountRequired) return false;
      if (!protobuf.Comparator.Equals(rewards, other.rewards)) return false;
      if (isOneTimeQuest != other.isOneTimeQuest) return false;
      if (!protobuf.Comparator.Equals(requiredCompletedQuestsToDisplay, other.requiredCompletedQuestsToDisplay)) return false;
      if (!protobuf.Comparator.Equals(textId, other.textId)) return false;
      if (!protobuf.Comparator.Equals(currencyId, other.currencyId)) return false;
      return true;
    }

    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default scalar; null and empty strings
      // contribute nothing. An int hashes to itself, so amountRequired 5 alone turns 1 into 4. The
      // two list hashes are mixed in unconditionally, even when the lists are empty.
      int hash = 1;
      if (id != null && id.Length != 0) hash ^= id.GetHashCode();
      if (questType != 0) hash ^= questType.GetHashCode();
      if (amountRequired != 0) hash ^= amountRequired.GetHashCode();
      hash ^= protobuf.Comparator.GetHashCode(rewards);
      if (isOneTimeQuest != false) hash ^= isOneTimeQuest.GetHashCode();
      hash ^= protobuf.Comparator.GetHashCode(requiredCompletedQuestsToDisplay);
      if (textId != null && textId.Length != 0) hash ^= textId.GetHashCode();
      if (currencyId != null && currencyId.Length != 0) hash ^= currencyId.GetHashCode();
      return hash;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      // Only null is treated as absent. An empty string is still written as tag 5 followed by a
      // zero length.
      if (currencyId != null) {
        output.WriteTag(5, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(currencyId);
      }
    }

    /// <summary>
    /// Must match WriteSubMessageTo exactly: the same null check decides whether the tag and the
    /// length-prefixed string are counted.
    /// </summary>
    public override int CalculateSubMessageSize() {
      int size = 0;
      if (currencyId != null) {
        size += pb::CodedOutputStream.ComputeTagSize(5) + pb::CodedOutputStream.ComputeStringSize(currencyId);
      }
      return size;
    }

    public void MergeFrom(EarnCurrencyQuestTemplate other) {
      // A null source leaves this instance untouched.
      if (other == null) {
        return;
      }
      // Scalars are overwritten unconditionally, so default values in other replace values already
      // set here. The two lists are appended instead, so merging the same source twice duplicates
      // their entries.
      id = other.id;
      questType = other.questType;
      amountRequired = other.amountRequired;
      rewards.AddRange(other.rewards);
      isOneTimeQuest = other.isOneTimeQuest;
      requiredCompletedQuestsToDisplay.AddRange(other.requiredCompletedQuestsToDisplay);
      textId = other.textId;
      currencyId = other.currencyId;
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. The switch chooses by field
      // number alone and ignores the wire type carried in the tag.
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            // Unknown field numbers are skipped rather than failing the read.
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
            // Each decoded reward is appended, so reading into an instance that already has
            // rewards adds to them. Scalar fields instead keep the last value seen.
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
          // Placing case 5 last changes nothing; the switch matches by value, not by position.
          case 5: {
            currencyId = input.ReadString();
            break;
          }
        }
      }
    }
  }
}
