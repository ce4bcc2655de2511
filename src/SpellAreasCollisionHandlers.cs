/*
 * Checks whether an enemy hero or tower lies inside a spell's area. SpellAreaCollisionContext
 * carries the caster's player, hero and snake ids along with the battle context, and
 * SpellAreaCollisionHandler holds the spell template and turns each quad-tree item into a HeroTO.
 * The handler returns false for the first enemy it is given and true for anything else.
 */
using common;
using snake.gameconfig;
using snake.gameconfig.spells;
using snake.model;
using System.Collections.Generic;

public class SpellAreaCollisionContext {
    public readonly BattleProcessContext battleProcessContext;
    public readonly string spellTemplate;

    public readonly int heroId;
    public readonly int snakeId;
    public readonly int mappedPlayerId;
    public bool isSpellAreaDisplayed;

    public SpellAreaCollisionContext(BattleProcessContext battleProcessContext, int mappedPlayerId, string spellTemplate, int heroId, int snakeId) {
        this.battleProcessContext = battleProcessContext;
        this.spellTemplate = spellTemplate;
        this.heroId = heroId;
        this.snakeId = snakeId;
        this.mappedPlayerId = mappedPlayerId;
    }
}

public class SpellAreaCollisionHandler : NGQuadTreeItemHandler<SpellAreaCollisionContext> {
    private SpellTemplate spellTemplate;

    public SpellAreaCollisionHandler(SpellTemplate spellTemplate) {
        this.spellTemplate = spellTemplate;
    }

    /// <summary>
    /// Forwards to Apply, so the same check can run outside a quad-tree search.
    /// </summary>
    public bool ApplyFoundItem(SpellAreaCollisionContext context, NGQuadTreeItem collidable) {
        return Apply(context, collidable);
    }

    /// <summary>
    /// An item that gives no hero, the caster's own heroes and teammates all give true; an enemy
    /// hero or tower gives false whatever the template's target type.
    /// </summary>
    public bool Apply(SpellAreaCollisionContext context, NGQuadTreeItem collidable) {

        HeroTO collidedHero = null;
        if (collidable is HeroNGCollidable) {
            collidedHero = ((HeroNGCollidable)collidable).GetHeroTO();
        } else if (collidable is TowerNGCollidable) {
            collidedHero = ((TowerNGCollidable)collidable).GetHeroTO(context.battleProcessContext);
        }

        if (collidedHero == null) {
            return true;
        }

        BattleModelHelper battleModelHelper = context.battleProcessContext.repositoryFactory.battleModelHelper;
        bool isHeroFriendly = battleModelHelper.ArePlayersOnSameTeam(context.battleProcessContext.progress.teams, collidedHero.mappedPlayerId, context.mappedPlayerId);
        List<Vector3D> positions = new List<Vector3D>();

        if (collidedHero.mappedPlayerId != context.mappedPlayerId && !isHeroFriendly) {
            if (spellTemplate.targetType == SpellTargetType.SINGLE) {
                positions.Add(collidedHero.position.GetVector3D());
            } else if (spellTemplate.targetType == SpellTargetType.SNAKE) {
                SnakeTO snake = context.battleProcessContext.LookupSnakeById(collidedHero.belongsTOSnakeId);
                foreach (HeroTO hero in snake.heroes) {
                    positions.Add(hero.position.GetVector3D());
                }
            }

            return false;
        }
        return true;
    }
}
