/*
 * These are xUnit tests of the battle's collision rules and of whole battles. The first class
 * checks NGCollisionRepository and Rectangle directly. The second builds a small GameConfig in
 * code and has BattleCreationService make a battle from it, which is wrapped in a BattleModel. The
 * helpers then seed the shared random generator from the battle's seed, and the tests advance the
 * battle with BattleLogicService.TickAllSnakes, reading model.actionEvents after each tick. The
 * rollback tests build two identical models: one gets an event before its tick, the other gets it
 * after ticking past that tick, and the two progress states must then be equal.
 */
using System.Collections.Generic;
using System.Linq;
using common;
using snake.gameconfig;
using snake.model;
using Xunit;

/// <summary>
/// The collision rules the battle rests on: NGCollisionRepository's ids and removals, Rectangle's
/// line test.
/// </summary>
public class BattleLogicTests
{
    /// <summary>
    /// A quad-tree item that has a fixed id and a fixed bounding rectangle, used to fill the
    /// repository in the collision test.
    /// </summary>
    private class Item : NGQuadTreeItem
    {
        private readonly string id;

        public Item(string id, long x, long y, long width, long height)
        {
            this.id = id;
            // Sets the inherited bound field. Items placed at (1000,1000) with size 100 span
            // 1000..1100, which lies inside the query rectangle (900,900,300,300) that spans
            // 900..1200.
            bound = new Rectangle(x, y, width, height);
        }

        public override string GetNGItemId()
        {
            return id;
        }
    }

    /// <summary>
    /// The handler given to ProcessCollisions, with the seen list as its state. Its repository
    /// field must be set before the walk, because ApplyFoundItem calls DestroyItem on it.
    /// </summary>
    private class Destroyer : NGQuadTreeItemHandler<List<string>>
    {
        public NGCollisionRepository repository;

        /// <summary>
        /// Records the item; "a" destroys "b" and "c"; "stop" stops the walk.
        /// </summary>
        public bool ApplyFoundItem(List<string> seen, NGQuadTreeItem item)
        {
            seen.Add(item.GetNGItemId());
            if (item.GetNGItemId() == "a")
            {
                repository.DestroyItem("b");
                repository.DestroyItem("c");
            }
            // Any id other than "stop" returns true, so the walk goes on.
            return item.GetNGItemId() != "stop";
        }
    }

    /// <summary>
    /// Sorting makes the assertion independent of the order in which the quad tree returns its
    /// items.
    /// </summary>
    private static List<string> Ids(List<NGQuadTreeItem> items)
    {
        return items.Select(i => i.GetNGItemId()).OrderBy(s => s).ToList();
    }

    [Fact]
    public void DestroyedItemsLeaveTreeAndMapAndProcessingSkipsThem()
    {
        var repository = new NGCollisionRepository(new Rectangle(0, 0, 10000, 10000), 2, 4);
        // All three items share one box, so only the walk order decides which of them the handler
        // meets first.
        foreach (string id in new[] { "a", "b", "c" })
        {
            repository.AddCollidableObject(new Item(id, 1000, 1000, 100, 100));
        }
        // These two are added after a, b and c. The expected seen list of a then stop assumes the
        // walk reaches items in this order.
        repository.AddCollidableObject(new Item("stop", 1000, 1000, 100, 100));
        repository.AddCollidableObject(new Item("after", 1000, 1000, 100, 100));
        // The duplicate id is refused even though its box differs. It adds nothing, which is why
        // the count below is 3.
        Assert.Throws<CollisionItemExistException>(() => repository.AddCollidableObject(new Item("a", 0, 0, 1, 1)));

        var seen = new List<string>();
        repository.ProcessCollisions(new Rectangle(900, 900, 300, 300), new Destroyer { repository = repository }, seen);

        // "a" destroyed "b" and "c" before their turn; "stop" ended the walk before "after".
        Assert.Equal(new List<string> { "a", "stop" }, seen);
        // Five items were added and the duplicate was refused; b and c were then destroyed, so 5 −
        // 2 = 3 remain. The removal must happen in both the id map and the tree.
        Assert.Equal(3, repository.Count());
        Assert.Equal(3, repository.QuadTreeItemCount());
        // A query over the same area returns only the survivors, sorted by Ids.
        Assert.Equal(new List<string> { "a", "after", "stop" }, Ids(repository.FindCollisions(new BoundingBoxTO(900, 900, 300, 300))));
    }

    [Fact]
    public void LinesAwayFromTheOriginMeetRectanglesTheyCross()
    {
        // The rectangle spans 10000..11000 on both axes, far from the origin.
        var rectangle = new Rectangle(10000, 10000, 1000, 1000);
        // Steep diagonal through the middle; vertical through the middle; a line passing by.
        Assert.True(rectangle.Intersects(new Line(10400, 9000, 10600, 12000)));
        Assert.True(rectangle.Intersects(new Line(10500, 9000, 10500, 12000)));
        // At x = 10000 the line is at y = 10000 + 2000 × 1000/1100 ≈ 11818, above the top at
        // 11000. At y = 11000 it is at x = 9550, left of the rectangle. So it passes by.
        Assert.False(rectangle.Intersects(new Line(9000, 10000, 10100, 12000)));
    }

}

/// <summary>
/// A battle on a small config built here: one player and one bot filled in by
/// BattleCreationService, ticked by BattleLogicService.
/// </summary>
public class BattleLogicBattleTests
{
    /// <summary>
    /// Builds a minimal config with two spawns facing each other on y = 10000, one at x = 5000 and
    /// one at x = 15000. With obstacleAhead, an obstacle sits between them.
    /// </summary>
    private static GameConfig Config(bool obstacleAhead)
    {
        var cfg = new GameConfig();
        cfg.root = new RootConfig();
        cfg.root.battleConfig = new BattleConfig { battleTickIntervalMs = 50, battleTicksPerBatch = 3,
            snakeCollision = new SnakeCollisionConfig { snakeCollisionDamagePercentage = 50, durationInTick = 5, bounceFactor = 1 } };
        cfg.root.botsConfig = new BotsConfig();
        foreach (var id in new[] { "archer", "fox" })
        {
            // Both heroes have the same stats. Together with the level row below they have 100
            // health and 10 attack power, so ten hits kill.
            cfg.heroes[id] = new HeroTemplate { id = id, isPlayerHero = true, boundingRadius = 400, heroSpeed = 100, rank = 1,
                spellsTemplateId = new List<string> { "heal" } };
            // Level rows are keyed as id-level, for example archer-1. This matches the level-1
            // heroes given to the participants and the fox-1 level used by the npc test.
            cfg.heroLevels[id + "-1"] = new HeroLevelTemplate { heroLevelId = id + "-1", attackPower = 10, health = 100 };
        }
        // The only spell. Every hero lists it and its cooldown is 100 ticks.
        cfg.spells["heal"] = new snake.gameconfig.spells.HealTeamSpellTemplate { id = "heal", cooldownTicks = 100, durationTicks = 10, dotIntervalTicks = 5 };
        cfg.playerLevels[1] = new PlayerLevelTemplate { playerLevel = 1, towerLevel = 1, minionLevel = 1 };
        // The map names this behaviour for a missing player. Only p1 joins the two-player map, so
        // the second spawn is filled by a simulated bot.
        cfg.definedBehaviours["walk"] = new PredefinedBehaviourTemplate { behaviourId = "walk",
            behaviourTemplate = new snake.gameconfig.behaviours.WalkRandomly { intervalToChangeDiraction = 1000 } };
        var map = new MapTemplate { id = "m1", width = 20000, height = 20000, battleDurationInTicks = 600, playerCount = 2,
            maxLevelsOfDepth = 4, maxObjectsBeforeSplitting = 8, respawnTimeTicks = 20, maxHeroSpawnIntervalTicks = 100,
            lastMinuteMaxHeroSpawnIntervalTicks = 50, numberLastTicksBoost = 100, npcBehaviourForMissingPlayer = "walk",
            playerNpcTicksBehaveInterval = 1, itemSpawnIntervalTick = 100, snapshotBatchSize = 10, snapshotCacheCapacity = 50,
            playableArea = new LongPosition(20000, 20000) };
        // Spawn lists are stored under the point type's string. FightBattle looks them up again by
        // that same key.
        var spawns = new EditorPointList { pointType = EditorPointType.PlayerSpawn.ToString() };
        spawns.editorPoints.Add(new EditorPoint { pointType = EditorPointType.PlayerSpawn, position = new LongPosition(5000, 10000),
            data = new PlayerSpawnEditorPointData { playerId = 1, teamId = 1, direction = Direction.East } });
        spawns.editorPoints.Add(new EditorPoint { pointType = EditorPointType.PlayerSpawn, position = new LongPosition(15000, 10000),
            data = new PlayerSpawnEditorPointData { playerId = 2, teamId = 2, direction = Direction.West } });
        map.elements[spawns.pointType] = spawns;
        // The obstacle only exists for NewBattle. FightBattle uses Config(false) so that its
        // heroes have a clear way.
        if (obstacleAhead)
        {
            var obstacles = new EditorPointList { pointType = EditorPointType.Obstacle.ToString() };
            obstacles.editorPoints.Add(new EditorPoint { pointType = EditorPointType.Obstacle, position = new LongPosition(12500, 7000),
                data = new ObstacleEditorPointData { bounds = new LongPosition(1000, 6000) } });
            map.elements[obstacles.pointType] = obstacles;
        }
        cfg.maps[map.id] = map;
        cfg.mapLevels["m1-1"] = new MapLevelTemplate { levelId = "m1-1", mapId = "m1", winCondition = new snake.gameconfig.wins.SurviveWin() };
        return cfg;
    }

    /// <summary>
    /// The edit callback runs before the config is installed and before the battle is created, so
    /// changes to maps and levels are part of the new battle.
    /// </summary>
    private static BattleModel NewBattle(BattleRepositoryFactory f, System.Action<GameConfig> edit = null)
    {
        var cfg = Config(true);
        edit?.Invoke(cfg);
        f.battleConfigHandler.config = cfg;
        var me = new snake.game.model.BattleParticipantTO { playerId = "p1", teamId = 1,
            playerInfo = new snake.game.model.PlayerInfoTO { level = 1, name = "p1" } };
        me.heroes.Add(new snake.game.model.PlayerHeroTO { heroTemplateId = "archer", level = 1 });
        var battle = f.battleCreationService.CreateNewBattle("b1", "n1", 7, new List<snake.game.model.BattleParticipantTO> { me },
            cfg.GetMapLevelById("m1-1"), new snake.game.proto.ConfigInfo(), false);
        var model = new BattleModel(battle, f.battleConfigHandler, "p1", f.battleInitializerHelper, 100);
        // Seeding from the battle's own seed gives every model built this way the same random
        // start. The rollback tests compare two such models.
        f.randomNumberGenerator.Seed((uint)battle.progress.randomSeed);
        return model;
    }

    [Fact]
    public void CreatedBattleTicksToItsEndWithAMovingBotThatOutlivesThePlayer()
    {
        var f = new BattleRepositoryFactory();
        var model = NewBattle(f);
        var logic = new BattleLogicService(f);
        // The bot is the only snake that does not belong to the local player.
        SnakeTO bot = model.battle.progress.snakes.Find(s => s.mappedPlayerId != model.localMappedPlayerId);
        Assert.True(model.battle.progress.GetPlayerProgress(bot.mappedPlayerId).isSimulated);
        var botFacings = new HashSet<Direction>();
        bool ended = false;
        // The loop stops when a BattleEndEvent appears, or once the tick passes the configured
        // duration. A battle that never ends then fails the Assert.True(ended) below.
        while (!ended && model.GetCurrentTickNum() <= model.battle.initSettings.durationInTicks)
        {
            logic.TickAllSnakes(model);
            // Facings are collected every tick. More than one distinct facing means the bot turned
            // at some point.
            botFacings.Add(model.battle.progress.GetUniquePlayerSnakeByPlayerId(bot.mappedPlayerId).facing);
            while (model.actionEvents.Count > 0) ended |= model.actionEvents.Dequeue() is BattleEndEvent;
        }

        // The player ran into the obstacle between them (the map's static collisions) and died; the bot, which turns only
        // when its way is blocked, turned away from it and survived.
        Assert.True(ended);
        Assert.True(botFacings.Count > 1);
        // The player died exactly once, so the battle ended on that death and no respawn followed.
        Assert.Equal(1, model.battle.progress.GetPlayerProgress(model.localMappedPlayerId).numberOfTimesDied);
        Assert.Equal(0, model.battle.progress.GetPlayerProgress(bot.mappedPlayerId).numberOfTimesDied);
    }

    [Fact]
    public void ABossDueWhileNpcSpawningCoolsDownComesOnceTheCooldownIsOver()
    {
        var f = new BattleRepositoryFactory();
        // An adventure level: an npc point spawns a fox every 50 ticks (the first at tick 0), the boss point a boss fox at tick 10.
        var model = NewBattle(f, cfg =>
        {
            // The adventure-level changes below apply only because NewBattle passes this callback
            // before creating the battle.
            cfg.maps["m1"].isSinglePlayerMap = true;
            var points = new EditorPointList { pointType = EditorPointType.NpcSpawn.ToString() };
            foreach (bool boss in new[] { false, true })
                points.editorPoints.Add(new EditorPoint { pointType = EditorPointType.NpcSpawn, position = new LongPosition(10000, boss ? 16000 : 4000),
                    data = new NpcSpawnEditorPointData { playerId = boss ? 11 : 10, teamId = 10, direction = Direction.East, isBoss = boss } });
            cfg.maps["m1"].elements[points.pointType] = points;
            MapLevelTemplate level = cfg.mapLevels["m1-1"];
            var fox = new NPCSpawnUnit { npcTemplateId = "fox", npcHeroLevelTemplateId = "fox-1" };
            level.npcs.Add(fox);
            level.npcSnakeLength = 1;
            // The cap of 3 is the number the final assertion expects. It counts the spawns at
            // ticks 0 and 50 plus the boss.
            level.maxNpcSnakes = 3;
            level.npcSpawnIntervalTicks = 50;
            level.npcBehaviourId = level.bossBehaviourId = "walk";
            // The boss is due at tick 10, while regular spawning is still cooling down from tick
            // 0. It has to appear anyway, later.
            level.bossSnake.Add(new NPCSnakeUnit { createAtTick = 10, heroes = { fox } });
        });
        // Sixty ticks cover both regular spawns (0 and 50) and the boss's delayed arrival.
        TickTo(new BattleLogicService(f), model, 60);

        // Exactly one boss snake: it must neither be lost nor spawned twice.
        Assert.Single(model.battle.progress.snakes, s => s.isBossSnake);
        Assert.Equal(3, model.battle.progress.aliveNpcSnakes);
    }

    /// <summary>
    /// Two players side by side on parallel courses 2000 apart, heading east; p1's archer attacks in
    /// range 3000 the way attackType says, p2's fox does not attack. With three teams given, a third
    /// player's fox rides 2000 north of the second spawn point (p1 takes that one when p2 is its teammate).
    /// </summary>
    private static BattleModel FightBattle(BattleRepositoryFactory f, AttackType attackType, ProjectileType projectileType, params int[] teams)
    {
        // By default there are two players on opposing teams.
        if (teams.Length == 0) teams = new[] { 1, 2 };
        var cfg = Config(false);
        HeroTemplate archer = cfg.heroes["archer"];
        archer.attackType = attackType;
        archer.attackAngle = AttackAngle.FULL_360;
        archer.attackRange = 3000;
        // A cooldown of 5 ticks gives the attack pace the kill test counts on: ten attacks at 0,
        // 5, …, 45.
        archer.attackCooldownTicks = 5;
        archer.projectileTemplateId = "arrow";
        // The arrow's travelDistance of 3000 equals the attack range, so a projectile fired at the
        // farthest target can still reach it.
        cfg.projectiles["arrow"] = new ProjectileTemplate { id = "arrow", speed = 500, collisionWidth = 300, collisionHeight = 300,
            travelDistance = 3000, projectileType = projectileType, damageRadius = 600 };
        EditorPoint second = cfg.maps["m1"].elements[EditorPointType.PlayerSpawn.ToString()].editorPoints[1];
        // The second spawn moves next to the first, 2000 apart on y, and faces east as well. The
        // two snakes then run in parallel within range of each other.
        second.position = new LongPosition(5000, 12000);
        ((PlayerSpawnEditorPointData)second.data).direction = Direction.East;
        var spawns = cfg.maps["m1"].elements[EditorPointType.PlayerSpawn.ToString()].editorPoints;
        // The third spawn is another 2000 further along y. It gets its team from the loop below.
        if (teams.Length > 2) spawns.Add(new EditorPoint { pointType = EditorPointType.PlayerSpawn, position = new LongPosition(5000, 14000),
            data = new PlayerSpawnEditorPointData { playerId = 3, direction = Direction.East } });
        // Team ids are written onto spawn points in list order, so teams[i] decides the team of
        // spawn i.
        for (int i = 0; i < teams.Length; i++) ((PlayerSpawnEditorPointData)spawns[i].data).teamId = teams[i];
        // The map's player count follows the number of teams, so every participant gets a spawn.
        cfg.maps["m1"].playerCount = teams.Length;
        f.battleConfigHandler.config = cfg;
        var participants = new List<snake.game.model.BattleParticipantTO>();
        foreach (var p in new[] { new[] { "p1", "archer" }, new[] { "p2", "fox" }, new[] { "p3", "fox" } }.Take(teams.Length))
        {
            // participants.Count is read before the Add, so it equals this participant's position
            // in the list and picks the matching team.
            var participant = new snake.game.model.BattleParticipantTO { playerId = p[0], teamId = teams[participants.Count],
                playerInfo = new snake.game.model.PlayerInfoTO { level = 1, name = p[0] } };
            participant.heroes.Add(new snake.game.model.PlayerHeroTO { heroTemplateId = p[1], level = 1 });
            participants.Add(participant);
        }
        var battle = f.battleCreationService.CreateNewBattle("b1", "n1", 7, participants, cfg.GetMapLevelById("m1-1"),
            new snake.game.proto.ConfigInfo(), false);
        var model = new BattleModel(battle, f.battleConfigHandler, "p1", f.battleInitializerHelper, 100);
        f.randomNumberGenerator.Seed((uint)battle.progress.randomSeed);
        return model;
    }

    /// <summary>
    /// Returns the snake's first hero, or null when the snake is gone or has no heroes. The tests
    /// read null as that hero being dead.
    /// </summary>
    private static HeroTO Leader(BattleModel model, string playerId)
    {
        var player = model.battle.initSettings.players.Find(p => p.id == playerId);
        SnakeTO snake = model.battle.progress.GetUniquePlayerSnakeByPlayerId(player.mappedPlayerId);
        return snake != null && snake.heroes.Count > 0 ? snake.heroes[0] : null;
    }

    [Theory]
    [InlineData(AttackType.MELEE, ProjectileType.NORMAL)]
    [InlineData(AttackType.RANGED, ProjectileType.NORMAL)]
    [InlineData(AttackType.ACCURATE_RANGED, ProjectileType.NORMAL)]
    [InlineData(AttackType.RANGED_MULTIPLE, ProjectileType.NORMAL)]
    [InlineData(AttackType.RANGED_DESTINATION, ProjectileType.AREA)]
    public void EnemyInAttackAreaIsAttackedOnCooldownUntilItsHeroDies(AttackType attackType, ProjectileType projectileType)
    {
        var f = new BattleRepositoryFactory();
        var model = FightBattle(f, attackType, projectileType);
        var logic = new BattleLogicService(f);
        int attacks = 0, deaths = 0, firstHitTick = -1;
        while (deaths == 0 && model.GetCurrentTickNum() < 200)
        {
            logic.TickAllSnakes(model);
            HeroTO enemy = Leader(model, "p2");
            // Records the first tick on which the enemy's leader is either hurt or gone.
            if (firstHitTick < 0 && (enemy == null || enemy.hp < 100)) firstHitTick = model.GetCurrentTickNum();
            while (model.actionEvents.Count > 0)
            {
                ActionEvent e = model.actionEvents.Dequeue();
                if (e is HeroAttackEvent) attacks++;
                if (e is HeroDeathEvent) deaths++;
            }
        }

        // 100 health at 10 a hit, one attack every 5 ticks: ten attacks, the last one kills (five
        // for an area projectile, which hits its target and then blasts it).
        Assert.Equal(1, deaths);
        Assert.Null(Leader(model, "p2"));
        int attacksToKill = projectileType == ProjectileType.AREA ? 5 : 10;
        // At least the number of attacks needed to kill. The upper bound of 11 leaves room for one
        // attack started on the killing tick.
        Assert.InRange(attacks, attacksToKill, 11);
        // With attacks 5 ticks apart starting at tick 0, the kill comes no earlier than (10 − 1) ×
        // 5 = 45. For an area projectile it is (5 − 1) × 5 = 20.
        Assert.InRange(model.GetCurrentTickNum(), (attacksToKill - 1) * 5, 200);
        // A melee hit lands on tick 1. A projectile crossing the 2000 gap must land by tick 10.
        Assert.InRange(firstHitTick, 1, attackType == AttackType.MELEE ? 1 : 10);
    }

    [Theory]
    [InlineData(AttackType.HEAL_SINGLE)]
    [InlineData(AttackType.HEAL_ALL)]
    public void HealerHealsHurtAllyInItsArea(AttackType attackType)
    {
        var f = new BattleRepositoryFactory();
        var model = FightBattle(f, attackType, ProjectileType.NORMAL);
        var logic = new BattleLogicService(f);
        // Both leaders start at 50, so a heal on either one would show.
        Leader(model, "p1").hp = 50;
        Leader(model, "p2").hp = 50;
        // Twelve ticks with a 5-tick cooldown allow heals at ticks 0, 5 and 10.
        for (int i = 0; i < 12; i++) logic.TickAllSnakes(model);

        // Three heals of 10 on the healer itself; the enemy stays hurt.
        Assert.Equal(80, Leader(model, "p1").hp);
        // A healer must never heal an enemy, even one in range.
        Assert.Equal(50, Leader(model, "p2").hp);
    }

    [Fact]
    public void HeroWithAutoAttackSpellCastsItAtEnemiesInItsArea()
    {
        var f = new BattleRepositoryFactory();
        var model = FightBattle(f, AttackType.MELEE, ProjectileType.NORMAL);
        // The battle shares this config object, so a change made after creation still applies on
        // the next tick.
        f.battleConfigHandler.config.heroes["archer"].autoAttackSpellId = "heal";
        new BattleLogicService(f).TickAllSnakes(model);

        // The heal spell is cast as the auto attack and counts as an attack event, yet the enemy's
        // health stays at 100.
        Assert.Single(model.battle.progress.activeSpells);
        Assert.Contains(model.actionEvents, e => e is HeroAttackEvent);
        Assert.Equal(100, Leader(model, "p2").hp);
    }

    [Fact]
    public void AssassinSpellHitsTheWeakestEnemyInItsAreaNotAWeakerTeammate()
    {
        var f = new BattleRepositoryFactory();
        // p1 and p2 are a team against p3; p1's auto attack is the assassin spell.
        var model = FightBattle(f, AttackType.MELEE, ProjectileType.NORMAL, 1, 1, 2);
        GameConfig cfg = f.battleConfigHandler.config;
        cfg.heroes["archer"].autoAttackSpellId = "assassin";
        // The 10000 × 10000 area covers both other snakes, so the choice between them rests on
        // health and team alone.
        cfg.spells["assassin"] = new snake.gameconfig.spells.AssassinSpellTemplate { id = "assassin", affectAreaWidth = 10000,
            affectAreaHeight = 10000, projectileId = "arrow" };
        cfg.spellLevels["assassin-1"] = new snake.gameconfig.spells.AssassinSpellStats { id = "assassin", level = 1, durationTicks = 1, damage = 30 };
        // The teammate at 50 is weaker than the enemy at 100. The spell must skip it and hit p3:
        // 100 − 30 = 70.
        Leader(model, "p2").hp = 50;
        var logic = new BattleLogicService(f);
        // Cast on tick 0, the first hit on tick 1.
        logic.TickAllSnakes(model);
        logic.TickAllSnakes(model);

        Assert.Equal(50, Leader(model, "p2").hp);
        Assert.Equal(70, Leader(model, "p3").hp);
    }

    [Fact]
    public void RotatingAShieldedHeroAheadOfASummonKeepsItsShield()
    {
        var f = new BattleRepositoryFactory();
        var model = FightBattle(f, AttackType.HEAL_SINGLE, ProjectileType.NORMAL);
        int me = model.localMappedPlayerId;
        // A context built from the model's own repositories and progress lets the minion be added
        // outside a tick.
        var context = new BattleProcessContext(f, model.heroesCollisionRepository, model.nonMovableCollisionRepository,
            model.attackBlockingCollisionRepository, model.tickConstants, model.battle.progress, model.actionEvents, new(), new(), new());
        // A summon joins behind the shielded archer; a summon keeps its slot, so the rotation changes nothing.
        f.snakeService.AddMinionToSnake(context, model.battle.progress.GetUniquePlayerSnakeByPlayerId(me), "fox", 1);
        // Shield is applied after the minion joins, so the rotation below is the only thing that
        // could move or strip it.
        f.heroService.SetHeroShield(Leader(model, "p1"), 100);
        model.AddLocalBattleEvent(f.battleEventFactory.RotateSnakeHeroesEvent(me, model.GetCurrentTickNum(), 3, model.NextEventSeqId()));
        TickTo(new BattleLogicService(f), model, 5);

        Assert.Equal("archer", Leader(model, "p1").templateId);
        // The shield must still be active at the current tick after the rotation event has been
        // processed.
        Assert.True(Leader(model, "p1").HasShield(model.GetCurrentTickNum()));
    }

    [Fact]
    public void RollbackOverTicksWithAttacksGivesTheSameState()
    {
        var fa = new BattleRepositoryFactory();
        var onTime = FightBattle(fa, AttackType.RANGED, ProjectileType.NORMAL);
        var fb = new BattleRepositoryFactory();
        var late = FightBattle(fb, AttackType.RANGED, ProjectileType.NORMAL);
        int me = onTime.localMappedPlayerId;

        // The event for tick 12 is known before any ticking, so this model applies it at its turn.
        onTime.AddBattleEvent(fa.battleEventFactory.ChangeDirection(me, 12, 0, Direction.South, 1));
        TickTo(new BattleLogicService(fa), onTime, 60);
        var lateLogic = new BattleLogicService(fb);
        // This model passes tick 12 without the event. Adding it at tick 30 must be accepted,
        // which makes the logic roll back and replay ticks 12 to 30.
        TickTo(lateLogic, late, 30);
        Assert.True(late.AddBattleEvent(fb.battleEventFactory.ChangeDirection(me, 12, 0, Direction.South, 1)));
        TickTo(lateLogic, late, 60);

        // Confirms that attacks happened in the replayed span, so the comparison covers attack
        // state.
        Assert.True(Leader(onTime, "p2") == null || Leader(onTime, "p2").hp < 100);
        // The replayed state must equal the on-time state field for field.
        Assert.Equal(onTime.battle.progress, late.battle.progress);
    }

    [Fact]
    public void RollbackKeepsASimulatedPlayersAimedSpellDueLater()
    {
        var fa = new BattleRepositoryFactory();
        var onTime = AimingBotBattle(fa);
        var fb = new BattleRepositoryFactory();
        var late = AimingBotBattle(fb);
        int me = onTime.localMappedPlayerId;

        // The bot starts aiming at tick 1 and casts at tick 21; the late event rolls back past both.
        onTime.AddBattleEvent(fa.battleEventFactory.ChangeDirection(me, 12, 0, Direction.South, 1));
        TickTo(new BattleLogicService(fa), onTime, 60);
        var lateLogic = new BattleLogicService(fb);
        TickTo(lateLogic, late, 30);
        Assert.True(late.AddBattleEvent(fb.battleEventFactory.ChangeDirection(me, 12, 0, Direction.South, 1)));
        TickTo(lateLogic, late, 60);

        // A cast at tick 21 means the aim begun at tick 1 ran its full 20 ticks.
        Assert.Equal(21, Leader(onTime, "p2").lastSpellUsedTick);
        // After the rollback the bot's aim and cast must come out the same, not be dropped or
        // repeated.
        Assert.Equal(onTime.battle.progress, late.battle.progress);
    }

    [Fact]
    public void RollbackToALateTurnThatEndsTheBattleEarlierEndsItThere()
    {
        var f = new BattleRepositoryFactory();
        var model = NewBattle(f);
        var logic = new BattleLogicService(f);
        int me = model.localMappedPlayerId;

        // Turned north at once, the player passes the obstacle by; its turn back east at tick 2 comes late, at tick 120,
        // and runs it into the obstacle, which ends the battle before tick 120.
        model.AddBattleEvent(f.battleEventFactory.ChangeDirection(me, 1, 0, Direction.North, 1));
        TickTo(logic, model, 120);
        // The event for tick 2 arrives at tick 120, forcing a replay from tick 2 in which the
        // battle ends before tick 120.
        Assert.True(model.AddBattleEvent(f.battleEventFactory.ChangeDirection(me, 2, 0, Direction.East, 2)));
        // Running the tick on a task with a 10-second wait makes a replay that never returns fail
        // the test instead of hanging it.
        Assert.True(System.Threading.Tasks.Task.Run(() => logic.TickAllSnakes(model)).Wait(10000));

        Assert.Equal(1, model.battle.progress.GetPlayerProgress(me).numberOfTimesDied);
        Assert.Contains(model.actionEvents, e => e is BattleEndEvent);
    }

    /// <summary>
    /// p2 is a simulated player standing still that aims its spell at p1 for 20 ticks, slowed
    /// meanwhile; p1 only heals.
    /// </summary>
    private static BattleModel AimingBotBattle(BattleRepositoryFactory f)
    {
        var model = FightBattle(f, AttackType.HEAL_SINGLE, ProjectileType.NORMAL);
        GameConfig cfg = f.battleConfigHandler.config;
        // Slows the snake while it aims, as the summary above says.
        cfg.root.battleConfig.reducedSpeedWhenAim = 10;
        cfg.root.botsConfig.minTicksForAiming = 20;
        // Minimum 20 and maximum 21 pin the aim time, which is what gives the cast at tick 21
        // expected by the rollback test.
        cfg.root.botsConfig.maxTicksForAiming = 21;
        cfg.spells["heal"].canAim = true;
        var aim = new PredefinedBehaviourTemplate { behaviourId = "aim",
            behaviourTemplate = new snake.gameconfig.behaviours.UseSpellAgainstEnemyActionTemplate { minTicksBetweenUsingSpells = 1 } };
        int bot = model.battle.initSettings.players.Find(p => p.id == "p2").mappedPlayerId;
        // The player is marked simulated after the battle is created, so the bot behaviour applies
        // to a slot that a participant first filled.
        model.battle.progress.GetPlayerProgress(bot).isSimulated = true;
        foreach (HeroTO hero in model.battle.progress.GetUniquePlayerSnakeByPlayerId(bot).heroes)
        {
            f.npcService.PrepareBotHero(hero, aim, model.mapTemplate);
            // Zero makes the spell available at once, so aiming can start on the first ticks.
            hero.nextSpellAvailableTick = 0;
        }
        return model;
    }

    /// <summary>
    /// Ticks until the model reaches the given tick, clearing events each time so the queue does
    /// not grow. Tests that inspect events tick by hand instead.
    /// </summary>
    private static void TickTo(BattleLogicService logic, BattleModel model, int tick)
    {
        while (model.GetCurrentTickNum() < tick)
        {
            logic.TickAllSnakes(model);
            model.actionEvents.Clear();
        }
    }
}
