/*
 * Builds one approach for each attack type up front, all sharing the given services, and looks
 * them up by type. RANGED, ACCURATE_RANGED and RANGED_MULTIPLE share one class told apart by its
 * flags, and so do the two heal types.
 */
using System.Collections.Generic;
using snake.gameconfig;

/// <summary>
/// Hands out the attack approach for each AttackType.
/// </summary>
public class AttackApproachService
{
	private readonly Dictionary<AttackType, AttackApproach> approaches = new Dictionary<AttackType, AttackApproach>();

	public AttackApproachService(HeroService heroService, BattleConfigHandler battleConfigHandler, AttackerService attackerService,
		ProjectileService projectileService, SnakeService snakeService)
	{
		approaches[AttackType.MELEE] = new AttackMeleeApproach(attackerService, heroService);
		// The two flags are followTarget and then everyTarget.
		approaches[AttackType.RANGED] = new AttackRangeApproach(attackerService, heroService, battleConfigHandler, projectileService, false, false);
		approaches[AttackType.ACCURATE_RANGED] = new AttackRangeApproach(attackerService, heroService, battleConfigHandler, projectileService, true, false);
		approaches[AttackType.RANGED_MULTIPLE] = new AttackRangeApproach(attackerService, heroService, battleConfigHandler, projectileService, false, true);
		approaches[AttackType.RANGED_DESTINATION] = new AttackDestinationRangeApproach(attackerService, heroService, battleConfigHandler, projectileService);
		// The flag is healAll: false heals only the most hurt ally, true heals every hurt one.
		approaches[AttackType.HEAL_SINGLE] = new AttackHealApproach(attackerService, heroService, false);
		approaches[AttackType.HEAL_ALL] = new AttackHealApproach(attackerService, heroService, true);
	}

	public AttackApproach GetAttackApproach(AttackType attackType)
	{
		AttackApproach approach;
		// A type with no entry gives null, which AttackFightApplier treats as no attack.
		approaches.TryGetValue(attackType, out approach);
		return approach;
	}
}
