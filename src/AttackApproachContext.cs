using snake.gameconfig;
using snake.model;

/// <summary>
/// What an attack approach works on: the tick's process context and the attacking hero with its
/// template (AttackFightApplier sets them for each attacker).
/// </summary>
public class AttackApproachContext
{
	public readonly BattleProcessContext battleProcessContext;
	public HeroTO attacker;
	public HeroTemplate attackerTemplate;

	public AttackApproachContext(BattleProcessContext battleProcessContext, HeroTO attacker, HeroTemplate attackerTemplate)
	{
		this.battleProcessContext = battleProcessContext;
		this.attacker = attacker;
		this.attackerTemplate = attackerTemplate;
	}
}
