using System.Collections.Generic;
using snake.gameconfig;
using snake.gameconfig.spells;
using snake.model;
using snake.model.spells;

/// <summary>
/// Lets one hero auto attack: once its cooldown is over, it attacks in its attack area the way
/// its template's attack type says, or casts its auto-attack spell at the nearest enemy there.
/// An attack starts the cooldown again (at least BattleConfig.minimumAttackCooldownTicks).
/// </summary>
public class AttackFightApplier
{
	public readonly AttackApproachService attackApproachService;
	private readonly AttackingAreaService attackingAreaService;
	private readonly BattleModelHelper battleModelHelper;

	public AttackFightApplier(AttackingAreaService attackingAreaService, AttackApproachService attackApproachService, BattleModelHelper battleModelHelper)
	{
		this.attackingAreaService = attackingAreaService;
		this.attackApproachService = attackApproachService;
		this.battleModelHelper = battleModelHelper;
	}

	public void ApplyFight(HeroTO attacker, AttackApproachContext context)
	{
		BattleProcessContext processContext = context.battleProcessContext;
		int tickNum = processContext.progress.tickNum;
		if (attacker.hp <= 0 || attacker.actionAvailabeTick > tickNum || attacker.noAutoAttackUntilTick > tickNum)
		{
			return;
		}
		BattleRepositoryFactory factory = processContext.repositoryFactory;
		HeroTemplate template = factory.battleConfigHandler.config.HeroById(attacker.templateId);
		if (template == null)
		{
			return;
		}
		context.attacker = attacker;
		context.attackerTemplate = template;
		BoundingBoxTO attackArea = attackingAreaService.GenerateAttackingAreas(attacker);

		bool attacked;
		if (!string.IsNullOrEmpty(template.autoAttackSpellId))
		{
			attacked = CastAutoAttackSpell(context, attackArea);
		}
		else
		{
			AttackApproach approach = attackApproachService.GetAttackApproach(template.attackType);
			attacked = approach != null && approach.Attack(context, attackArea);
		}

		if (attacked)
		{
			int cooldown = factory.heroService.GetHeroAttackCooldownTicks(attacker);
			int minimumCooldown = factory.battleConfigHandler.config.root.battleConfig.minimumAttackCooldownTicks;
			attacker.actionAvailabeTick = tickNum + (cooldown > minimumCooldown ? cooldown : minimumCooldown);
		}
	}

	private bool CastAutoAttackSpell(AttackApproachContext context, BoundingBoxTO attackArea)
	{
		BattleProcessContext processContext = context.battleProcessContext;
		SpellTemplate spellTemplate = processContext.repositoryFactory.battleConfigHandler.config.GetSpellTemplate(context.attackerTemplate.autoAttackSpellId);
		List<HeroTO> enemies = processContext.repositoryFactory.attackerService.FindHeroesInArea(processContext, context.attacker, attackArea, false);
		if (spellTemplate == null || enemies.Count == 0)
		{
			return false;
		}
		// The spell is aimed at the nearest enemy up front (a ranged shot otherwise picks its own in its template's area).
		SpellTO spell = processContext.repositoryFactory.spellRepository.CastSpell(spellTemplate, context.attacker, processContext, enemies[0].position.Clone());
		spell.InitTargetHero(enemies[0]);
		processContext.actionEvents.Enqueue(new HeroAttackEvent(context.attacker.heroId, context.attackerTemplate, 0, null));
		return true;
	}
}
