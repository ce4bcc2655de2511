/*
 * A scheduled action that advances one periodic effect stored in progress.periodicEffects under
 * effectId. Each run ticks the effect and subtracts its tickIntervals from remainingTicks. If time
 * remains, it returns the tick number of the next run. Otherwise it drops the effect, clears
 * poisonedEffectId on the effect's heroes and returns -1. Only effectId is serialized, as field
 * 101.
 */
using System.Collections.Generic;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pb = global::Google.Protobuf;
using protobuf;

namespace snake.model.action
{
    public class TickPeriodicEffectActionTO : ScheduledActionTO, IMessage<TickPeriodicEffectActionTO>
	{
		public int effectId;
		
		public TickPeriodicEffectActionTO()
		{
		}
		
		public TickPeriodicEffectActionTO(TickPeriodicEffectActionTO other) : this()
		{
			effectId = other.effectId;
		}
		
		/// <summary>
		/// Example: with remainingTicks 10, tickIntervals 3 and a start at tick 20, the effect runs
		/// at 20, 23, 26 and 29. After the fourth run remainingTicks is -2, so the effect is
		/// removed and -1 is returned.
		/// </summary>
		public override int Apply(BattleProcessContext context)
		{
			// An effect that is missing from periodicEffects ends the action with -1 without a
			// tick.
			if (!context.progress.periodicEffects.ContainsKey(effectId)) {
				return -1;
			}

			var effect = context.progress.periodicEffects[effectId];
			// The effect ticks before the countdown, so its last tick still happens in the run
			// that removes it.
			effect.Tick(context);

			var nextTickNum = context.GetProgress().tickNum + effect.tickIntervals;
			effect.remainingTicks -= effect.tickIntervals;
			if (effect.remainingTicks <= 0) {
				context.progress.periodicEffects.Remove(effectId);
				RemoveEffectFromHero(context, effect);
				return -1;
			}
				
			return nextTickNum;
		}

		/// <summary>
		/// Heroes that can no longer be found are skipped. Each hero found gets poisonedEffectId
		/// set to 0, whatever id it held.
		/// </summary>
		private void RemoveEffectFromHero(BattleProcessContext context, snake.model.effects.PeriodicEffect effect)
		{
			for (int i = 0; i < effect.heroIds.Count; i++) {
				var targetHeroTO = context.LookupHeroById(effect.heroIds[i]);
				if (targetHeroTO != null) {
					targetHeroTO.poisonedEffectId = 0;
				}
			}
		}

        public TickPeriodicEffectActionTO Clone() {
          return new TickPeriodicEffectActionTO(this);
        }

        public override object CloneMessage() {
          return new TickPeriodicEffectActionTO(this);
        }

        public override bool Equals(object other) {
          return Equals(other as TickPeriodicEffectActionTO);
        }
        public bool Equals(TickPeriodicEffectActionTO other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (effectId != other.effectId) return false;
          return true;
        }

        public override int GetHashCode() {
          int hash = 1;
          if (effectId != 0) {
            hash ^= effectId.GetHashCode();
          }
          return hash;
        }

        public override void WriteSubMessageTo(CodedOutputStream output) {
          if (effectId != 0) {
            // 168, 6 is the varint 808, field 101 as a varint. A zero effectId is not written and
            // reads back as 0.
            output.WriteRawTag(168, 6);
            output.WriteInt32(effectId);
          }
        }

        public override int CalculateSubMessageSize() {
          int size = 0;
          if (effectId != 0) {
            size += 2 + CodedOutputStream.ComputeInt32Size(effectId);
          }
          return size;
        }

        public void MergeFrom(TickPeriodicEffectActionTO other) {
          if (other == null) {
            return;
          }
          effectId = other.effectId;
        }

        public override void ReadFrom(CodedInputStream input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
          if(pb::WireFormat.GetTagFieldNumber(tag) == 101) {
            effectId = input.ReadInt32();
            continue;
          }
            input.SkipLastField();
          }
        }
    }
}
