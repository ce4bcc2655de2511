/*
 * Heals the weakest hero in the caster's snake once, when the spell starts, and serializes that
 * spell's state as a protobuf message. Each battle tick, UpdateSpell resolves the template and
 * level stats from the battle config and acts only while remainingTicks still equals the
 * configured duration. The heal amount returned by the hero service is queued as a heal event,
 * then a visual effect is queued at the caster's position. This subtype adds no fields of its own,
 * so cloning, equality, hashing, merging and reading cover only the shared spell fields.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.gameconfig;
using snake.gameconfig.spells;
using pb = global::Google.Protobuf;

namespace snake.model.spells {
  public class HealWeakestSpellTO : SpellTO, pb::IMessage<HealWeakestSpellTO> {
    public HealWeakestSpellTO() {
    }

    /// <summary>
    /// Copy constructor used by Clone and CloneMessage; it copies field by field, and the strings
    /// are shared references rather than duplicated.
    /// </summary>
    public HealWeakestSpellTO(HealWeakestSpellTO other) : this() {
      remainingTicks = other.remainingTicks;
      templateId = other.templateId;
      mappedOwnerPlayerId = other.mappedOwnerPlayerId;
      spellCasterHeroTemplateId = other.spellCasterHeroTemplateId;
      spellCasterHeroId = other.spellCasterHeroId;
      spellCasterSnakeId = other.spellCasterSnakeId;
      spellTriggeredAtTick = other.spellTriggeredAtTick;
      spellLevel = other.spellLevel;
    }

    /// <summary>
    /// Returns quietly when the template or stats for templateId and spellLevel are missing or of
    /// another spell type, so a misconfigured spell never heals.
    /// </summary>
    protected override void UpdateSpell(BattleProcessContext context) {
      HealWeakestSpellTemplate template = context.repositoryFactory.battleConfigHandler.config.GetSpellTemplate(templateId) as HealWeakestSpellTemplate;
      if (template == null)
        return;

      HealWeakestSpellStats stats = context.repositoryFactory.battleConfigHandler.config.GetSpellStats(templateId, spellLevel) as HealWeakestSpellStats;
      if (stats == null)
        return;
      
      // The heal fires only on the tick where remainingTicks equals the duration from the template
      // and stats; on every other tick of the spell's life this method does nothing.
      if (remainingTicks == template.GetDuration(stats)) {
        SnakeTO snake = context.LookupSnakeById(spellCasterSnakeId);
        HeroTO weakestHero = context.repositoryFactory.snakeService.GetWeakestHero(snake);
        // The queued event carries healAmount as returned by HealHero, not stats.healHealthPoint,
        // so the event reports the amount the hero service actually applied.
        int healAmount = context.repositoryFactory.heroService.HealHero(weakestHero, stats.healHealthPoint);
        context.actionEvents.Enqueue(new HeroHealEvent(spellCasterHeroId, weakestHero.heroId, healAmount));

        // The caster hero is looked up only for the effect position; if it is gone, the heal has
        // already happened and only the VFX is skipped.
        HeroTO spellOwnerHero = context.LookupHeroById(spellCasterHeroId);
        if (spellOwnerHero == null)
          return;

        context.actionEvents.Enqueue(new VFXPlayEvent(template.spellVFX, spellOwnerHero.position, null, template.spellVFXDurationMS, spellCasterHeroId, false));
      }
    }

    protected override void EndSpell(BattleProcessContext context) {
      
    }

    /// <summary>
    /// Returning false keeps the spell alive after its owner dies.
    /// </summary>
    public override bool ShouldRemoveSpellOnOwnerKilled(BattleProcessContext context) {
      return false;
    }

    public HealWeakestSpellTO Clone() {
      return new HealWeakestSpellTO (this);
    }
      
    public override object CloneMessage() {
      return new HealWeakestSpellTO (this);
    }
      
    public override bool Equals(object other) {
      return Equals(other as HealWeakestSpellTO);
    }

    /// <summary>
    /// Compares the eight shared spell fields in order, and stops at the first difference; strings
    /// go through protobuf.Comparator.
    /// </summary>
    public bool Equals(HealWeakestSpellTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (remainingTicks != other.remainingTicks) {
        return false;
      }
      if (!protobuf.Comparator.Equals(templateId, other.templateId)) {
        return false;
      }
      if (mappedOwnerPlayerId != other.mappedOwnerPlayerId) {
        return false;
      }
      if (!protobuf.Comparator.Equals(spellCasterHeroTemplateId, other.spellCasterHeroTemplateId)) {
        return false;
      }
      if (spellCasterHeroId != other.spellCasterHeroId) {
        return false;
      }
      if (spellCasterSnakeId != other.spellCasterSnakeId) {
        return false;
      }
      if (spellTriggeredAtTick != other.spellTriggeredAtTick) {
        return false;
      }
      if (spellLevel != other.spellLevel) {
        return false;
      }
      return true;
    }
      
    /// <summary>
    /// Starts from 1 and XORs in only non-default fields, so two instances that are Equals produce
    /// the same hash.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (remainingTicks != 0) {
        hash ^= remainingTicks.GetHashCode();
      }
      if (templateId != null && templateId.Length != 0) {
        hash ^= templateId.GetHashCode();
      }
      if (mappedOwnerPlayerId != 0) {
        hash ^= mappedOwnerPlayerId.GetHashCode();
      }
      if (spellCasterHeroTemplateId != null && spellCasterHeroTemplateId.Length != 0) {
        hash ^= spellCasterHeroTemplateId.GetHashCode();
      }
      if (spellCasterHeroId != 0) {
        hash ^= spellCasterHeroId.GetHashCode();
      }
      if (spellCasterSnakeId != 0) {
        hash ^= spellCasterSnakeId.GetHashCode();
      }
      if (spellTriggeredAtTick != 0) {
        hash ^= spellTriggeredAtTick.GetHashCode();
      }
      if (spellLevel != 0) {
        hash ^= spellLevel.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Writes nothing and reports size 0, because this spell has no fields beyond the shared ones.
    /// </summary>
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
    }
    
    public override int CalculateSubMessageSize() {
      int size = 0;
      return size;
    }

    /// <summary>
    /// Assigns every field from other, zeros and nulls included, so it behaves as an overwrite
    /// rather than a field-wise protobuf merge; a null other leaves this unchanged.
    /// </summary>
    public void MergeFrom(HealWeakestSpellTO other) {
      if (other == null) {
        return;
      }
      remainingTicks = other.remainingTicks;
      templateId = other.templateId;
      mappedOwnerPlayerId = other.mappedOwnerPlayerId;
      spellCasterHeroTemplateId = other.spellCasterHeroTemplateId;
      spellCasterHeroId = other.spellCasterHeroId;
      spellCasterSnakeId = other.spellCasterSnakeId;
      spellTriggeredAtTick = other.spellTriggeredAtTick;
      spellLevel = other.spellLevel;
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at end of input; field numbers without a case, 4 among
    /// them, are skipped with SkipLastField.
    /// </summary>
    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            remainingTicks = input.ReadInt32();
            break;
          }
          case 2: {
            templateId = input.ReadString();
            break;
          }
          case 3: {
            mappedOwnerPlayerId = input.ReadInt32();
            break;
          }
          case 5: {
            spellCasterHeroTemplateId = input.ReadString();
            break;
          }
          case 6: {
            spellCasterHeroId = input.ReadInt32();
            break;
          }
          case 7: {
            spellCasterSnakeId = input.ReadInt32();
            break;
          }
          case 8: {
            spellTriggeredAtTick = input.ReadInt32();
            break;
          }
          case 9: {
            spellLevel = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
}
