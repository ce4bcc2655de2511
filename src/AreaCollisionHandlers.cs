/*
 * Quad-tree item handlers that apply area damage, one for a splash projectile and one for a
 * rolling, bouncing spell. SplashDamageCollisionContext bundles the projectile, its template and
 * the parts of BattleProcessContext the splash handler reads, so one stateless handler can serve
 * any projectile. RollAndBounceCollisionHandler keeps the spell, its template and the owner's
 * snake in fields instead, so SetStates has to run before a search hands it items. Both turn hero
 * and tower items into a HeroTO, damage it through HeroService and enqueue a DamageHeroesEvent
 * with the amount HeroService reports.
 */
using common;
using snake.gameconfig;
using snake.gameconfig.spells;
using snake.model;
using snake.model.spells;
using System.Collections.Generic;

/// <summary>
/// context for the SplashDamageSpell Collision handling
/// </summary>
public class SplashDamageCollisionContext {
    public readonly int mappedPlayerId;
    public readonly ProjectileTO projectile;
    public readonly ProjectileTemplate projectileTemplate;

    public readonly System.Collections.Generic.Queue<ActionEvent> actionEvents;
    public readonly BattleModelHelper battleModelHelper;
    public readonly MapTemplate mapTemplate;
    public readonly HeroService heroService;
    public readonly Dictionary<int, PlayerTeamTO> teams;
    public readonly BattleProcessContext processContext;

    /// <summary>
    /// The queue and team map fields hold the same objects as processContext, so events enqueued
    /// through this context land in processContext.actionEvents.
    /// </summary>
    public SplashDamageCollisionContext(int mappedPlayerId, ProjectileTO projectile, ProjectileTemplate projectileTemplate, BattleProcessContext processContext) {
        this.mappedPlayerId = mappedPlayerId;
        this.projectile = projectile;
        this.projectileTemplate = projectileTemplate;

        this.actionEvents = processContext.actionEvents;
        this.battleModelHelper = processContext.repositoryFactory.battleModelHelper;
        this.mapTemplate = processContext.tickConstants.mapTemplate;
        this.heroService = processContext.repositoryFactory.heroService;
        this.teams = processContext.progress.teams;
        this.processContext = processContext;
    }
}

/// <summary>
/// Handler for the SplashDamageSpell Collision handling
/// </summary>
public class SplashDamageCollisionHandler : NGQuadTreeItemHandler<SplashDamageCollisionContext> {

    public SplashDamageCollisionHandler() {
    }

    /// <summary>
    /// Returns false only when the item is neither a hero nor a tower that yields a hero. Every
    /// resolved hero or tower returns true, damaged or not, and heroes that ArePlayersOnSameTeam
    /// puts on the caster's team take no damage.
    /// </summary>
    public bool ApplyFoundItem(SplashDamageCollisionContext context, NGQuadTreeItem item) {
        HeroTO collidedHero = null;
        if (item is HeroNGCollidable) {
            collidedHero = ((HeroNGCollidable)item).GetHeroTO();
        } else if (item is TowerNGCollidable) {
            collidedHero = ((TowerNGCollidable)item).GetHeroTO(context.processContext);
        }

        if (collidedHero == null) {
            return false;
        }

        if (context.battleModelHelper.ArePlayersOnSameTeam(context.teams, collidedHero.mappedPlayerId, context.mappedPlayerId) == false) {
            // Damage falls off linearly from full at the centre to zero at the radius. Example:
            // radius 1000, hero 250 away and projectile damage 80 give 750 * 80 / 1000 = 60.
            long distanceFromCenter = context.projectile.damageRadius - (collidedHero.position - context.projectile.position).Magnitude();
            // Round it off to a smaller integer (floor).
            int damage = (int)(distanceFromCenter * context.projectile.damage / context.projectile.damageRadius);
            if (damage > context.projectile.damage) {
                damage = context.projectile.damage;
            }
            int damageOnHero = context.heroService.DamageHero(context.processContext, collidedHero, damage, context.mappedPlayerId);
            // The event carries the amount DamageHero returned, not the computed damage.
            context.actionEvents.Enqueue(new DamageHeroesEvent(collidedHero.heroId, damageOnHero));
        }
        return true;
    }
}

/// <summary>
/// Handles what a rolling spell runs into: enemy heroes and towers take collision damage, and each
/// such hit turns the owner's snake around and counts one bounce.
/// </summary>
public class RollAndBounceCollisionHandler : NGQuadTreeItemHandler<BattleProcessContext> {

    private RollAndBounceSpellTO spell;
    private RollAndBounceSpellTemplate template;
    private SnakeTO spellOwnerSnake;

    public RollAndBounceCollisionHandler() {
    }

    /// <summary>
    /// Must be called before the handler is used in a search, because ApplyFoundItem and its
    /// helpers read these fields directly.
    /// </summary>
    public void SetStates(RollAndBounceSpellTO spell, RollAndBounceSpellTemplate template, SnakeTO spellOwnerSnake) {
        this.spell = spell;
        this.template = template;
        this.spellOwnerSnake = spellOwnerSnake;
    }

    /// <summary>
    /// A hero still inside its no-collision window, or an enemy hero that was hit, gives false; the
    /// owner's own or a friendly hero, a tower and any other item give true. This method hits
    /// towers with no team check.
    /// </summary>
    public bool ApplyFoundItem(BattleProcessContext context, NGQuadTreeItem item) {
        if (item is HeroNGCollidable) {
            HeroNGCollidable heroCollidable = item as HeroNGCollidable;
            HeroTO collidedHero = heroCollidable.GetHeroTO();

            if (collidedHero.noCollisionUntilTick > context.progress.tickNum) {
                return false;
            }

            // The owner's own heroes are excluded by player id first, then teammates through the
            // team map.
            if (collidedHero.mappedPlayerId != spell.mappedOwnerPlayerId && context.repositoryFactory.battleModelHelper.ArePlayersOnSameTeam(context.progress.teams, collidedHero.mappedPlayerId, spell.mappedOwnerPlayerId) == false) {
                CollideWithSnakeHero(context, collidedHero);
                return false;
            }
        } else if (item is TowerNGCollidable) {
            TowerNGCollidable tower = item as TowerNGCollidable;
            HeroTO towerTO = tower.GetHeroTO(context);
            CollideWithTower(context, towerTO);
        }
            
        return true;
    }

    private void CollideWithSnakeHero(BattleProcessContext context, HeroTO collidedHero) {
        SnakeTO collidedSnake = context.LookupSnakeById(collidedHero.belongsTOSnakeId);
        
        // The cast gives null when the configured stats for this template and level are not
        // RollAndBounceSpellStats, and then there is no damage and no bounce.
        RollAndBounceSpellStats spellStats = context.repositoryFactory.battleConfigHandler.config.GetSpellStats(spell.templateId, spell.spellLevel) as RollAndBounceSpellStats;

        if (spellStats != null) {
            // Hitting the leader always dizzies the snake but deals damage only while the leader
            // is not protected; hitting any other hero always deals damage.
            if (collidedSnake.GetSnakeLeader().heroId == collidedHero.heroId) {
                //Collided on Leader
                // Dizzy collided snake
                context.repositoryFactory.snakeService.CollideDizzySnake(context, collidedSnake, true);
                if (!context.repositoryFactory.snakeService.IsLeaderProtected(collidedSnake)) {
                    DamageHeroesFromCollidedOne(collidedSnake, collidedHero, spellStats, context);
                }
            } else {
                DamageHeroesFromCollidedOne(collidedSnake, collidedHero, spellStats, context);
            }

            // Example of the cooldown: a hit at tick 300 with bounceIntervalTicks 15 makes the
            // spell available again at 315.
            context.repositoryFactory.snakeService.TurnOppositeDirection(spellOwnerSnake);
            spell.currentNumberOfBounces++;
            spell.nextTickToBecomeAvailable = context.progress.tickNum + template.bounceIntervalTicks;
        }
    }

    private void CollideWithTower(BattleProcessContext context, HeroTO collidedHero) {
        if (collidedHero == null) {
            return;
        }

        RollAndBounceSpellStats spellStats = context.repositoryFactory.battleConfigHandler.config.GetSpellStats(spell.templateId, spell.spellLevel) as RollAndBounceSpellStats;
        if (spellStats != null) {
            int damageOnHero = context.repositoryFactory.heroService.DamageHero(context, collidedHero, spellStats.damageOnCollision, spellOwnerSnake.mappedPlayerId);
            context.actionEvents.Enqueue(new DamageHeroesEvent(collidedHero.heroId, damageOnHero));

            context.repositoryFactory.snakeService.TurnOppositeDirection(spellOwnerSnake);
            spell.currentNumberOfBounces++;
            spell.nextTickToBecomeAvailable = context.progress.tickNum + template.bounceIntervalTicks;
        }
    }

    /// <summary>
    /// Damages the hit hero and every hero after it in the snake's list, leaving the ones before it
    /// alone. Example: heroes [A, B, C, D] hit at C damages C and D; if the hit hero is not in the
    /// list, nobody is damaged.
    /// </summary>
    private void DamageHeroesFromCollidedOne(SnakeTO collidedSnake, HeroTO fromCollidedHero, RollAndBounceSpellStats spellStats, BattleProcessContext context) {
        bool hitPointPassed = false;
        for (int i = 0; i < collidedSnake.heroes.Count; i++) {
            HeroTO tempHero = collidedSnake.heroes[i];
            if (fromCollidedHero.heroId == tempHero.heroId) {
                hitPointPassed = true;
            }
            if (hitPointPassed) {
                // The damage is credited to the spell owner.
                int dmgAmount = context.repositoryFactory.heroService.DamageHero(context, tempHero, spellStats.damageOnCollision, spellOwnerSnake.mappedPlayerId);
                context.actionEvents.Enqueue(new DamageHeroesEvent(tempHero.heroId, dmgAmount));
            }
        }
    }

}
