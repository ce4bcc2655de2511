/*
 * Builds vampire and poison damage-over-time effects from spell templates and stats, registers
 * each in the battle progress's periodicEffects dictionary under a fresh id from NextEffectId, and
 * removes them by id when they end. Activation is a separate step: ActivateEffectAtTick queues a
 * TickPeriodicEffectActionTO that carries only the effect id, so an effect must be created and
 * registered before its scheduled tick action runs and looks it up.
 */
using System.Collections.Generic;
using snake.gameconfig;
using snake.gameconfig.spells;
using snake.model;
using snake.model.action;
using snake.model.effects;

/// <summary>
/// Services for spells with periodic effects.
/// </summary>
public class PeriodicEffectService
{
    public readonly ActionPoolRepository actionPoolRepository;

    public PeriodicEffectService(ActionPoolRepository actionPoolRepository)
    {
        this.actionPoolRepository = actionPoolRepository;
    }

    public VampireEffect CreateVampireEffect(BattleOngoingTO progress, VampireSpellTemplate template, VampireSpellStats stats, HeroTO effectCaster, List<int> victims)
    {
        var effect = new VampireEffect();
        // The victims list is stored as given, not copied, so later changes the caller makes to
        // that list show up in the effect's targets.
        effect.heroIds = victims;

        effect.tickIntervals = template.dotIntervalTicks;
        // Duration is computed by the template from the caster's stats, whereas the poison effect
        // below takes a fixed duration straight from its template.
        effect.remainingTicks = template.GetDuration(stats);
        effect.damage = stats.dotDamageAmount;
        effect.healPercentage = stats.healPercentage;
        effect.damagedByHeroId = effectCaster.heroId;
        effect.damagedByMappedPlayerId = effectCaster.mappedPlayerId;
        effect.effectId = progress.NextEffectId();
        effect.vfxPrefab = template.effectVfxPrefab;

        // Dictionary.Add throws on a duplicate key, so this relies on NextEffectId never handing
        // out an id that is still registered.
        progress.periodicEffects.Add(effect.effectId, effect);

        return effect;
    }

    public DotDamageEffect CreateDotPoisonDamage(BattleOngoingTO progress, PoisonCloudSpellTemplate spellTemplate, PoisonCloudSpellStats stats, HeroTO effectCaster)
    {
        var damageEffect = new DotDamageEffect();
        damageEffect.remainingTicks = spellTemplate.poisonDurationTicks;
        damageEffect.tickIntervals = spellTemplate.dotIntervalTicks;
        damageEffect.vfxPrefab = spellTemplate.effectVfxPrefab;
        damageEffect.damage = stats.dotDamageAmount;
        damageEffect.damagedByMappedPlayerId = effectCaster.mappedPlayerId;
        damageEffect.effectId = progress.NextEffectId();

        progress.periodicEffects.Add(damageEffect.effectId, damageEffect);

        return damageEffect;
    }

    public void EndEffect(BattleOngoingTO progress, PeriodicEffect effect)
    {
        // Checking first makes ending an already removed or never registered effect a quiet no-op.
        if (progress.periodicEffects.ContainsKey(effect.effectId))
        {
            progress.periodicEffects.Remove(effect.effectId);
        }
        // Warning: currently no handling of ended effect applied to heroes
    }

    /// <summary>
    /// Schedules effect ticks every tick for X times.
    /// </summary>
    /// <param name="progress"></param>
    /// <param name="effect"></param>
    /// <param name="activateTickNum"></param>
    public void ActivateEffectAtTick(BattleOngoingTO progress, PeriodicEffect effect, int activateTickNum)
    {
        var tickEffectsAction = new TickPeriodicEffectActionTO();
        tickEffectsAction.effectId = effect.effectId;
        // The scheduled action holds only the id; the effect itself is found in periodicEffects
        // when that tick is processed.
        actionPoolRepository.AddScheduleAction(progress, tickEffectsAction, activateTickNum);
    }
}
