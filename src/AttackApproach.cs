using System.Collections.Generic;
using snake.gameconfig;
using snake.model;

/// <summary>
/// One way of auto attacking (an AttackType): it picks its targets in the attack area and acts on
/// them, and tells whether it attacked.
/// </summary>
public abstract class AttackApproach
{
	protected readonly AttackerService attackerService;
	protected readonly HeroService heroService;

	protected AttackApproach(AttackerService attackerService, HeroService heroService)
	{
		this.attackerService = attackerService;
		this.heroService = heroService;
	}

	public abstract bool Attack(AttackApproachContext context, BoundingBoxTO attackArea);

	/// <summary>
	/// The attack as the view shows it, with the event that follows it after the attack animation
	/// delay.
	/// </summary>
	protected void EnqueueAttackEvent(AttackApproachContext context, ActionEvent nextEvent)
	{
		BattleProcessContext processContext = context.battleProcessContext;
		int delayMs = context.attackerTemplate.attackAnimationDelayTicks * processContext.tickConstants.tickIntervalMs;
		processContext.actionEvents.Enqueue(new HeroAttackEvent(context.attacker.heroId, context.attackerTemplate, delayMs, nextEvent));
	}
}

/// <summary>
/// MELEE: hits the nearest enemy in the area at once with the attacker's attack power.
/// </summary>
public class AttackMeleeApproach : AttackApproach
{
	public AttackMeleeApproach(AttackerService attackerService, HeroService heroService) : base(attackerService, heroService)
	{
	}

	public override bool Attack(AttackApproachContext context, BoundingBoxTO attackArea)
	{
		List<HeroTO> enemies = attackerService.FindHeroesInArea(context.battleProcessContext, context.attacker, attackArea, false);
		if (enemies.Count == 0)
		{
			return false;
		}
		HeroTO target = enemies[0];
		int damage = heroService.DamageHero(context.battleProcessContext, target, heroService.GetHeroAttackPower(context.attacker), context.attacker.mappedPlayerId);
		EnqueueAttackEvent(context, new DamageHeroesEvent(target.heroId, damage));
		return true;
	}
}

/// <summary>
/// RANGED and ACCURATE_RANGED: shoots a projectile of the attacker's template at the nearest
/// enemy (RANGED_MULTIPLE: at every enemy in the area); it damages on arrival. An accurate
/// projectile follows its target.
/// </summary>
public class AttackRangeApproach : AttackApproach
{
	private readonly BattleConfigHandler battleConfigHandler;
	private readonly ProjectileService projectileService;
	private readonly bool followTarget;
	private readonly bool everyTarget;

	public AttackRangeApproach(AttackerService attackerService, HeroService heroService, BattleConfigHandler battleConfigHandler,
		ProjectileService projectileService, bool followTarget, bool everyTarget) : base(attackerService, heroService)
	{
		this.battleConfigHandler = battleConfigHandler;
		this.projectileService = projectileService;
		this.followTarget = followTarget;
		this.everyTarget = everyTarget;
	}

	public override bool Attack(AttackApproachContext context, BoundingBoxTO attackArea)
	{
		List<HeroTO> enemies = attackerService.FindHeroesInArea(context.battleProcessContext, context.attacker, attackArea, false);
		ProjectileTemplate projectileTemplate = battleConfigHandler.config.ProjectileById(context.attackerTemplate.projectileTemplateId);
		if (enemies.Count == 0 || projectileTemplate == null)
		{
			return false;
		}
		int targets = everyTarget ? enemies.Count : 1;
		for (int i = 0; i < targets; i++)
		{
			HeroTO attacker = context.attacker;
			LongPosition direction = (enemies[i].position - attacker.position).Clone().Normalize();
			long distance = LongPosition.Distance(enemies[i].position, attacker.position);
			ProjectileTO projectile = projectileService.AddProjectile(context.battleProcessContext.progress, projectileTemplate, attacker,
				attacker.position.Clone(), direction, heroService.GetHeroAttackPower(attacker), distance, -1);
			if (followTarget)
			{
				projectile.currentFollowingHeroId = enemies[i].heroId;
			}
			EnqueueAttackEvent(context, new ShootProjectileEvent(projectile.projectileId, false));
		}
		return true;
	}
}

/// <summary>
/// HEAL_SINGLE heals the most hurt ally in the area (the attacker included), HEAL_ALL every hurt
/// one, by the attacker's attack power.
/// </summary>
public class AttackHealApproach : AttackApproach
{
	private readonly bool healAll;

	public AttackHealApproach(AttackerService attackerService, HeroService heroService, bool healAll) : base(attackerService, heroService)
	{
		this.healAll = healAll;
	}

	public override bool Attack(AttackApproachContext context, BoundingBoxTO attackArea)
	{
		List<HeroTO> hurt = attackerService.FindHeroesInArea(context.battleProcessContext, context.attacker, attackArea, true)
			.FindAll(heroService.IsDamaged);
		if (hurt.Count == 0)
		{
			return false;
		}
		if (!healAll)
		{
			// The lowest share of health left goes first; the nearest among equals.
			HeroTO mostHurt = hurt[0];
			for (int i = 1; i < hurt.Count; i++)
			{
				if ((long)hurt[i].hp * heroService.GetHeroMaxHealth(mostHurt) < (long)mostHurt.hp * heroService.GetHeroMaxHealth(hurt[i]))
				{
					mostHurt = hurt[i];
				}
			}
			hurt = new List<HeroTO> { mostHurt };
		}
		for (int i = 0; i < hurt.Count; i++)
		{
			int healed = heroService.HealHero(hurt[i], heroService.GetHeroAttackPower(context.attacker));
			EnqueueAttackEvent(context, new HeroHealEvent(context.attacker.heroId, hurt[i].heroId, healed));
		}
		return true;
	}
}
