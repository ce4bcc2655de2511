using snake.model;

/// <summary>
/// Builds the area a hero attacks in, for one AttackAngle, at the given range.
/// </summary>
public abstract class AttackingAreaGenerator
{
	public abstract BoundingBoxTO GenerateAttackingBoundingBox(HeroTO hero, int radius);
}

/// <summary>
/// FULL_360: the square round the hero.
/// </summary>
public class AttackingAreaGeneratorFull360 : AttackingAreaGenerator
{
	public override BoundingBoxTO GenerateAttackingBoundingBox(HeroTO hero, int radius)
	{
		return new BoundingBoxTO(hero.position, radius);
	}
}

/// <summary>
/// FRONT_180: the half square ahead of the hero, radius deep and twice radius wide.
/// </summary>
public class AttackingAreaGeneratorFront180 : AttackingAreaGenerator
{
	public override BoundingBoxTO GenerateAttackingBoundingBox(HeroTO hero, int radius)
	{
		return new BoundingBoxTO(hero.position, hero.direction, radius, 2L * radius);
	}
}

/// <summary>
/// BACK: the half square behind the hero.
/// </summary>
public class AttackingAreaGeneratorBack : AttackingAreaGenerator
{
	private readonly DirectionService directionService;

	public AttackingAreaGeneratorBack(DirectionService directionService)
	{
		this.directionService = directionService;
	}

	public override BoundingBoxTO GenerateAttackingBoundingBox(HeroTO hero, int radius)
	{
		return new BoundingBoxTO(hero.position, directionService.GetOppositeDirectionFromCurrent(hero.direction), radius, 2L * radius);
	}
}

/// <summary>
/// SIDES: a strip across the hero's heading, radius to either side and 1000 thick.
/// </summary>
public class AttackingAreaGeneratorSides : AttackingAreaGenerator
{
	public override BoundingBoxTO GenerateAttackingBoundingBox(HeroTO hero, int radius)
	{
		bool vertical = hero.direction == snake.gameconfig.Direction.North || hero.direction == snake.gameconfig.Direction.South;
		return vertical ? new BoundingBoxTO(hero.position, 2L * radius, 1000L) : new BoundingBoxTO(hero.position, 1000L, 2L * radius);
	}
}

/// <summary>
/// CODE_FRONT_CENTRAL_POINT: the box HeroService.CalculateAttackingBoundingBox focuses ahead of
/// the hero; its corner (x, y) is the point in front that code aims at.
/// </summary>
public class AttackingAreaGeneratorFrontCentral : AttackingAreaGenerator
{
	private readonly HeroService heroService;
	private readonly DirectionService directionService;

	public AttackingAreaGeneratorFrontCentral(HeroService heroService, DirectionService directionService)
	{
		this.heroService = heroService;
		this.directionService = directionService;
	}

	public override BoundingBoxTO GenerateAttackingBoundingBox(HeroTO hero, int radius)
	{
		return heroService.CalculateAttackingBoundingBox(hero.position, directionService.ConvertDirectionToPosition(hero.direction), radius);
	}
}
