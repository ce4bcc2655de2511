/*
 * Holds one quest's progress counters and converts them to and from the protobuf wire format by
 * hand. WriteTo and CalculateSize skip the same default values (null string, zero counters, false
 * flag), so the reported size matches the bytes written. ReadFrom restores fields by number and
 * leaves absent ones at their defaults. Cloning and MergeFrom copy all four fields, and
 * IsReadyToComplete compares the two counters.
 */
using System;
using Google.Protobuf;
using pb = global::Google.Protobuf;

namespace snake.game.model {
  /// <summary>
  /// Model for quest's progress
  /// </summary>
  public class QuestsProgressTO : pb::IMessage<QuestsProgressTO>, pb::IMessage, IEquatable<QuestsProgressTO>, pb::IDeepCloneable<QuestsProgressTO> {

    public string questId;

    public int amount;

    public int amountRequired;

    public bool completed;

    public QuestsProgressTO() {
    }

    public QuestsProgressTO(QuestsProgressTO other) : this() {
      questId = other.questId;
      amount = other.amount;
      amountRequired = other.amountRequired;
      completed = other.completed;
    }

    public QuestsProgressTO Clone() {
      return new QuestsProgressTO(this);
    }

    public object CloneMessage() {
      return new QuestsProgressTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as QuestsProgressTO);
    }

    public bool Equals(QuestsProgressTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(questId, other.questId)) return false;
      if (amount != other.amount) return false;
      if (amountRequired != other.amountRequired) return false;
      if (completed != other.completed) return false;
      return true;
    }

    /// <summary>
    /// Starts at 1 and XORs in each non-default field, so a null and an empty questId hash alike.
    /// Equal hashes cancel: with amount 5 and amountRequired 5, 5 ^ 5 = 0, so the two counters add
    /// nothing.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (questId != null && questId.Length != 0) hash ^= questId.GetHashCode();
      if (amount != 0) hash ^= amount.GetHashCode();
      if (amountRequired != 0) hash ^= amountRequired.GetHashCode();
      if (completed != false) hash ^= completed.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (questId != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(questId);
      }
      if (amount != 0) {
        // Field 2 with the varint wire type gives the one-byte tag (2 << 3) | 0 = 16. A negative
        // amount is written as a ten-byte varint.
        output.WriteTag(2, pb::WireFormat.WireType.Varint);
        output.WriteInt32(amount);
      }
      if (amountRequired != 0) {
        output.WriteTag(3, pb::WireFormat.WireType.Varint);
        output.WriteInt32(amountRequired);
      }
      if (completed != false) {
        output.WriteTag(4, pb::WireFormat.WireType.Varint);
        output.WriteBool(completed);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (questId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(questId);
      }
      // Mirrors the conditions in WriteTo, and each tag costs one byte because field numbers 1 to
      // 4 fit a single-byte key. For example, amount 300 adds 1 + 2 = 3 bytes.
      if (amount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(amount);
      }
      if (amountRequired != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(amountRequired);
      }
      if (completed != false) {
        size += 1 + pb::CodedOutputStream.ComputeBoolSize(completed);
      }
      return size;
    }

    /// <summary>
    /// Copies every field unconditionally, so a null or zero in other overwrites the current value
    /// rather than being ignored.
    /// </summary>
    public void MergeFrom(QuestsProgressTO other) {
      if (other == null) {
        return;
      }
      questId = other.questId;
      amount = other.amount;
      amountRequired = other.amountRequired;
      completed = other.completed;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input. A field number seen twice keeps the last value, and
      // numbers not handled here are skipped.
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            questId = input.ReadString();
            break;
          }
          case 2: {
            amount = input.ReadInt32();
            break;
          }
          case 3: {
            amountRequired = input.ReadInt32();
            break;
          }
          case 4: {
            completed = input.ReadBool();
            break;
          }
        }
      }
    }

    ///<summary>
    /// Method used to evaluate if the quest is ready to be completed and gives the reward
    /// @returns: true if ready to be completed and false otherwise
    ///</summary>
    public bool IsReadyToComplete() {
      // Ignores completed. Amount 3 with amountRequired 5 gives false, and 5 with 5 gives true. An
      // unset amountRequired of 0 makes any non-negative amount ready.
      return amount >= amountRequired;
    }
  }

}
