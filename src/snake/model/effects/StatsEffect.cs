/*
 * Supplies a factory for a vampire effect and defines StatsEffect, a flat protobuf message with an
 * effect type, an end tick, an amount and a flag. It has no nested or repeated fields, so cloning,
 * merging and equality are plain field-by-field copies and comparisons.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using System;

namespace snake.model.effects
{
  public class VampireEffectCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new VampireEffect();
    }

  }

  public class StatsEffect : IMessage<StatsEffect>, IEquatable<StatsEffect>, IDeepCloneable<StatsEffect> {
    public EffectType effectType;
    public int endTick;
    public int amount;
    public bool flagToggle;

    public StatsEffect() {}
    public StatsEffect(StatsEffect other) : this() {
      effectType = other.effectType;
      endTick = other.endTick;
      amount = other.amount;
      flagToggle = other.flagToggle;
    }

    public StatsEffect Clone() {
      return new StatsEffect(this);
    }

    public object CloneMessage()
    {
      return new StatsEffect(this);
    }

    public override bool Equals(object other) {
      return Equals(other as StatsEffect);
    }

    public bool Equals(StatsEffect other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (effectType != other.effectType) return false;
      if (endTick != other.endTick) return false;
      if (amount != other.amount) return false;
      if (flagToggle != other.flagToggle) return false;
      return true;
    }

    /// <summary>
    /// XOR of the non-default fields, so equal values can cancel. For example, endTick 5 and amount
    /// 5 give 1 ^ 5 ^ 5 = 1, the same hash as an effect with both fields at 0.
    /// </summary>
    public override int GetHashCode()
    {
      int hash = 1;
      if (effectType != 0) hash ^= effectType.GetHashCode();
      if (endTick != 0) hash ^= endTick.GetHashCode();
      if (amount != 0) hash ^= amount.GetHashCode();
      if (flagToggle != false) hash ^= flagToggle.GetHashCode();
      return hash;
    }

    /// <summary>
    /// A field is written only when it is non-zero or true, and CalculateSize uses the same tests.
    /// An effectType whose underlying value is 0 is therefore never on the wire, and reading leaves
    /// it at its default.
    /// </summary>
    public void WriteTo(CodedOutputStream output) {
      if (effectType != 0) {
        output.WriteTag(1, WireFormat.WireType.Varint);
        output.WriteEnum((int) effectType);
      }
      if (endTick != 0) {
        output.WriteTag(2, WireFormat.WireType.Varint);
        output.WriteInt32(this.endTick);
      }
      if (amount != 0) {
        output.WriteTag(3, WireFormat.WireType.Varint);
        output.WriteInt32(this.amount);
      }
      if (flagToggle != false) {
        output.WriteTag(4, WireFormat.WireType.Varint);
        output.WriteBool(this.flagToggle);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (effectType != 0) {
        size += 1 + CodedOutputStream.ComputeEnumSize((int) effectType);
      }
      if (endTick != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(endTick);
      }
      if (amount != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(amount);
      }
      if (flagToggle != false) {
        size += 1 + CodedOutputStream.ComputeBoolSize(flagToggle);
      }
      return size;
    }

    /// <summary>
    /// Every field is overwritten, zeros included, so merging is the same as copying other's
    /// values.
    /// </summary>
    public void MergeFrom(StatsEffect other) {
      if (other == null) {
        return;
      }
      effectType = other.effectType;
      endTick = other.endTick;
      amount = other.amount;
      flagToggle = other.flagToggle;
    }

    public void ReadFrom(CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            // The cast accepts any integer, so a number with no named EffectType member is still
            // stored as is.
            effectType = (EffectType) input.ReadEnum();
            break;
          }
          case 2: {
            endTick = input.ReadInt32();
            break;
          }
          case 3: {
            amount = input.ReadInt32();
            break;
          }
          case 4: {
            flagToggle = input.ReadBool();
            break;
          }
        }
      }
    }

  }

}
