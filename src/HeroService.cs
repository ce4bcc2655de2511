/*
 * Computes effective hero stats and changes hero state during a battle. Effective values are base
 * stats plus an optional bonus record, combinedStats, which buffs, shields, invisibility and speed
 * changes write into and create on demand. Damage passes through defence, beginner scaling and the
 * shield before it lowers hp and marks the owning snake as engaged. Healing is capped at max
 * health and skipped for dead heroes. Heroes are built from player init data, NPC templates or
 * clones, and a collision slowdown schedules an action that carries the amount taken off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using common;
using snake.model;
using snake.model.action;
using snake.gameconfig;

public class HeroService
{
    public readonly BattleConfigHandler battleConfigHandler;
    public readonly SpellService spellService;
    public readonly BattleModelHelper battleModelHelper;

    public HeroService(
        BattleConfigHandler battleConfigHandler,
        SpellService spellService,
        BattleModelHelper battleModelHelper)
    {
        this.battleConfigHandler = battleConfigHandler;
        this.spellService = spellService;
        this.battleModelHelper = battleModelHelper;
    }

    /**
	 * Find the hero speed
	 */
    public int GetHeroSpeed(HeroTO hero, int defaultSpeed)
    {
        // A stopped hero returns 0 whatever its speeds. A base speed of 0 falls back to
        // defaultSpeed before the bonus is added, so base 0, default 300 and bonus -50 give 250.
        if (hero.combinedStats != null && hero.combinedStats.isStopped)
        {
            return 0;
        }

        int baseSpeed = hero.stats.heroSpeed;

        if (baseSpeed == 0)
        {
            baseSpeed = defaultSpeed;
        }

        if (hero.combinedStats != null)
        {
            baseSpeed += hero.combinedStats.heroSpeed;
        }

        return baseSpeed;
    }

    public int GetHeroMaxHealth(HeroTO hero)
    {
        // Max health reads only the base stat, so no combinedStats bonus raises it.
        return hero.stats.health;
    }

    public int GetHeroAttackPower(HeroTO hero)
    {
        if (hero == null)
        {
            return 0;
        }

        int baseDamage = hero.stats.attackPower;

        if (hero.combinedStats != null)
        {
            baseDamage += hero.combinedStats.attackPower;
        }

        return baseDamage;
    }

    public int GetHeroDefence(HeroTO hero)
    {
        // Defence comes only from combinedStats, so a hero with no bonus record has 0 defence.
        int defence = 0;
        if (hero != null && hero.combinedStats != null)
        {
            defence += hero.combinedStats.defencePower;
        }
        return defence;
    }

    /**
     * Find the hero attack duration in ticks
     */
    public int GetHeroAttackDurationTicks(HeroTO hero)
    {
        // The duration is read from the hero's config template, not from its stats.
        HeroTemplate heroTemplate = battleConfigHandler.config.HeroById(hero.templateId);

        return heroTemplate.attackDurationTicks;
    }

    public int GetHeroAttackCooldownTicks(HeroTO hero)
    {
        int attackCooldownTicks = hero.stats.attackCooldownTicks;

        // The bonus is added to the base cooldown, so a negative bonus from SetAttackCooldownBuff
        // shortens it.
        if (hero != null && hero.combinedStats != null)
        {
            attackCooldownTicks += hero.combinedStats.attackCooldownTicks;
        }

        return attackCooldownTicks;
    }

    /// <summary>
    /// A negative combined cooldown counts as a boost, as set by SetAttackCooldownBuff.
    /// </summary>
    public bool HasAttackCooldownBoost(HeroTO heroTO)
    {
        if (heroTO.combinedStats == null)
        {
            return false;
        }

        return heroTO.combinedStats.attackCooldownTicks < 0;
    }

    public long GetHeroAttackRange(HeroTO hero)
    {
        // As with attack power, the range is the base stat plus the combinedStats bonus, summed as
        // long.
        long attackRange = hero.stats.attackRange;

        if (hero != null && hero.combinedStats != null)
        {
            attackRange += hero.combinedStats.attackRange;
        }

        return attackRange;
    }

    private int GetValuePercentageOfReferenceValue(int referenceValue, int percentageOfReferenceValue)
    {
        // Integer division truncates, e.g. 33 percent of 50 gives 16.
        return (percentageOfReferenceValue * referenceValue) / 100;
    }

	public bool IsHeroShielded(HeroTO hero)
	{
		// Any positive shieldEndTick counts as shielded, and the current tick is not compared
		// here, unlike HasShield.
		return hero != null && hero.combinedStats != null && hero.combinedStats.shieldEndTick > 0;
	}

	public void DisableHeroShield(HeroTO hero)
	{
				// An end tick of 0 makes IsHeroShielded return false.
				SetHeroShield(hero, 0);
	}

	public void SetHeroShield(HeroTO hero, int shieldEndTick)
	{
		// The bonus record is created on demand so the end tick has somewhere to be stored.
		if (hero != null && hero.combinedStats == null)
		{
			    hero.combinedStats = new HeroStatsTO();
		}

		hero.combinedStats.shieldEndTick = shieldEndTick;
	}

    public bool HasShield(HeroTO hero, int currentTick)
    {
        // The tick-aware check is left to the hero record itself.
        return hero != null && hero.HasShield(currentTick);
    }

    public bool IsHeroInvisible(HeroTO hero)
	{
		return hero != null && hero.IsInvisible();
	}

    public void SetInvisible(HeroTO hero, bool invisibility)
	{
		if (hero != null)
		{
			// A null hero is ignored; otherwise the bonus record is created if missing so the flag
			// can be stored.
			if (hero.combinedStats == null)
			{
				hero.combinedStats = new HeroStatsTO();
			}
			hero.combinedStats.isInvisible = invisibility;
		}
	}

    /**
	 * Apply damage and returns applied damage 
	 */
    public int DamageHero(BattleProcessContext context, HeroTO hero, int damage, int attackerMappedPlayerId)
    {
        int damageApplied = 0;

        // A null hero takes no damage and 0 is reported.
        if (hero == null || hero.Equals(null))
        {
            return damageApplied;
        }

        int defencePower = GetHeroDefence(hero);

        // Defence is subtracted first, e.g. 100 damage against 30 defence gives 70.
        damageApplied = damage - defencePower;

        // if it's "beginner" mode, decrease damage taken
        BattlePlayerInitTO player = context.tickConstants.battleInitSettings.GetPlayer(hero.mappedPlayerId);
        // Beginner scaling applies to the defended amount; with 70 and a 50 percent setting the
        // result is 35, truncated by integer division.
        if (player != null && player.isBeginner)
        {
            GameConfig config = context.repositoryFactory.battleConfigHandler.config;
            damageApplied = (damageApplied * config.root.battleConfig.damagePercentageTakenByBeginners) / 100;
        }

        // Damage cancelled by defence, or any damage to a shielded hero, returns 0 and leaves hp
        // and the last attacker unchanged.
        if (damageApplied <= 0 || this.IsHeroShielded(hero))
        {
            return 0;
        }

        // hp can fall below zero; ApplyDeathTime treats any hp at or below 0 as dead.
        hero.hp -= damageApplied;
        hero.lastAttackedFromMappedPlayerId = attackerMappedPlayerId;

        // Being hit records the engagement tick on the owning snake and clears its next auto-heal
        // tick.
        SnakeTO snakeTO = context.LookupSnakeById(hero.belongsTOSnakeId);

        if (snakeTO != null)
        {
            snakeTO.lastBattleEngagingTick = context.progress.tickNum;
            snakeTO.nextAutoHealingTick = 0;
        }

        return damageApplied;
    }

    /**
	 * Apply healing and returns applied healing 
	 */
    public int HealHero(HeroTO hero, int healingAmount)
    {
        // A hero at or below 0 hp is not healed. Healing is capped at the missing health, e.g. max
        // 500, hp 450 and a heal of 100 apply 50.
        if (hero != null && hero.hp <= 0)
        {
            return 0;
        }

        int heroMaxHP = GetHeroMaxHealth(hero);
        int healingApplied = Math.Min(healingAmount, heroMaxHP - hero.hp);

        hero.hp += healingApplied;

        return healingApplied;
    }

    /**
	 * Apply healing percentage of max health, and returns applied healing 
	 */
    public int HealHeroByPercentage(HeroTO hero, int healingPercentage)
    {
        if (hero != null && hero.hp <= 0)
        {
            return 0;
        }

        int heroMaxHP = GetHeroMaxHealth(hero);
        // The amount is a percentage of max health, e.g. 20 percent of 500 is 100, then capped
        // like HealHero.
        int percentageHealthAmount = (healingPercentage * heroMaxHP) / 100;
        int healingApplied = Math.Min(percentageHealthAmount, heroMaxHP - hero.hp);

        hero.hp += healingApplied;

        return healingApplied;
    }

    public HeroTO CreateHero(BattlePlayerInitHeroTO playerInitHero, int newHeroId, int mappedPlayerId)
    {
        // Builds the hero through the overload below, then assigns its owning player.
        HeroTO heroTO = CreateHero(playerInitHero, newHeroId);
        heroTO.mappedPlayerId = mappedPlayerId;
        return heroTO;
    }

    public HeroTO CreateHero(BattlePlayerInitHeroTO playerInitHero, int heroId)
    {
        HeroTO heroTO = new HeroTO();

        heroTO.stats = playerInitHero.heroInitStats;
        heroTO.heroId = heroId;
        heroTO.templateId = playerInitHero.heroTemplateId;
        // hp is set after stats so GetHeroMaxHealth reads the init health.
        heroTO.hp = this.GetHeroMaxHealth(heroTO);
        heroTO.combinedStats = new HeroStatsTO();
        heroTO.isMirror = false;
        heroTO.isSummon = false;
        heroTO.position = new LongPosition();
        heroTO.heroLevel = playerInitHero.level;
        heroTO.spellLevel = playerInitHero.spellLevel;
        heroTO.spellTemplateId = playerInitHero.spellTemplateId;
        heroTO.skinId = playerInitHero.skinId;
        // InvalidMappedPlayerId is a placeholder value that stands for "never attacked".
        heroTO.lastAttackedFromMappedPlayerId = GameConfigConstants.InvalidMappedPlayerId;
        heroTO.heroStars = playerInitHero.stars;

        return heroTO;
    }

    /**
	 * For NPC only.
	 */
    public HeroTO CreateNpcHero(string npcHeroTemplateId, int heroLevel, int heroId, string skinId)
    {
        HeroTemplate heroTemplate = this.battleConfigHandler.config.HeroById(npcHeroTemplateId);

        if (heroTemplate == null)
        {
                common.FPLogger.ErrorCh("config", 1, "hero template not found: " + npcHeroTemplateId);
        }

        HeroLevelTemplate heroLevelTemplate = this.battleConfigHandler.config.GetHeroLevelTemplate(npcHeroTemplateId, heroLevel);

        if (heroLevelTemplate == null)
        {
                common.FPLogger.ErrorCh("config", 1, "hero level template not found: " + npcHeroTemplateId + "-" + heroLevel);
        }

        HeroTO heroTO = new HeroTO();

        // Cooldown, range and speed come from the hero template, while attack power and health
        // come from the level template.
        heroTO.stats = new HeroStatsTO();
        heroTO.stats.attackCooldownTicks = heroTemplate.attackCooldownTicks;
        heroTO.stats.attackPower = heroLevelTemplate.attackPower;
        heroTO.stats.attackRange = heroTemplate.attackRange;
        heroTO.stats.health = heroLevelTemplate.health;
        heroTO.stats.heroSpeed = heroTemplate.heroSpeed;

        heroTO.heroId = heroId;
        heroTO.templateId = npcHeroTemplateId;
        // hp starts at the level template's health, the same value stored in stats.health.
        heroTO.hp = heroLevelTemplate.health;
        heroTO.combinedStats = new HeroStatsTO();
        heroTO.isMirror = false;
        heroTO.position = new LongPosition();
        heroTO.skinId = skinId;
        heroTO.lastAttackedFromMappedPlayerId = GameConfigConstants.InvalidMappedPlayerId;

        return heroTO;
    }

    public HeroTO CreateClonedHeroFromOriginal(int heroId, HeroTO originalHero)
    {
        HeroTO heroTO = originalHero.Clone();
        // The clone gets its own id, and the last attacker copied from the original is reset.
        heroTO.heroId = heroId;
        heroTO.lastAttackedFromMappedPlayerId = GameConfigConstants.InvalidMappedPlayerId;
        return heroTO;
    }

    public bool IsHeroReadyForHealingFromEnv(HeroTO hero, int currentTick)
    {
        // Strictly less than: on the tick equal to nextHealingTickFromEnv the hero is not yet
        // ready.
        return hero.nextHealingTickFromEnv < currentTick;
    }

    public void ApplyDeathTime(HeroTO defender, int deathTick)
    {
        // The death tick is recorded only for a hero whose hp is at or below 0.
        if (defender != null && defender.hp <= 0)
        {
            defender.deathTick = deathTick;
        }
    }

    public int[] GetHeroIDsFromHeroTOs(HeroTO[] heroTOs)
    {
        List<int> heroIDs = new List<int>(heroTOs.Length);

        foreach (HeroTO heroTO in heroTOs)
        {
            heroIDs.Add(heroTO.heroId);
        }

        return heroIDs.ToArray();
    }

    /**
	 * Calculate the bounding box of the given hero's attack focused towards the given direction (From attacking player per tick)
	 */
    public BoundingBoxTO CalculateAttackingBoundingBox(LongPosition center, LongPosition dir, long radius)
    {
        // The box center moves along dir by radius minus 1000. With dir (1,0) and radius 5000, the
        // center shifts 4000 in x, width is 6000 and height is |0 + 1000| = 1000.
        LongPosition boxCenter = new LongPosition(center.x + dir.x * (radius - 1000), center.y + dir.y * (radius - 1000));

        long width = Math.Abs(dir.x * radius + (dir.x >= 0 ? 1000 : -1000));
        long height = Math.Abs(dir.y * radius + (dir.y >= 0 ? 1000 : -1000));

        BoundingBoxTO boundingBox = new BoundingBoxTO(boxCenter, width, height);

        return boundingBox;
    }

    public int GetValuePercentageOfHeroAttacking(HeroTO hero, int percentageOfAttacking)
    {
        HeroTemplate heroTemplate = battleConfigHandler.config.HeroById(hero.templateId);

        // Returns 0 when the hero's template is missing. Otherwise it returns a percentage of
        // effective attack power, e.g. 150 percent of 40 gives 60.
        if (heroTemplate != null)
        {
            int attackPower = GetHeroAttackPower(hero);

            return (percentageOfAttacking * attackPower) / 100;
        }

        return 0;
    }

    public bool IsDamaged(HeroTO hero)
    {
        // Compares against base max health only.
        return hero != null && hero.hp < GetHeroMaxHealth(hero);
    }

    public delegate int NextHeroId();


    private bool CanToggleHeroEquippedSpells(HeroTO hero)
    {
        // Mirrors and summons cannot toggle equipped spells.
        return !(hero.isMirror || hero.isSummon);
    }

    public int FindHeroSpawnPointIndex(LongPosition position, List<HeroSpawnPointTO> spawnPoints)
    {
        // A spawn point matches only on exact x and y equality, and -1 means none matched.
        for (int i = 0, size = spawnPoints.Count; i < size; i++)
        {
            HeroSpawnPointTO spawnPoint = spawnPoints[i];

            if (spawnPoint.position.x == position.x && spawnPoint.position.y == position.y)
            {
                return i;
            }
        }

        return -1;
    }

    public void ReduceSpeedDueToCollision(BattleProcessContext context, int snakeId, HeroTO leader, int scheduleTicks)
    {
        // The flag keeps repeated collisions from stacking the slowdown. The scheduled action
        // carries the hero, snake and amount taken off.
        if (!leader.reducedSpeedDueToCollision)
        {
            int reducedSpeed = battleConfigHandler.config.root.battleConfig.snakeCollision.collisionReducedSpeed;
            AddHeroSpeed(leader, -reducedSpeed);
            leader.reducedSpeedDueToCollision = true;

            RollbackTheSpeedToRawActionTO action = new RollbackTheSpeedToRawActionTO();
            action.heroId = leader.heroId;
            action.reducedSpeed = reducedSpeed;
            action.snakeId = snakeId;

            context.repositoryFactory.actionPoolRepository.AddScheduleAction(context.progress, action, scheduleTicks);
        }
    }

    public void AddHeroSpeed(HeroTO hero, int deltaAmount)
    {
        if (hero.combinedStats == null)
        {
            hero.combinedStats = new HeroStatsTO();
        }

        hero.combinedStats.heroSpeed += deltaAmount;
    }

    public void SetAttackCooldownBuff(HeroTO hero, int amount)
    {
        if (hero.combinedStats == null)
        {
            hero.combinedStats = new HeroStatsTO();
        }

        // The bonus is the larger of amount and (minimum cooldown minus base), so base plus bonus
        // stays at or above the minimum. With minimum 10 and base 30, amount -25 gives -20 for a
        // total of 10, while amount -5 is kept, giving 25.
        int remainingCooldown = battleConfigHandler.config.root.battleConfig.minimumAttackCooldownTicks - hero.stats.attackCooldownTicks;

        if (remainingCooldown < amount)
        {
            hero.combinedStats.attackCooldownTicks = amount;
        }
        else
        {
            hero.combinedStats.attackCooldownTicks = remainingCooldown;
        }
    }

    public void KillHero(HeroTO hero)
    {
        if (hero == null)
        {
            return;
        }

        // Unlike ApplyDeathTime, killing sets deathTick to 0 rather than to a tick.
        hero.hp = 0;
        hero.deathTick = 0;
    }
}
