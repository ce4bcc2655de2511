/*
 * Keeps a periodic effect's type code and raw byte payload, read from fields 999999 and 999998,
 * alongside the base effect fields, and writes that payload back out unchanged. Its Tick does
 * nothing and its stacking always reports a new effect. Clone and MergeFrom are declared with new,
 * so only calls made through this type reach them. CloneMessage is an override, so it reaches the
 * copy constructor through the base type as well.
 */
using System;
using pb = global::Google.Protobuf;

namespace snake.model.effects
{
  [Serializable]
  public class _UnknownPeriodicEffect : PeriodicEffect, pb::IMessage<_UnknownPeriodicEffect>
  {
    public int _inheritanceType;
    public byte[] _inheritanceBytes;

    public _UnknownPeriodicEffect() {}
    
    public _UnknownPeriodicEffect(_UnknownPeriodicEffect other) : this() 
    {
      effectId = other.effectId;
      remainingTicks = other.remainingTicks;
      tickIntervals = other.tickIntervals;
      heroIds = protobuf.Cloner.CloneImmutables(other.heroIds);
      vfxPrefab = other.vfxPrefab;
      _inheritanceType = other._inheritanceType;
      // Only the array reference is copied, so the clone and the source share one byte array.
      _inheritanceBytes = other._inheritanceBytes;
    }

    public override void Tick(BattleProcessContext context)
    { }

    /// <summary>
    /// Returns NewEffect whatever the progress or hero.
    /// </summary>
    public override EffectStackResult StackEffectToHero(BattleOngoingTO progress, HeroTO hero)
    {
      return EffectStackResult.NewEffect;
    }
        
		public new _UnknownPeriodicEffect Clone() {
			return new _UnknownPeriodicEffect(this);
		}

		public override object CloneMessage() {
			return new _UnknownPeriodicEffect(this);
		}

		public override bool Equals(object other) {
			return Equals(other as _UnknownPeriodicEffect);
		}

		public bool Equals(_UnknownPeriodicEffect other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
      if (effectId != other.effectId) return false;
      if (remainingTicks != other.remainingTicks) return false;
      if (tickIntervals != other.tickIntervals) return false;
      if (!protobuf.Comparator.Equals(heroIds, other.heroIds)) return false;
      if (!protobuf.Comparator.Equals(vfxPrefab, other.vfxPrefab)) return false;
      if (_inheritanceType != other._inheritanceType) return false;
      if (!protobuf.Comparator.Equals(_inheritanceBytes, other._inheritanceBytes)) return false;
			return true;
		}

		public override int GetHashCode()
    {
			int hash = 1;
			if (effectId != 0) hash ^= effectId.GetHashCode();
			if (remainingTicks != 0) hash ^= remainingTicks.GetHashCode();
			if (tickIntervals != 0) hash ^= tickIntervals.GetHashCode();
			hash ^= heroIds.GetHashCode();
			if (!string.IsNullOrEmpty(vfxPrefab)) hash ^= vfxPrefab.GetHashCode();
			if (_inheritanceType != 0) hash ^= _inheritanceType.GetHashCode();
			if (_inheritanceBytes != null) hash ^= _inheritanceBytes.GetHashCode();
			return hash;
    }

		  /// <summary>
		  /// Writes the stored bytes as they are, with no tag or length prefix added. Nothing is
		  /// written when the array is null.
		  /// </summary>
		  public override void WriteSubMessageTo(pb::CodedOutputStream output)
      {
        if (_inheritanceBytes != null) {
          output.WriteRawBytes(_inheritanceBytes);
        }
      }

      /// <summary>
      /// Mirrors WriteSubMessageTo: the size is the raw byte count, or 0 when the array is null.
      /// </summary>
      public override int CalculateSubMessageSize()
      {
			int size = 0;
        if (_inheritanceBytes != null) {
          size += _inheritanceBytes.Length;
        }
			return size;
      }

		  /// <summary>
		  /// Scalars, vfxPrefab and both inheritance fields are overwritten from other, while
		  /// heroIds is appended to.
		  /// </summary>
		  public new void MergeFrom(_UnknownPeriodicEffect other) 
      {
			if (other == null) {
				return;
			}
			effectId = other.effectId;
			remainingTicks = other.remainingTicks;
			tickIntervals = other.tickIntervals;
			heroIds.AddRange(other.heroIds);
			vfxPrefab = other.vfxPrefab;
        _inheritanceType = other._inheritanceType;
        _inheritanceBytes = other._inheritanceBytes;
      }

      /// <summary>
      /// Reads base fields 1, 2, 3, 5 and 6 plus the two high-numbered fields, and skips any other
      /// field number. heroIds uses the base class's heroIdsMeta and appends to the existing list.
      /// </summary>
      public override void ReadFrom(pb::CodedInputStream input)
      {
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
          switch(pb::WireFormat.GetTagFieldNumber(tag)) {
            default:
              input.SkipLastField();
              break;
                case 1: {
                    effectId = input.ReadInt32();
                break;
                    }
                case 2: {
                    remainingTicks = input.ReadInt32();
                break;
                    }
                case 3: {
                    tickIntervals = input.ReadInt32();
                break;
                    }
                case 5: {
                    protobuf.FieldCodec.ReadInto(input, PeriodicEffect.heroIdsMeta, v => heroIds.Add(v));
                break;
                    }
                case 6: {
                    vfxPrefab = input.ReadString();
                break;
                    }
                case 999999: {
                    _inheritanceType = input.ReadInt32();
                break;
          }
                case 999998: {
                    _inheritanceBytes = input.ReadBytesArray();
                break;
        }
      }
    }
  }
  }
}
