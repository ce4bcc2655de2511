using common;
using snake.model;

/// <summary>
/// context for the area damage of an AREA projectile
/// </summary>
public class AreaDamageCollisionContext {
    public readonly int mappedPlayerId;
    public readonly int damage;
    public readonly BattleProcessContext processContext;

    public AreaDamageCollisionContext(int mappedPlayerId, int damage, BattleProcessContext processContext) {
        this.mappedPlayerId = mappedPlayerId;
        this.damage = damage;
        this.processContext = processContext;
    }
}

/// <summary>
/// Handler for the area damage of an AREA projectile: every enemy hero and tower in the area takes
/// the full damage (SplashDamageCollisionHandler lessens it with the distance instead).
/// </summary>
public class AreaDamageCollisionHandler : NGQuadTreeItemHandler<AreaDamageCollisionContext> {

    public AreaDamageCollisionHandler() {
    }

    /// <summary>
    /// Always goes on with the next item; items that are no hero or tower are passed over.
    /// </summary>
    public bool ApplyFoundItem(AreaDamageCollisionContext context, NGQuadTreeItem item) {
        AttackableHeroTarget target = item as AttackableHeroTarget;
        HeroTO collidedHero = target != null ? target.GetHeroTO(context.processContext) : null;
        if (collidedHero == null) {
            return true;
        }

        BattleProcessContext processContext = context.processContext;
        if (collidedHero.mappedPlayerId != context.mappedPlayerId &&
            !processContext.repositoryFactory.battleModelHelper.ArePlayersOnSameTeam(processContext.progress.teams, collidedHero.mappedPlayerId, context.mappedPlayerId)) {
            int damageOnHero = processContext.repositoryFactory.heroService.DamageHero(processContext, collidedHero, context.damage, context.mappedPlayerId);
            processContext.actionEvents.Enqueue(new DamageHeroesEvent(collidedHero.heroId, damageOnHero));
        }
        return true;
    }
}
