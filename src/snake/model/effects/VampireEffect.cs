/*
 * Models a periodic effect that damages every live hero in heroIds on each Tick, then heals the
 * hero named by damagedByHeroId by a percentage of the total damage dealt. StackEffectToHero never
 * merges, so every application stands as its own effect. Serialization is split with
 * PeriodicEffect: the base handles fields 1 to 6, this class handles 101 and 103 to 105, and
 * ReadFrom reads both sets from one stream. The copy constructor, Equals, GetHashCode and
 * MergeFrom each list all nine fields.
 */
using System.Collections.Generic;
using Google.Protobuf;

namespace snake.model.effects
{
  /// <summary>
  /// Periodic damage effect which gives the damaged_by_hero_id healing after damaging.
  /// </summary>
  public class VampireEffect : PeriodicEffect, IMessage<VampireEffect>, System.IEquatable<VampireEffect>, IDeepCloneable<VampireEffect>
  {
    public int damage;

    /// <summary>
    /// Percent of the tick's total damage given to the healer; it is multiplied by the total in int
    /// arithmetic before the division by 100.
    /// </summary>
    public int healPercentage;

    /// <summary>
    /// Used only to find the hero to heal; damage is credited through damagedByMappedPlayerId, so
    /// the two sources are set separately.
    /// </summary>
    public int damagedByHeroId;

    public int damagedByMappedPlayerId;

    public VampireEffect() {}

    public VampireEffect(VampireEffect other) : this()
    {
      effectId = other.effectId;
      remainingTicks = other.remainingTicks;
      tickIntervals = other.tickIntervals;
      heroIds = protobuf.Cloner.CloneImmutables<int>(other.heroIds);
      vfxPrefab = other.vfxPrefab;
      damage = other.damage;
      healPercentage = other.healPercentage;
      damagedByHeroId = other.damagedByHeroId;
      damagedByMappedPlayerId = other.damagedByMappedPlayerId;
    }

    public override EffectStackResult StackEffectToHero(BattleOngoingTO progress, HeroTO hero)
    {
      // Always NewEffect, so applying this to a hero that already has one adds a second effect
      // that ticks alongside it.
      return EffectStackResult.NewEffect;
    }

    public override void Tick(BattleProcessContext context)
    {
      // The healer is looked up once, before any damage is dealt, and its hp is checked only after
      // the loop.
      HeroTO healer = context.LookupHeroById(damagedByHeroId);
      HeroService heroService = context.repositoryFactory.heroService;
      int totalHpDamaged = 0;
      for (int i = 0; i < heroIds.Count; ++i) {
        HeroTO hero = context.LookupHeroById(heroIds[i]);
        // Missing heroes and heroes at zero hp or below get no VFX and no damage, and add nothing
        // to the total.
        if (hero != null && hero.hp > 0) {
          context.actionEvents.Enqueue(new VFXPlayEvent(vfxPrefab, hero.position, null, 500, hero.heroId, false));
          // hpTaken is what DamageHero reports, so the heal rests on damage actually taken rather
          // than on damage times the number of targets.
          int hpTaken = heroService.DamageHero(context, hero, damage, damagedByMappedPlayerId);
          context.actionEvents.Enqueue(new DamageHeroesEvent(hero.heroId, hpTaken));
          totalHpDamaged += hpTaken;
        }
      }
      // A live healer is healed and an event is enqueued even when no damage landed; the amount is
      // then 0.
      if (healer != null && healer.hp > 0) {
        // Integer division truncates: with healPercentage 30 and hits of 7 and 5, the total of 12
        // gives 360 / 100 = 3.
        int healingAmount = healPercentage * totalHpDamaged / 100;
        int healAmount = heroService.HealHero(healer, healingAmount);
        // The event carries HealHero's return value, not healingAmount.
        context.actionEvents.Enqueue(new HeroHealEvent(-1, healer.heroId, healAmount));
      }
    }

    public VampireEffect Clone()
    {
      return new VampireEffect(this);
    }

    public override object CloneMessage()
    {
      return new VampireEffect(this);
    }

    public override bool Equals(object other)
    {
      return Equals(other as VampireEffect);
    }

    public bool Equals(VampireEffect other)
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
      if (healPercentage != other.healPercentage) return false;
      if (damagedByHeroId != other.damagedByHeroId) return false;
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
      if (healPercentage != 0) hash ^= healPercentage.GetHashCode();
      if (damagedByHeroId != 0) hash ^= damagedByHeroId.GetHashCode();
      if (damagedByMappedPlayerId != 0) hash ^= damagedByMappedPlayerId.GetHashCode();
      return hash;
    }

    public override void WriteSubMessageTo(CodedOutputStream output)
    {
      // Zero fields are not written and read back as 0; field number 102 is not used by this
      // class.
      if (damage != 0) {
        output.WriteTag(101, WireFormat.WireType.Varint);
        output.WriteInt32(damage);
      }
      if (healPercentage != 0) {
        output.WriteTag(103, WireFormat.WireType.Varint);
        output.WriteInt32(healPercentage);
      }
      if (damagedByHeroId != 0) {
        output.WriteTag(104, WireFormat.WireType.Varint);
        output.WriteInt32(damagedByHeroId);
      }
      if (damagedByMappedPlayerId != 0) {
        output.WriteTag(105, WireFormat.WireType.Varint);
        output.WriteInt32(damagedByMappedPlayerId);
      }
    }

    public override int CalculateSubMessageSize()
    {
      int size = 0;
      if (damage != 0) {
        // Each tag takes two bytes because 101 to 105 shifted left three bits give 808 to 840, all
        // above 127. Keep these sums in step with WriteSubMessageTo.
        size += 2 + CodedOutputStream.ComputeInt32Size(damage);
      }
      if (healPercentage != 0) {
        size += 2 + CodedOutputStream.ComputeInt32Size(healPercentage);
      }
      if (damagedByHeroId != 0) {
        size += 2 + CodedOutputStream.ComputeInt32Size(damagedByHeroId);
      }
      if (damagedByMappedPlayerId != 0) {
        size += 2 + CodedOutputStream.ComputeInt32Size(damagedByMappedPlayerId);
      }
      return size;
    }

    public void MergeFrom(VampireEffect other)
    {
      if (other == null) {
        return;
      }
      // Scalars are overwritten and heroIds is appended to; a null source is ignored.
      effectId = other.effectId;
      remainingTicks = other.remainingTicks;
      tickIntervals = other.tickIntervals;
      heroIds.AddRange(other.heroIds);
      vfxPrefab = other.vfxPrefab;
      damage = other.damage;
      healPercentage = other.healPercentage;
      damagedByHeroId = other.damagedByHeroId;
      damagedByMappedPlayerId = other.damagedByMappedPlayerId;
    }

    public override void ReadFrom(CodedInputStream input)
    {
      uint tag;
      // Base and own fields come from one flat stream; unknown numbers are skipped and field 5
      // accumulates into heroIds.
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
          case 103: {
            healPercentage = input.ReadInt32();
            break;
          }
          case 104: {
            damagedByHeroId = input.ReadInt32();
            break;
          }
          case 105: {
            damagedByMappedPlayerId = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
}
