/*
 * Applies a lightning hit. The primary hero takes mainDamage, then every other active hero in the
 * same snake takes secondaryDamage. Each hit goes through HeroService.DamageHero and enqueues a
 * DamageHeroesEvent with the effective damage, followed by a PlayLightningEvent beam.
 */
using snake.model;
public static class LightningHelper
{
    public static void AttackPrimaryTarget(
        int mappedPlayerId,
        int spellHeroId,
        HeroTO firstTargetHero,
        string spellVFX,
        int spellVFXDurationMS,
        int mainDamage,
        int secondaryDamage,
        BattleProcessContext context
        )
    {

        // Damage is attributed to the player id, not to the casting hero.
        int sourceId = mappedPlayerId;
        int effectiveDamage = context.repositoryFactory.heroService.DamageHero(context, firstTargetHero, mainDamage, sourceId);
        context.actionEvents.Enqueue(new DamageHeroesEvent(firstTargetHero.heroId, effectiveDamage));
        // A beam from the caster is queued only when spellHeroId is positive. Secondary beams are
        // always drawn from the primary target.
        if (spellHeroId > 0)
        {
            context.actionEvents.Enqueue(new PlayLightningEvent(spellVFX, spellHeroId, firstTargetHero.heroId, spellVFXDurationMS));
        }

        // Secondary targets come from the primary's own snake. An unknown snake id stops after the
        // primary hit.
        SnakeTO snake = context.LookupSnakeById(firstTargetHero.belongsTOSnakeId);
        if (snake == null)
        {
            return;
        }

        for (int i = 0; i < snake.heroes.Count; i++)
        {
            HeroTO secondaryTargetHero = snake.heroes[i];
            // Only the primary is skipped, matched by heroId; inactive heroes are never hit.
            if (secondaryTargetHero.heroId != firstTargetHero.heroId)
            {
                AttackSecondaryTargets(mappedPlayerId, firstTargetHero, secondaryTargetHero, spellVFX, spellVFXDurationMS, secondaryDamage, context);
            }
        }
    }

    private static void AttackSecondaryTargets(
        int mappedPlayerId,
        HeroTO primaryTargetHero,
        HeroTO secondaryTargetHero,
        string spellVFX,
        int spellVFXDurationMS,
        int secondaryDamage,
        BattleProcessContext context
        )
    {
        int sourceId = mappedPlayerId;
        int effectiveDamage = context.repositoryFactory.heroService.DamageHero(context, secondaryTargetHero, secondaryDamage, sourceId);
        context.actionEvents.Enqueue(new DamageHeroesEvent(secondaryTargetHero.heroId, effectiveDamage));
        context.actionEvents.Enqueue(new PlayLightningEvent(spellVFX, primaryTargetHero.heroId, secondaryTargetHero.heroId, spellVFXDurationMS));
    }
}
