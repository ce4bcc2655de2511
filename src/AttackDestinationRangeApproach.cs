using System.Collections.Generic;
using snake.gameconfig;
using snake.model;

/// <summary>
/// RANGED_DESTINATION: shoots a projectile at the spot where the nearest enemy stands; it flies
/// there and ends (an AREA or SPLASH projectile blasts the spot). MissileRainSpellTO shoots its
/// missiles through ShootToDestination too.
/// </summary>
public class AttackDestinationRangeApproach : AttackApproach
{
	private readonly BattleConfigHandler battleConfigHandler;
	private readonly ProjectileService projectileService;

	public AttackDestinationRangeApproach(AttackerService attackerService, HeroService heroService, BattleConfigHandler battleConfigHandler,
		ProjectileService projectileService) : base(attackerService, heroService)
	{
		this.battleConfigHandler = battleConfigHandler;
		this.projectileService = projectileService;
	}

	public override bool Attack(AttackApproachContext context, BoundingBoxTO attackArea)
	{
		List<HeroTO> enemies = attackerService.FindHeroesInArea(context.battleProcessContext, context.attacker, attackArea, false);
		if (enemies.Count == 0)
		{
			return false;
		}
		BattleProcessContext processContext = context.battleProcessContext;
		ProjectileTO projectile = ShootToDestination(processContext.tickConstants, processContext.progress, context.attacker,
			enemies[0].position.Clone(), processContext.actionEvents, heroService.GetHeroAttackPower(context.attacker),
			context.attackerTemplate.projectileTemplateId, false);
		if (projectile == null)
		{
			return false;
		}
		EnqueueAttackEvent(context, null);
		return true;
	}

	/// <summary>
	/// Adds a projectile from the hero that ends at the destination and tells the view. Nothing is
	/// shot without a destination or a projectile template. The model has no knockback, so
	/// noKnockback changes nothing here.
	/// </summary>
	public ProjectileTO ShootToDestination(BattleTickConstants tickConstants, BattleOngoingTO progress, HeroTO hero, LongPosition destination,
		Queue<ActionEvent> actionEvents, int damage, string projectileId, bool noKnockback)
	{
		ProjectileTemplate projectileTemplate = battleConfigHandler.config.ProjectileById(projectileId);
		if (destination == null || projectileTemplate == null)
		{
			return null;
		}
		LongPosition direction = (destination - hero.position).Clone().Normalize();
		long distance = LongPosition.Distance(destination, hero.position);
		ProjectileTO projectile = projectileService.AddProjectile(progress, projectileTemplate, hero, hero.position.Clone(), direction, damage, distance, -1);
		actionEvents.Enqueue(new ShootProjectileEvent(projectile.projectileId, true));
		return projectile;
	}
}
