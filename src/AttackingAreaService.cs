/*
 * Picks the area a hero auto attacks in. The constructor registers one AttackingAreaGenerator for
 * each of five AttackAngle values. GenerateAttackingAreas looks up the hero's template by
 * templateId in the battle config, takes the generator for the template's attack angle, and hands
 * it the hero and its attack range.
 */
using System.Collections.Generic;
using snake.gameconfig;
using snake.model;

/// <summary>
/// The area a hero auto attacks in: its template's attack angle at its attack range.
/// </summary>
public class AttackingAreaService
{
	private readonly HeroService heroService;
	private readonly BattleConfigHandler battleConfigHandler;
	/// <summary>
	/// Filled once in the constructor with one entry per registered angle, and not changed
	/// afterwards.
	/// </summary>
	private readonly Dictionary<AttackAngle, AttackingAreaGenerator> generators = new Dictionary<AttackAngle, AttackingAreaGenerator>();

	public AttackingAreaService(HeroService heroService, DirectionService directionService, BattleConfigHandler battleConfigHandler)
	{
		this.heroService = heroService;
		this.battleConfigHandler = battleConfigHandler;
		generators[AttackAngle.FULL_360] = new AttackingAreaGeneratorFull360();
		generators[AttackAngle.SIDES] = new AttackingAreaGeneratorSides();
		generators[AttackAngle.FRONT_180] = new AttackingAreaGeneratorFront180();
		generators[AttackAngle.BACK] = new AttackingAreaGeneratorBack(directionService);
		generators[AttackAngle.CODE_FRONT_CENTRAL_POINT] = new AttackingAreaGeneratorFrontCentral(heroService, directionService);
	}

	public BoundingBoxTO GenerateAttackingAreas(HeroTO hero)
	{
		HeroTemplate heroTemplate = battleConfigHandler.config.HeroById(hero.templateId);
		// The attack range is cast to int because every generator takes an int radius.
		return GetAttackAreaGenerator(heroTemplate.attackAngle).GenerateAttackingBoundingBox(hero, (int)heroService.GetHeroAttackRange(hero));
	}

	public AttackingAreaGenerator GetAttackAreaGenerator(AttackAngle attackAngle)
	{
		AttackingAreaGenerator generator;
		// When the angle has no entry, TryGetValue leaves generator null, so the caller gets null
		// rather than an exception.
		generators.TryGetValue(attackAngle, out generator);
		return generator;
	}
}
