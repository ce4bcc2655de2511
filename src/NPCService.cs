using System.Collections.Generic;
using System;
using snake.model;
using snake.model.items;
using snake.gameconfig;
using snake.gameconfig.items;
using snake.gameconfig.spells;

public class NPCService
{    
    public readonly SnakeService snakeService;
    public readonly BattleConfigHandler battleConfigHandler;
    public readonly BattleModelHelper battleModelHelper;
    public readonly RandomNumberGenerator randomNumberGenerator;

    public NPCService(SnakeService snakeService, BattleConfigHandler battleConfigHandler, RandomNumberGenerator randomNumberGenerator)
    {
        this.snakeService = snakeService;
        this.battleConfigHandler = battleConfigHandler;
        this.battleModelHelper = snakeService.battleModelHelper;
        this.randomNumberGenerator = randomNumberGenerator;
    }
    public SnakeTO AddNpcSnakeToProgress(BattleOngoingTO progress, EditorPoint spawnPosition, List<NPCSpawnUnit> heroTemplateList, string behaviour, Queue<ActionEvent> actionEvents)
    {        
        SnakeTO newNpcSnake = CreateNpcSnake(progress, spawnPosition, heroTemplateList, behaviour, actionEvents);        
        progress.snakes.Add(newNpcSnake);
        progress.aliveNpcSnakes++;
        return newNpcSnake;
    }

    private SnakeTO CreateNpcSnake(BattleOngoingTO progress, EditorPoint spawnPosition, List<NPCSpawnUnit> heroTemplateList, string behaviour, Queue<ActionEvent> actionEvents)
    {
        SnakeTO newNpcSnake = CreateEmptyNpcSnake(progress, spawnPosition);
        for (int i = 0; i < heroTemplateList.Count; i++)
        {
            NPCSpawnUnit heroTemplateId = heroTemplateList[i];
            snakeService.AddNpcHeroToNpcSnake(newNpcSnake, progress, heroTemplateId, i, behaviour, actionEvents);
        }
        return newNpcSnake;
    }

    public SnakeTO CreateEmptyNpcSnake(BattleOngoingTO progress, EditorPoint spawnPosition)
    {
        SnakeTO newNpcSnake = new SnakeTO();        
        newNpcSnake.snakeId = progress.NextSnakeId();
        newNpcSnake.mappedPlayerId = (spawnPosition.data as NpcSpawnEditorPointData).playerId;
        newNpcSnake.facing = (spawnPosition.data as NpcSpawnEditorPointData).direction;
        newNpcSnake.snakePosition = spawnPosition.position.Clone();
        newNpcSnake.bound = new BoundingBoxTO();
        newNpcSnake.isNpcSnake = true;
        newNpcSnake.isMirror = false;
        newNpcSnake.turningPoints.Add(new TurningPoint()
        {
            position = newNpcSnake.snakePosition.Clone(),
            direction = newNpcSnake.facing
        });

        return newNpcSnake;
    }

    /// <summary>
    /// The original's hero list is swapped out for an empty one during Clone so the copy starts
    /// with no heroes, then restored; the caller adds fresh mirror heroes afterwards.
    /// </summary>
    public SnakeTO CreateNpcSnakeMirrorSpell(int snakeId, SnakeTO originalSnake)
    {
        List<HeroTO> heroes = originalSnake.heroes;
        // If Clone throws here, the original is left with an empty hero list because the restore
        // below is skipped.
        originalSnake.heroes = new List<HeroTO>();
        SnakeTO newSnake = originalSnake.Clone();
        originalSnake.heroes = heroes;

        newSnake.snakeId = snakeId;
        newSnake.isNpcSnake = true;
        newSnake.isMirror = true;

        return newSnake;
    }

    public SnakeTO CreateMirrorSpellSnake(BattleProcessContext context, SnakeTO originalSnake, string npcBehaviourTemplateId, MirrorSpellStats stats, Queue<ActionEvent> actionEvents)
    {
        SnakeTO mirrorSnake = CreateNpcSnakeMirrorSpell(context.progress.NextSnakeId(), originalSnake);
        BattleConfigHandler configHandler = context.GetBattleConfigHandler();
        // Summoned heroes are skipped here; AddMinionHeroToNpcSnakeMirrorSpell decides separately
        // which of them are copied.
        for (int i = 0; i < originalSnake.heroes.Count; i++)
        {
            HeroTO originalHero = originalSnake.heroes[i];
            if (!originalHero.isSummon)
            {
                HeroTemplate heroTemplate = configHandler.config.HeroById(originalHero.templateId);
                // Template ranks above 2 use the rank 3/4 level from the spell stats, ranks 1 and
                // 2 use the other; only attack power is taken from that level, other stats come
                // from the cloned hero.
                int heroLevel = heroTemplate.rank > 2 ? stats.rank3And4HeroLevel : stats.rank1And2HeroLevel;
                HeroLevelTemplate heroLevelTemplate = configHandler.config.GetHeroLevelTemplate(originalHero.templateId, heroLevel);
                HeroTO hero = snakeService.heroService.CreateClonedHeroFromOriginal(context.progress.NextHeroId(), originalHero);
                hero.isMirror = true;
                hero.stats.attackPower = heroLevelTemplate.attackPower;
                // The original index i is passed even though summons are skipped, so the position
                // argument can run ahead of the mirror's current hero count.
                snakeService.AddHeroToSnake(mirrorSnake, hero, context.tickConstants.mapTemplate, i, 0);
                // Effects on the original hero are also applied to its mirror.
                battleModelHelper.PropagateHeroInEffects(context.progress, originalHero.heroId, hero.heroId);
                            
                BehaviourStateTO behaviourState = new BehaviourStateTO();
                PredefinedBehaviourTemplate predefinedBehaviourTemplate = battleConfigHandler.config.GetPredefinedBehaviourTemplate(npcBehaviourTemplateId);
                behaviourState.behaviour = predefinedBehaviourTemplate.behaviourTemplate.CreateBehaviourTO();
                hero.behaviourState = behaviourState;
                                                    
                actionEvents.Enqueue(new NewHeroAddedEvent(hero, mirrorSnake, 0, null));
            }
        }
        
        // Reads heroes[0], so the turning point is added only when the mirror has at least one hero.
        if (mirrorSnake.heroes.Count > 0)
        {
            mirrorSnake.turningPoints.Add(new TurningPoint()
            {
                position = mirrorSnake.heroes[0].position.Clone(),
                direction = mirrorSnake.facing
            });
        }

        return mirrorSnake;
    }

    public void RemoveAllMinions(BattleProcessContext context, SnakeTO snake, Queue<ActionEvent> actionEvents)
    {
        foreach (HeroTO hero in snake.heroes)
        {
            if (hero.isSummon)
            {                
                hero.hp = 0; 
                // A marker for the killer's player id, so the death is credited to no player.
                hero.lastAttackedFromMappedPlayerId = GameConfigConstants.InvalidMappedPlayerId;
                actionEvents.Enqueue(new HeroDeathEvent(hero.heroId, hero.templateId, hero.belongsTOSnakeId, hero.mappedPlayerId, hero.lastAttackedFromMappedPlayerId, hero.isSummon));
            }
        }
    }

    public List<int> AddMinionHeroToNpcSnakeMirrorSpell(BattleProcessContext context, SnakeTO mirrorSnake, SnakeTO originalSnake, int heroMaxLevel, Queue<ActionEvent> actionEvents, RandomNumberGenerator randomGenerator, string npcBehaviourTemplateId)
    {
        List<int> minionsAdded = new List<int>();
        // One random draw of 0 or 1 decides whether the first summon is copied; after that the
        // choice alternates, so about every second summon is copied.
        bool addMinion = Convert.ToBoolean(randomGenerator.GetInRangeWithRecord(context.progress, 0, 2));        
        for (int i = 0; i < originalSnake.heroes.Count; i++)
        {
            HeroTO originalHero = originalSnake.heroes[i];
            if (originalHero.isSummon)
            {                
                if (addMinion)
                {
                    HeroTO hero = snakeService.heroService.CreateClonedHeroFromOriginal(context.progress.NextHeroId(), originalHero);
                    hero.isMirror = true;
                    // The copy's level is capped at heroMaxLevel and is never raised.
                    hero.heroLevel = Math.Min(heroMaxLevel, hero.heroLevel);
                    snakeService.AddHeroToSnake(mirrorSnake, hero, context.tickConstants.mapTemplate, mirrorSnake.heroes.Count, 0);
                    
                    BehaviourStateTO behaviourState = new BehaviourStateTO();
                    PredefinedBehaviourTemplate predefinedBehaviourTemplate = battleConfigHandler.config.GetPredefinedBehaviourTemplate(npcBehaviourTemplateId);
                    behaviourState.behaviour = predefinedBehaviourTemplate.behaviourTemplate.CreateBehaviourTO();
                    hero.behaviourState = behaviourState;

                    actionEvents.Enqueue(new NewHeroAddedEvent(hero, mirrorSnake, 0, null));
                    // Each copied summon is killed on the original snake, so it moves to the
                    // mirror rather than being duplicated.
                    originalHero.hp = 0;
                    originalHero.lastAttackedFromMappedPlayerId = GameConfigConstants.InvalidMappedPlayerId;
                    actionEvents.Enqueue(new HeroDeathEvent(originalHero.heroId, originalHero.templateId, originalHero.belongsTOSnakeId, originalHero.mappedPlayerId, originalHero.lastAttackedFromMappedPlayerId, originalHero.isMirror || originalHero.isSummon));
                    minionsAdded.Add(hero.heroId);
                }
                // The flip happens for every summon, copied or not, which keeps the alternation
                // going.
                addMinion = !addMinion;
            }                
        }
        return minionsAdded;
    }

    public void OnNPCHeroKilled(BattleProcessContext context, HeroTO killedNpc)
    {
        MapTemplate mapTemplate = context.tickConstants.mapTemplate;                
        // An empty drop table ends early, before the dictionary lookup.
        if (mapTemplate.itemsDropWhenNpcKilled.Count == 0)
        {
            return;
        }

        NpcDrop dropsByNpcHero;
        // TryGetValue leaves dropsByNpcHero null for templates with no drop entry, and the null
        // check below handles that.
        mapTemplate.itemsDropWhenNpcKilled.TryGetValue(killedNpc.templateId, out dropsByNpcHero);
        if (dropsByNpcHero == null || dropsByNpcHero.itemDrops.Count == 0)
        {
            return;
        }

        ItemTemplate itemDrop = snakeService.lootService.GetRandomDrop(dropsByNpcHero.itemDrops, context);
        ItemTO itemTO = itemDrop.CreateItemInProgressTO(context);
        // The item takes the position object of the killed hero without cloning it.
        itemTO.position = killedNpc.position;
        itemTO.Activate(context);
    }

    /// <summary>
    /// Candidates are drawn with replacement, so one unit can appear several times. With an empty
    /// candidate list the random range is empty, and callers check for this first.
    /// </summary>
    public List<NPCSpawnUnit> GetRandomNPCHeroes(List<NPCSpawnUnit> candidates, Dictionary<string, NPCSpawnStats> spawnStats, int num, bool recordRandomCalls, int playerLevel = -1, BattleOngoingTO progress = null)
    {
        List<NPCSpawnUnit> result = new List<NPCSpawnUnit>();
        for (int i = 0; i < num; i++)
        {
            // The recorded variant stores the call in progress so the same sequence of draws can
            // be reproduced.
            int selectedIndex = recordRandomCalls ? this.randomNumberGenerator.GetInRangeWithRecord(progress, 0, candidates.Count) : this.randomNumberGenerator.GetInRange(0, candidates.Count);
            NPCSpawnUnit selectedNpcUnit = candidates[selectedIndex];
            // The chosen unit is changed in place. Because it is shared with the template list,
            // the level id stays on it for later draws.
            if (!String.IsNullOrEmpty(selectedNpcUnit.npcTemplateId) && playerLevel > 0)
            {
                selectedNpcUnit.npcHeroLevelTemplateId = this.battleConfigHandler.config.GetHeroLevelTemplate(selectedNpcUnit.npcTemplateId, playerLevel).heroLevelId;
            }

            result.Add(selectedNpcUnit);
        }
        return result;
    }

    public void SpawnNPCs(MapTemplate mapTemplate, MapLevelTemplate mapLevelTemplate, BattleOngoingTO progress, Queue<ActionEvent> actionEvents, bool recordRandomCalls)
    {
        // Nothing spawns until the cooldown tick is reached; each spawn pushes that tick forward
        // by npcSpawnIntervalTicks.
        if (progress.tickNum < progress.nextNpcSpawnTick)
        {
            return;
        }
        List<EditorPoint> npcSpawnPoints = mapTemplate.GetNpcSpawnPoints();
        foreach (EditorPoint spawnPoint in npcSpawnPoints)
        {
            // The cap is checked before each spawn point, so one call can fill several points
            // until maxNpcSnakes is reached.
            if (progress.aliveNpcSnakes >= mapLevelTemplate.maxNpcSnakes)
            {
                return;
            }            

            NpcSpawnEditorPointData npcSpawnEditorPointData = spawnPoint.data as NpcSpawnEditorPointData;
            if (npcSpawnEditorPointData != null)
            {                
                if (!npcSpawnEditorPointData.isBoss)
                {
                    if (mapLevelTemplate.npcs.Count > 0) 
                    {
                        List<NPCSpawnUnit> heroTemplateList = GetRandomNPCHeroes(mapLevelTemplate.npcs, progress.npcSpawnStats, mapLevelTemplate.npcSnakeLength, recordRandomCalls, progress: progress);
                        AddNpcSnakeToProgress(progress, spawnPoint, heroTemplateList, mapLevelTemplate.npcBehaviourId, actionEvents);
                        progress.nextNpcSpawnTick = progress.tickNum + mapLevelTemplate.npcSpawnIntervalTicks;
                    }    
                }
                else
                {
                    // Boss snakes stay in the snakes list once spawned, dead or alive.
                    int spawnedBosses = progress.snakes.FindAll(s => s.isBossSnake && s.mappedPlayerId == npcSpawnEditorPointData.playerId).Count;
                    for (int i = 0; i < mapLevelTemplate.bossSnake.Count; i++)
                    {
                        NPCSnakeUnit bossSnakeUnit = mapLevelTemplate.bossSnake[i];                                        
                        // A boss appears on the first call from its createAtTick on that gets past
                        // the cooldown and the cap. Bosses come in createAtTick order, so it is
                        // still to come while fewer bosses came here than are due before it.
                        if (bossSnakeUnit.createAtTick <= progress.tickNum && mapLevelTemplate.bossSnake.FindAll(b => b.createAtTick < bossSnakeUnit.createAtTick).Count >= spawnedBosses)
                        {
                            SnakeTO snake = AddNpcSnakeToProgress(progress, spawnPoint, bossSnakeUnit.heroes, mapLevelTemplate.bossBehaviourId, actionEvents);
                            snake.isBossSnake = true;
                            snake.GetSnakeLeader().isBossHero = true;
                            progress.nextNpcSpawnTick = progress.tickNum + mapLevelTemplate.npcSpawnIntervalTicks;
                        }
                    }
                }                                              
            }                           
        }
    }

    /// <summary>
    /// Unlike SpawnNPCs there is no maxNpcSnakes cap, so every spawn point gets a snake once the
    /// cooldown is over.
    /// </summary>
    public void SpawnPvPNPCs(MapTemplate mapTemplate, MapLevelTemplate mapLevelTemplate, BattleOngoingTO progress, Dictionary<int, int> levelByTeams, Queue<ActionEvent> actionEvents, bool recordRandomCalls, bool initNPCTeams=false)
    {
        if (progress.tickNum < progress.nextNpcSpawnTick)
        {
            return;
        }
        List<EditorPoint> npcSpawnPoints = mapTemplate.GetNpcSpawnPoints();
        foreach (EditorPoint spawnPoint in npcSpawnPoints)
        {            
            NpcSpawnEditorPointData npcSpawnEditorPointData = spawnPoint.data as NpcSpawnEditorPointData;
            if (npcSpawnEditorPointData != null)
            {
                if (mapLevelTemplate.npcs.Count > 0)
                {
                    if (initNPCTeams)
                    {
                        PlayerTeamTO teamTO = new PlayerTeamTO();
                        teamTO.teamId = npcSpawnEditorPointData.teamId;
                        teamTO.playerId = npcSpawnEditorPointData.playerId;
                        teamTO.isNPC = true;
                        // Keyed by player id, so calling this again replaces the team entry
                        // instead of adding a new one.
                        progress.teams[npcSpawnEditorPointData.playerId] = teamTO;
                    }
                    
                    // levelByTeams must contain every spawn point's team id, or the indexer throws
                    // KeyNotFoundException.
                    List<NPCSpawnUnit> heroTemplateList = GetRandomNPCHeroes(mapLevelTemplate.npcs, progress.npcSpawnStats, mapLevelTemplate.npcSnakeLength, recordRandomCalls, levelByTeams[npcSpawnEditorPointData.teamId], progress);
                    AddNpcSnakeToProgress(progress, spawnPoint, heroTemplateList, mapLevelTemplate.npcBehaviourId, actionEvents);
                    progress.nextNpcSpawnTick = progress.tickNum + mapLevelTemplate.npcSpawnIntervalTicks;
                }     
            }                           
        }
    }      

    public void PrepareBotSnake(SnakeTO snake, MapTemplate mapTemplate, bool isBeginnerBattle)
    {
        // The beginner behaviour is used only when it is configured; otherwise the missing-player
        // behaviour is the fallback.
        string npcBehaviourTemplateId = isBeginnerBattle && !String.IsNullOrEmpty(mapTemplate.npcBehaviourForBeginnerPlayer) ? mapTemplate.npcBehaviourForBeginnerPlayer : mapTemplate.npcBehaviourForMissingPlayer;
        PredefinedBehaviourTemplate defBehaviourTemplate = battleConfigHandler.config.GetPredefinedBehaviourTemplate(npcBehaviourTemplateId);
        for (int i = 0; i < snake.heroes.Count; i++)
        {
            HeroTO hero = snake.heroes[i];            
            PrepareBotHero(hero, defBehaviourTemplate, mapTemplate);
        }
    }

    public void PrepareBotHero(HeroTO hero, PredefinedBehaviourTemplate behaviourTemplate, MapTemplate mapTemplate)
    {
        // A hero that already has a behaviour keeps it, so calling this again does not reset its
        // state.
        if (hero.behaviourState == null)
        {   
            hero.behaviourState = new BehaviourStateTO();
            hero.behaviourState.behaviour = behaviourTemplate.behaviourTemplate.CreateBehaviourTO();
            hero.behaviourState.nextSimulationTick = 0;
            hero.behaviourState.simulationTicksBehaveInterval = mapTemplate.playerNpcTicksBehaveInterval;
        }
    }         
}
