/*
 * Quad-tree predicate that accepts only heroes controlled by a player other than the stored one
 * and not on that player's team. The instance is shared and IsElementValid reads mappedPlayerId
 * and context, so Reset must set both before each query.
 */
using common;
using snake.model;
public class FirstEnemyHeroPredicate : NGQuadTreePredicate
{
    public readonly BattleModelHelper battleModelHelper;
    public int mappedPlayerId;
	public BattleProcessContext context;

    public FirstEnemyHeroPredicate(BattleModelHelper battleModelHelper)
    {
        this.battleModelHelper = battleModelHelper;
    }

    public void Reset(int mappedPlayerId, BattleProcessContext context) {
        this.mappedPlayerId = mappedPlayerId;
        this.context = context;
    }

    public bool IsElementValid(common.NGQuadTreeItem itemToHandle) {
        // Items that aren't AttackableHeroTarget, or whose HeroTO can't be resolved, are rejected.
        AttackableHeroTarget hero = itemToHandle as AttackableHeroTarget;
        if (hero == null) {
            return false;
        }
        HeroTO heroTO = hero.GetHeroTO(context);
        if (heroTO == null) {
            return false;
        }

		// With a null context the team check is skipped, and only the player-id comparison
		// decides.
		bool isAlly = context != null && battleModelHelper.ArePlayersOnSameTeam(context.progress.teams, mappedPlayerId, heroTO.mappedPlayerId);
        if (heroTO.mappedPlayerId != mappedPlayerId && !isAlly)
        {
            return true;
        }
        return false;
    }
}
