using System.Collections.Generic;
using Google.Protobuf;

namespace snake.model.effects
{
  /// <summary>
  /// Holds all the effects upon a single stat with the same <seealso cref="EffectType"/>
  /// </summary>
  public class StatsEffects : IMessage<StatsEffects>, System.IEquatable<StatsEffects>, IDeepCloneable<StatsEffects>
  {
    public EffectType effectType;

    public List<StatsEffect> effect = new List<StatsEffect>();

    public StatsEffects() {}

    public StatsEffects(StatsEffects other) : this()
    {
      effectType = other.effectType;
      effect = protobuf.Cloner.Clone<StatsEffect>(other.effect);
    }

    /// <summary>
    /// This is not a function to generate a sum of all applying speed boost effects.
    /// Faster effects will prevent the slower effects to apply to the hero speed.
    /// Sum all the effects would force designer to not to cast strong speed boost to
    /// the heroes which have already apply another speed boost which will decrease
    /// the flexibility to the skill systems.
    /// </summary>
    /// <param name="currentTick">Current tick.</param>
    public int GetAndUpdateSpeedBoost(int currentTick)
    {
      // Also works as a fast exit: with no entries there is nothing to prune.
      if (effect.Count == 0) {
        return 0;
      }

      // If the stat effect is not affecting the speed, return 0 boost.
      if (effectType != EffectType.SpeedEffect) {
        return 0;
      }

      StatsEffect maxPositiveSpeedBoost = null;
      StatsEffect maxNegativeSpeedBoost = null;
      List<StatsEffect> activeEffects = new List<StatsEffect>(effect.Count);
      // Loop all the current stats effects.
      for (int i = 0; i < effect.Count; ++i) {
        StatsEffect se = effect[i];
        // If the effect still exist, get the effects with the maximum speed boost and drop out the expired
        // effects at the same time.
        if (se.endTick > currentTick) {
          activeEffects.Add(se);
          // Zero-amount effects fall into the negative branch; they only win as the minimum when
          // no slow is present.
          if (se.amount > 0) {
            maxPositiveSpeedBoost = Max(maxPositiveSpeedBoost, se);
          } else {
            maxNegativeSpeedBoost = Min(maxNegativeSpeedBoost, se);
          }
        }
      }
      // Expired effects are pruned as a side effect, so calling this with an older tick cannot
      // bring them back.
      effect = activeEffects;
      // The strongest boost and the strongest slow combine, for example boosts 30 and 50 with
      // slows -20 and -40 give 50 + (-40) = 10.
      int speedBoost = 0;
      if (maxPositiveSpeedBoost != null) {
        speedBoost += maxPositiveSpeedBoost.amount;
      }
      if (maxNegativeSpeedBoost != null) {
        speedBoost += maxNegativeSpeedBoost.amount;
      }
      return speedBoost;
    }

    private StatsEffect Max(StatsEffect e1, StatsEffect e2)
    {
      if (e1 == null) {
        return e2;
      }
      // Never reached from GetAndUpdateSpeedBoost, which always passes a non-null second argument.
      if (e2 == null) {
        return null;
      }
      return e1.amount >= e2.amount ? e1 : e2;
    }

    private StatsEffect Min(StatsEffect e1, StatsEffect e2)
    {
      if (e1 == null) {
        return e2;
      }
      if (e2 == null) {
        return null;
      }
      return e1.amount <= e2.amount ? e1 : e2;
    }

    public StatsEffects Clone()
    {
      return new StatsEffects(this);
    }

    public object CloneMessage()
    {
      return new StatsEffects(this);
    }

    public override bool Equals(object other)
    {
      return Equals(other as StatsEffects);
    }

    public bool Equals(StatsEffects other)
    {
      if (object.ReferenceEquals(other, null)) {
        return false;
      }
      if (object.ReferenceEquals(other, this)) {
        return true;
      }
      if (effectType != other.effectType) return false;
      if (!protobuf.Comparator.Equals(effect, other.effect)) return false;
      return true;
    }

    public override int GetHashCode()
    {
      int hash = 1;
      // SpeedBoost is the enum default and is left out of the hash, as WriteTo leaves it off the
      // wire.
      if (effectType != EffectType.SpeedEffect) hash ^= effectType.GetHashCode();
      hash ^= effect.GetHashCode();
      return hash;
    }

    public void WriteTo(CodedOutputStream output)
    {
      // A missing field 1 reads back as SpeedBoost, so leaving out the default loses nothing.
      if (effectType != EffectType.SpeedEffect) {
        output.WriteTag(1, WireFormat.WireType.Varint);
        output.WriteEnum((int) effectType);
      }
      protobuf.FieldCodec.WriteTo(output, effectMeta, this.effect);
    }

    public int CalculateSize()
    {
      int size = 0;
      if (effectType != EffectType.SpeedEffect) {
        size += 1 + CodedOutputStream.ComputeEnumSize((int) effectType);
      }
      size += protobuf.FieldCodec.CalculateSize(effectMeta, this.effect);
      return size;
    }

    public void MergeFrom(StatsEffects other)
    {
      if (other == null) {
        return;
      }
      effectType = other.effectType;
      // Appends entries, so merging twice repeats the stat effects.
      effect.AddRange(other.effect);
    }

    public void ReadFrom(CodedInputStream input)
    {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            effectType = (EffectType) input.ReadEnum();
            break;
          }
          case 2: {
            protobuf.FieldCodec.ReadInto(input, effectMeta, (v) => effect.Add(v));
            break;
          }
        }
      }
    }

    public static protobuf.FieldMeta<StatsEffect> effectMeta = new protobuf.FieldMeta<StatsEffect>(false, 2, WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<StatsEffect>(() => new StatsEffect()));
  }
}
