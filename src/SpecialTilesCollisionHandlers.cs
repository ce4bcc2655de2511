/*
 * Quad-tree item handlers for special map tiles: flame tiles damage every hero on them, healing
 * tiles heal heroes on the tile owner's team, and lightning tiles damage heroes of other teams by
 * a share of their full health. Each handler takes its tile settings at construction and acts only
 * on hero items, ignoring towers and anything else, and each ApplyFoundItem returns true. The
 * flame and lightning handlers also collect what they hit in public collections that the caller
 * can read after the search.
 */
using snake.gameconfig;
using snake.model;
using System.Collections.Generic;
using common;

/// <summary>
/// Simple class for flame tile collision handler. It stores list of damaged hero for replay animation purposes
/// </summary>
public class FlameTileCollisionHandler : NGQuadTreeItemHandler<BattleProcessContext> {

    int damage;

    public readonly List<HeroTO> damagedHeroes;

    public FlameTileCollisionHandler(int damage) {
        this.damage = damage;
        // Nothing in this class clears the list, and a hero found twice is added twice.
        this.damagedHeroes = new List<HeroTO>(10);
    }

    #region NGQuadTreeItemHandler

    public bool ApplyFoundItem(BattleProcessContext context, NGQuadTreeItem item) {
        if (item is HeroNGCollidable) {
            HeroNGCollidable collidable = item as HeroNGCollidable;
            HeroTO collidedHero = collidable.GetHeroTO();

            damagedHeroes.Add(collidedHero);

            // InvalidMappedPlayerId is passed as the attacker's player id for tile damage, in the same
            // way the lightning tile does.
            int damaged = context.repositoryFactory.heroService.DamageHero(context, collidedHero, damage, GameConfigConstants.InvalidMappedPlayerId);
            context.actionEvents.Enqueue(new DamageHeroesEvent(collidedHero.heroId, damaged));
        }
        return true;
    }

    #endregion
}

/// <summary>
/// Simple class for healing tile collision handler.
/// </summary>
public class HealingTileCollisionHandler : NGQuadTreeItemHandler<BattleProcessContext> {

    int healingAmountPercentage;
    int tileMappedPlayerId;

    public HealingTileCollisionHandler(int healingAmountPercentage, int mappedPlayerId) {
        this.healingAmountPercentage = healingAmountPercentage;
        this.tileMappedPlayerId = mappedPlayerId;
    }

    #region NGQuadTreeItemHandler

    /// <summary>
    /// Heals only when the tile owner and the hero are on the same team; other heroes pass through
    /// unchanged.
    /// </summary>
    public bool ApplyFoundItem(BattleProcessContext context, NGQuadTreeItem item) {
        if (item is HeroNGCollidable) {
            HeroNGCollidable collidable = item as HeroNGCollidable;
            HeroTO collidedHero = collidable.GetHeroTO();
     
            bool arePlayersOnSameTeam = context.repositoryFactory.battleModelHelper.ArePlayersOnSameTeam(context.progress.teams, tileMappedPlayerId, collidedHero.mappedPlayerId);

            if (arePlayersOnSameTeam == true) {

                // The event reports the amount HealHeroByPercentage returned.
                int healed = context.repositoryFactory.heroService.HealHeroByPercentage(collidedHero, healingAmountPercentage);


                context.actionEvents.Enqueue(new HeroHealEvent(-1, collidedHero.heroId, healed));

                return true;
            }
        }
        // Returns true for every item, so the search goes on to later items.
        return true;
    }

    #endregion
}

/// <summary>
/// Simple class for lightning tile collision handler. It stores list of damaged hero and snakes for replay animation purposes
/// </summary>
public class LightningTileCollisionHandler : NGQuadTreeItemHandler<BattleProcessContext> {

    int damagePercentage;
    int tileBelongsToMappedPlayerId;   

    /// <summary>
    /// Keyed by hero id. Dictionary.Add throws if the same hero is found again before Reset, so
    /// Reset has to run between searches that may meet the same hero.
    /// </summary>
    public readonly Dictionary<int, HeroTO> damagedHeroes = new Dictionary<int, HeroTO>();
    /// <summary>
    /// Ids of the snakes that own damaged heroes; the set keeps each snake once even when several
    /// of its heroes are hit.
    /// </summary>
    public readonly HashSet<int> snakes = new HashSet<int>();

    public LightningTileCollisionHandler(int damagePercentage, int tileBelongsToMappedPlayerId) {
        this.damagePercentage = damagePercentage;
        this.tileBelongsToMappedPlayerId = tileBelongsToMappedPlayerId;
    }

    public void Reset() {
        damagedHeroes.Clear();
        snakes.Clear();
    }

    #region NGQuadTreeItemHandler

    public bool ApplyFoundItem(BattleProcessContext context, NGQuadTreeItem item) {
        if (item is HeroNGCollidable) {
            HeroNGCollidable collidable = item as HeroNGCollidable;
            HeroTO collidedHero = collidable.GetHeroTO();

            bool arePlayersOnSameTeam = context.repositoryFactory.battleModelHelper.ArePlayersOnSameTeam(context.progress.teams, tileBelongsToMappedPlayerId, collidedHero.mappedPlayerId);

            if (arePlayersOnSameTeam == false) {
                damagedHeroes.Add(collidedHero.heroId, collidedHero);
                snakes.Add(collidedHero.belongsTOSnakeId);

                HeroLevelTemplate heroLevelTemplate = context.repositoryFactory.battleConfigHandler.config.GetHeroLevelTemplate(collidedHero.templateId, collidedHero.heroLevel);
                // Damage is a share of the full health from the hero's level template, not of its
                // current health: health 800 at 25 percent gives 800 * 25 / 100 = 200, truncated
                // by integer division.
                int damage = heroLevelTemplate.health * damagePercentage / 100;
                // As with the flame tile, no player is credited with this damage.
                int damaged = context.repositoryFactory.heroService.DamageHero(context, collidedHero, damage, GameConfigConstants.InvalidMappedPlayerId);
                context.actionEvents.Enqueue(new DamageHeroesEvent(collidedHero.heroId, damaged));
            }
        }

        return true;
    }

    #endregion
}
