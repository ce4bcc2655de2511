/*
 * Builds a battle description locally for testing. MockBattle fills a new BattleTO with two
 * players, a default map level, one three-hero snake per player at that player's spawn point, a
 * seeded list of box spawn ticks and one tower per tower point of the map. The Add helpers append
 * into battleTO.progress and draw hero ids from progress.NextHeroId, so they need progress to
 * exist first.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using snake.gameconfig;
using snake.model;
public static class MockFactory
{
    /// <summary>
    /// A non-null battleTO is returned untouched. Otherwise the new battle starts at nowMs plus
    /// startWaitTime, in the same unit as nowMs, and randomHero is passed on to AddMockSnake for
    /// both snakes.
    /// </summary>
    public static BattleTO MockBattle(
        BattleTO battleTO, 
        long nowMs, 
        BattleConfigHandler battleConfigHandler,
        bool randomHero = true,
        int startWaitTime = 3000
        )
    {
        if(battleTO == null)
        {
            battleTO = new BattleTO();
            battleTO.initSettings = new BattleInitTO();
 
            // This runs for i = 1 and 2, so player 1 gets the id "mock", player 2 gets "enemy",
            // and mappedPlayerId equals i.
            for(int i = 1; i < 3; ++i)
            {
                var initPlayer = new BattlePlayerInitTO();
                initPlayer.id = i == 1? "mock" : "enemy";
                initPlayer.mappedPlayerId = i;
                initPlayer.playerName = "Player " + i;
                initPlayer.initDeckHeros = GenerateRandomInitHeros(battleConfigHandler);
                battleTO.initSettings.players.Add(initPlayer);
            }

            // Progress must exist before the snake and tower helpers run, because they append
            // snakes, heroes and towers to it and take ids from it.
            battleTO.progress = new BattleOngoingTO();
            battleTO.initSettings.mapLevelTemplateId = "default-1";
            var mapLevel = battleConfigHandler.config.GetMapLevelById(battleTO.initSettings.mapLevelTemplateId);
            var mapTemplate = battleConfigHandler.config.MapById(mapLevel.mapId);
            battleTO.initSettings.worldMapNodeId = "default-1";
            battleTO.initSettings.startTime = nowMs + startWaitTime;
            battleTO.initSettings.durationInTicks = mapTemplate.battleDurationInTicks;

            var mockPosition = battleConfigHandler.config.FindSpawnPositionForPlayer(mapTemplate, 1);
            var enemyPositon = battleConfigHandler.config.FindSpawnPositionForPlayer(mapTemplate, 2);

            int numberOfHeroes = 3;

            AddMockSnake(battleTO, 1, 0, numberOfHeroes, mockPosition, randomHero, battleConfigHandler);
            AddMockSnake(battleTO, 2, 1000, numberOfHeroes, enemyPositon, randomHero, battleConfigHandler);

            // The two snakes above took ids 1 and 2, so the next free snake id is 3.
            battleTO.progress.nextSnakeId = 3;

            var basicHeroStats = new HeroStatsTO();

            int numSpawningBoxTickPoints = 160;
            // Splits the battle into 160 equal windows and picks one tick inside each. For
            // example, with 16000 ticks the interval is 100, and window 5 yields a value in [500,
            // 600) because Next excludes its upper bound. Integer division means any leftover
            // ticks at the end get no pick.
            int spawningBoxTickInterval = battleTO.initSettings.durationInTicks/numSpawningBoxTickPoints;
            // The fixed seed makes the box spawn ticks the same on every run.
            System.Random sudoRandom = new System.Random(123456);
            for(int i=0; i<numSpawningBoxTickPoints; i++) {
                int roundedRand = sudoRandom.Next(i*spawningBoxTickInterval, (i+1)*spawningBoxTickInterval);
                battleTO.initSettings.spawningBoxTickPoints.Add(roundedRand);
            }

            // Add a mock tower for each tower point of the map.
            var towers = mapTemplate.GetTowersOrBases(EditorPointType.Tower); 
            for(int i = 0, num = towers.Count; i < num; ++i)
            {
                var tower = towers[i];
                AddMockTower(battleTO, tower, battleConfigHandler, basicHeroStats);
            }
        }
        return battleTO;
    }

    /// <summary>
    /// Nothing here is random: it makes one init entry per configured hero, in the order of the
    /// heroes dictionary's keys, each with default stats.
    /// </summary>
    public static List<BattlePlayerInitHeroTO> GenerateRandomInitHeros(BattleConfigHandler battleConfigHandler)
    {
        //Pick all to ensure melee visual preloaded
        List<string> heros = new List<string>(battleConfigHandler.config.heroes.Keys);
        int length = heros.Count;
        List<BattlePlayerInitHeroTO> initHeros = new List<BattlePlayerInitHeroTO>(length);
        for(int i = 0; i < length; i++)
        {
            var initHero = new BattlePlayerInitHeroTO();
            initHero.heroInitStats = new HeroStatsTO();
            initHero.heroTemplateId = heros[i];
            initHeros.Add(initHero);
        }

        return initHeros;
    }

    /// <summary>
    /// Appends a snake whose id and player id both equal snakeLocalId, facing north, with
    /// numberOfHeroes heroes all placed at spawnPositiom. With randomHero false the heroes are the
    /// first configured heroes in order, so the config must hold at least numberOfHeroes of them.
    /// With randomHero true each hero is drawn independently and may repeat.
    /// </summary>
    public static void AddMockSnake(
        BattleTO mockTo, 
        int snakeLocalId,
        int idOffset,
        int numberOfHeroes,
        LongPosition spawnPositiom, 
        bool randomHero, 
        BattleConfigHandler battleConfigHandler
    )
    {
        SnakeTO snake = new SnakeTO();
        snake.snakeId = snakeLocalId;
        snake.mappedPlayerId = snakeLocalId;
		snake.facing = Direction.North;
        snake.bound = new BoundingBoxTO();
        mockTo.progress.snakes.Add(snake);
        List<string> allHeroes = new List<string>();
        foreach (HeroTemplate template in battleConfigHandler.config.heroes.Values)
        {
            allHeroes.Add(template.id);
        }
        HeroStatsTO stats = new HeroStatsTO();
        stats.health = 10;

        for (int i = 0; i < numberOfHeroes; ++i)
        {
            HeroTemplate template = null;

            if (randomHero)
            {
                // Range with int arguments excludes the maximum, so the index always stays inside
                // allHeroes.
                template = battleConfigHandler.config.HeroById(allHeroes[UnityEngine.Random.Range(0, allHeroes.Count)]);
            }
            else
            {
                template = battleConfigHandler.config.HeroById(allHeroes[i]);
            }
            
            AddMockHero(snake, template, stats, snake.mappedPlayerId, mockTo.progress.NextHeroId(), spawnPositiom);

        }

        // The first turning point is the head hero's position, heading north.
        snake.turningPoints.Add(new TurningPoint {position = snake.heroes[0].position.Clone(), direction = Direction.North});

        // Only snake 2 gets a second turning point, 10 units lower in y than the head and also
        // heading north.
        if (snakeLocalId == 2)
        {
            LongPosition tmpPos = snake.heroes[0].position.Clone();
            tmpPos.y -= 10;
            snake.turningPoints.Add(new TurningPoint {position = new LongPosition(tmpPos), direction = Direction.North});
        }

        // Uses a clone so that the snake position and the head hero's position are separate
        // objects.
        snake.snakePosition = snake.heroes[0].position.Clone();
    }



    public static HeroTO AddMockHero(
        SnakeTO snakeTeamTO, 
        HeroTemplate template, 
        HeroStatsTO stats,
        int playerId, 
        int heroId, 
        LongPosition spawnPosition)
    {
        var mockHero = MockHero(template, stats, playerId, heroId, spawnPosition);
        snakeTeamTO.heroes.Add(mockHero);
        return mockHero;
    }

    /// <summary>
    /// Hit points come from stats.health, mirroring is always off, and distanceToSnakeHead defaults
    /// to 0.
    /// </summary>
    public static HeroTO MockHero(HeroTemplate template, HeroStatsTO stats, int playerId, int heroId, LongPosition positon, int distanceToSnakeHead = 0)
    {
        return new HeroTO()
        {
            heroId = heroId,
            position = positon,
            hp = stats.health,
            templateId = template.id,
            mappedPlayerId = playerId,
            distanceToSnakeHead = distanceToSnakeHead,
			isMirror = false
        };
    }

    /// <summary>
    /// The template id and owner are read from the tower point's TowerEditorPointData, and the
    /// tower takes the next hero id and the health from stats.
    /// </summary>
    public static void AddMockTower(
        BattleTO mockTo, 
        EditorPoint towerEntity, 
        BattleConfigHandler battleConfigHandler, 
        HeroStatsTO stats) 
    {
        HeroTO tower = new HeroTO();
        tower.templateId = (towerEntity.data as TowerEditorPointData).templateId;
        tower.heroId  = mockTo.progress.NextHeroId();
        tower.hp = stats.health;
        tower.position = towerEntity.position;
        tower.mappedPlayerId = (towerEntity.data as TowerEditorPointData).playerId;
      
        mockTo.progress.towers.Add(tower);
    }

    public static void AddMockNPC(BattleTO mockTo, LongPosition spawnPosition, BattleConfigHandler gameConfigHandler, int id)
    {
        SpawnedBoxTO mockBox = new SpawnedBoxTO();
        // Stores a copy of spawnPosition rather than the caller's object.
        mockBox.position = new LongPosition(spawnPosition);
        mockBox.id = id;
        mockTo.progress.spawnedBoxes.Add(mockBox);
    }
}
