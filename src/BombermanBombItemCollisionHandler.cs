/*
 * Applies a bomb's damage to a hero found by a quad-tree collision query. A hero item gives its
 * hero record directly, and a tower item resolves its record through the context. If that hero is
 * not on the bomb owner's team, it is damaged through the hero service and a damage event is
 * queued. The method returns true for every item.
 */
using common;
using snake.model;
using snake.gameconfig;

public class BombermanBombItemCollisionHandler : NGQuadTreeItemHandler<BattleProcessContext>
{
	private int damage;
	private int ownerPlayerId;

	public BombermanBombItemCollisionHandler(int damage, int ownerPlayerId)
	{
		this.damage = damage;
		this.ownerPlayerId = ownerPlayerId;
	}
	#region NGQuadTreeItemHandler implementation

	public bool ApplyFoundItem (BattleProcessContext context, NGQuadTreeItem item)
	{
		HeroTO attackerHero = null;
		if(item is HeroNGCollidable)
		{

			attackerHero = (item as HeroNGCollidable).GetHeroTO ();
		} else if( item is TowerNGCollidable)
		{
			attackerHero = (item as TowerNGCollidable).GetHeroTO(context);
		}

		if (attackerHero == null) {
			return true;
		}

		if (!context.repositoryFactory.battleModelHelper.ArePlayersOnSameTeam(
                context.progress.teams, attackerHero.mappedPlayerId, ownerPlayerId))
		{
			// apply damage
			int damageApplied = context.repositoryFactory.heroService.DamageHero (context, attackerHero, damage, ownerPlayerId);

			// The event carries the amount HeroService actually applied after defence, beginner
			// scaling and shield, which can be 0.
			context.actionEvents.Enqueue(new DamageHeroesEvent(attackerHero.heroId, damageApplied));
		}


		return true;
	}

	#endregion
}
