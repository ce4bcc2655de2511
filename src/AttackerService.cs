using System.Collections.Generic;
using common;
using snake.gameconfig;
using snake.model;

/// <summary>
/// Walks every hero that can auto attack this tick (the heroes of live snakes, then towers and
/// bases) and finds the heroes inside an attack area.
/// </summary>
public class AttackerService
{
	private readonly SnakeService snakeService;
	private readonly HeroService heroService;
	private readonly BattleModelHelper battleModelHelper;
	private readonly List<NGQuadTreeItem> foundItems = new List<NGQuadTreeItem>();

	public AttackerService(SnakeService snakeService, HeroService heroService, BattleModelHelper battleModelHelper)
	{
		this.snakeService = snakeService;
		this.heroService = heroService;
		this.battleModelHelper = battleModelHelper;
	}

	/// <summary>
	/// Hands each attacker to the applier in a fixed order (snakes, then towers, then bases, each
	/// in list order), so a replay attacks in the same order.
	/// </summary>
	public void IterateAllAttackers(AttackFightApplier attackFightApplier, AttackApproachContext attackApproachContext)
	{
		BattleOngoingTO progress = attackApproachContext.battleProcessContext.progress;
		for (int i = 0; i < progress.snakes.Count; i++)
		{
			SnakeTO snakeTO = progress.snakes[i];
			// A snake waiting to respawn does not fight.
			if (snakeTO.respawnTick != 0)
			{
				continue;
			}
			for (int j = 0; j < snakeTO.heroes.Count; j++)
			{
				attackFightApplier.ApplyFight(snakeTO.heroes[j], attackApproachContext);
			}
		}
		for (int i = 0; i < progress.towers.Count; i++)
		{
			attackFightApplier.ApplyFight(progress.towers[i], attackApproachContext);
		}
		for (int i = 0; i < progress.bases.Count; i++)
		{
			attackFightApplier.ApplyFight(progress.bases[i], attackApproachContext);
		}
	}

	/// <summary>
	/// The living heroes and towers inside the area that are enemies of the attacker (allies when
	/// allies is set, the attacker included), nearest first; invisible enemies are not seen.
	/// </summary>
	public List<HeroTO> FindHeroesInArea(BattleProcessContext context, HeroTO attacker, BoundingBoxTO area, bool allies)
	{
		List<HeroTO> heroes = new List<HeroTO>();
		HashSet<int> heroIds = new HashSet<int>();
		foundItems.Clear();
		context.heroesCollisionRepository.FindCollisions(area, foundItems);
		for (int i = 0; i < foundItems.Count; i++)
		{
			AttackableHeroTarget target = foundItems[i] as AttackableHeroTarget;
			HeroTO hero = target != null ? target.GetHeroTO(context) : null;
			if (hero == null || hero.hp <= 0 || heroIds.Contains(hero.heroId))
			{
				continue;
			}
			bool isAlly = hero.mappedPlayerId == attacker.mappedPlayerId
				|| battleModelHelper.ArePlayersOnSameTeam(context.progress.teams, hero.mappedPlayerId, attacker.mappedPlayerId);
			if (isAlly != allies || (!allies && heroService.IsHeroInvisible(hero)))
			{
				continue;
			}
			heroIds.Add(hero.heroId);
			heroes.Add(hero);
		}
		heroes.Sort((a, b) =>
		{
			int byDistance = LongPosition.Distance(a.position, attacker.position).CompareTo(LongPosition.Distance(b.position, attacker.position));
			return byDistance != 0 ? byDistance : a.heroId.CompareTo(b.heroId);
		});
		return heroes;
	}
}
