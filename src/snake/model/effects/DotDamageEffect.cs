/*
 * Models a periodic effect that deals fixed damage on every Tick to each hero in the inherited
 * heroIds list. StackEffectToHero decides whether a new application refreshes the hero's running
 * one or counts as a new effect. Serialization is split with PeriodicEffect: the base writes
 * fields 1 to 6, WriteSubMessageTo writes only 101 and 102, and ReadFrom reads both sets from one
 * stream. The copy constructor, Equals and MergeFrom each cover all seven fields, so a field added
 * here must be added to each of them.
 */
using System.Collections.Generic;
using Google.Protobuf;

namespace snake.model.effects
{
  /// <summary>
  /// Damage over time effect
  /// </summary>
  public class DotDamageEffect : PeriodicEffect, IMessage<DotDamageEffect>, System.IEquatable<DotDamageEffect>, IDeepCloneable<DotDamageEffect>
  {
    /// <summary>
    /// Amount passed to heroService.DamageHero for each live target on every Tick; the event
    /// records what DamageHero returns, not this value.
    /// </summary>
    public int damage;

    public int damagedByMappedPlayerId;

    public DotDamageEffect() {}

    public DotDamageEffect(DotDamageEffect other) : this()
    {
      effectId = other.effectId;
      remainingTicks = other.remainingTicks;
      tickIntervals = other.tickIntervals;
      heroIds = protobuf.Cloner.CloneImmutables<int>(other.heroIds);
      vfxPrefab = other.vfxPrefab;
      damage = other.damage;
      damagedByMappedPlayerId = other.damagedByMappedPlayerId;
    }

    public override void Tick(BattleProcessContext context)
    {
      // Heroes that can't be found or whose hp is already zero or below are skipped inside
      // ApplyEffectOnHero, so dead targets stay in heroIds without taking damage.
      for (int i = 0; i < heroIds.Count; ++i) {
        ApplyEffectOnHero(context, heroIds[i]);
      }
    }

    private void ApplyEffectOnHero(BattleProcessContext context, int heroId)
    {
      HeroTO hero = context.LookupHeroById(heroId);
      if (hero != null && hero.hp > 0) {
        int damageTaken = context.repositoryFactory.heroService.DamageHero(context, hero, damage, damagedByMappedPlayerId);
        context.actionEvents.Enqueue(new DamageHeroesEvent(hero.heroId, damageTaken));
      }
    }

    public override EffectStackResult StackEffectToHero(BattleOngoingTO progress, HeroTO hero)
    {
      // A hero holds a single poison slot, poisonedEffectId, so reapplying the effect that already
      // fills it changes nothing.
      if (effectId == hero.poisonedEffectId) {
        // the same effect is already applied on this hero
        return EffectStackResult.SameEffect;
      }

      DotDamageEffect effect = null;
      // The as-cast yields null when the effect stored under that id is not a DotDamageEffect, and
      // that case is then handled as if no effect were present.
      if (hero.poisonedEffectId > 0 && progress.periodicEffects.ContainsKey(hero.poisonedEffectId)) {
        effect = progress.periodicEffects[hero.poisonedEffectId] as DotDamageEffect;
      }
      if (effect == null || effect.remainingTicks <= 0) {
        // no effect is present or the current effect on the target is already an old one
        hero.poisonedEffectId = effectId;
        return EffectStackResult.NewEffect;
      }

      // stack it to the existing effect
      effect.remainingTicks = remainingTicks;
      // Stacking refreshes rather than adds: the existing effect takes this effect's ticks,
      // damage, source and interval, so 3 ticks of 5 damage hit by 10 ticks of 8 becomes 10 ticks
      // of 8. This effect's heroIds and vfxPrefab are not carried over.
      effect.damage = damage;
      effect.damagedByMappedPlayerId = damagedByMappedPlayerId;
      effect.tickIntervals = tickIntervals;
      return EffectStackResult.Stacked;
    }

    public DotDamageEffect Clone()
    {
      return new DotDamageEffect(this);
    }

    public override object CloneMessage()
    {
      return new DotDamageEffect(this);
    }

    public override bool Equals(object other)
    {
      return Equals(other as DotDamageEffect);
    }

    public bool Equals(DotDamageEffect other)
    {
      if (object.ReferenceEquals(other, null)) {
        return false;
      }
      if (object.ReferenceEquals(other, this)) {
        return true;
      }
      if (effectId != other.effectId) return false;
      if (remainingTicks != other.remainingTicks) return false;
      if (tickIntervals != other.tickIntervals) return false;
      if (!protobuf.Comparator.Equals(heroIds, other.heroIds)) return false;
      if (!protobuf.Comparator.Equals(vfxPrefab, other.vfxPrefab)) return false;
      if (damage != other.damage) return false;
      if (damagedByMappedPlayerId != other.damagedByMappedPlayerId) return false;
      return true;
    }

    public override int GetHashCode()
    {
      int hash = 1;
      if (effectId != 0) hash ^= effectId.GetHashCode();
      if (remainingTicks != 0) hash ^= remainingTicks.GetHashCode();
      if (tickIntervals != 0) hash ^= tickIntervals.GetHashCode();
      hash ^= heroIds.GetHashCode();
      if (vfxPrefab != null && vfxPrefab.Length != 0) hash ^= vfxPrefab.GetHashCode();
      if (damage != 0) hash ^= damage.GetHashCode();
      if (damagedByMappedPlayerId != 0) hash ^= damagedByMappedPlayerId.GetHashCode();
      return hash;
    }

    public override void WriteSubMessageTo(CodedOutputStream output)
    {
      // Zero values are not written; ReadFrom then leaves the field at its default of 0, so the
      // round trip still restores them.
      if (damage != 0) {
        output.WriteTag(101, WireFormat.WireType.Varint);
        output.WriteInt32(damage);
      }
      if (damagedByMappedPlayerId != 0) {
        output.WriteTag(102, WireFormat.WireType.Varint);
        output.WriteInt32(damagedByMappedPlayerId);
      }
    }

    public override int CalculateSubMessageSize()
    {
      int size = 0;
      if (damage != 0) {
        // Field numbers above 15 need a two-byte tag: 101 shifted left three bits is 808, over
        // 127, so it takes two varint bytes. This sum must stay in step with WriteSubMessageTo.
        size += 2 + CodedOutputStream.ComputeInt32Size(damage);
      }
      if (damagedByMappedPlayerId != 0) {
        size += 2 + CodedOutputStream.ComputeInt32Size(damagedByMappedPlayerId);
      }
      return size;
    }

    public void MergeFrom(DotDamageEffect other)
    {
      if (other == null) {
        return;
      }
      // Scalars are overwritten but heroIds is appended to, so merging the same source twice lists
      // its heroes twice; a null source changes nothing.
      effectId = other.effectId;
      remainingTicks = other.remainingTicks;
      tickIntervals = other.tickIntervals;
      heroIds.AddRange(other.heroIds);
      vfxPrefab = other.vfxPrefab;
      damage = other.damage;
      damagedByMappedPlayerId = other.damagedByMappedPlayerId;
    }

    public override void ReadFrom(CodedInputStream input)
    {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(WireFormat.GetTagFieldNumber(tag)) {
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
            // Each occurrence of field 5 adds to heroIds instead of replacing it, so heroes
            // already in the list are kept.
            protobuf.FieldCodec.ReadInto(input, PeriodicEffect.heroIdsMeta, (v) => heroIds.Add(v));
            break;
          }
          case 6: {
            vfxPrefab = input.ReadString();
            break;
          }
          case 101: {
            damage = input.ReadInt32();
            break;
          }
          case 102: {
            damagedByMappedPlayerId = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
}
