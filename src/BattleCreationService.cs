/*
 * Turns a seeded map level and a list of participants into a BattleTO holding both the static init
 * settings and the starting progress. CreateNewBattle seeds the random generator, builds player
 * inits and snakes, and fills empty team slots with bots. It then lays out hero spawn ticks,
 * towers and bases, teams, per-player progress, NPCs, items, tiles and obstacles. Most steps write
 * into the same BattleOngoingTO, whose NextHeroId, NextSnakeId and NextObstacleId counters hand
 * out ids in call order. Invalid map data surfaces as BattleCreationException.
 */
using snake.gameconfig;
using snake.game.proto;
using System.Collections.Generic;
using snake.gameconfig.spells;
using snake.gameconfig.tiles;
using snake.gameconfig.items;
using snake.game.model;
using System;
using ICSharpCode.SharpZipLib.Zip;
using snake.model;

public class BattleCreationService {
	public readonly RandomNumberGenerator randomNumberGenerator;
	public readonly BattleConfigHandler battleConfigHandler;
	public readonly HeroService heroService;
	public readonly NPCService npcService;
	public readonly SnakeService snakeService;
	public readonly HeroStatsService heroStatsService;
	public readonly ActionPoolRepository actionPoolRepository;
	/// <summary>
	/// Prefix for ids of bots created to fill free spawn slots, e.g. "auto-2-3".
	/// </summary>
	public readonly string prefixFakePlayerId="auto-";

	public BattleCreationService(BattleConfigHandler battleConfigHandler, 
		HeroService heroService,
		NPCService npcService,
		HeroStatsService heroStatsService,
		SnakeService snakeService, 
		ActionPoolRepository actionPoolRepository,
		RandomNumberGenerator randomNumberGenerator) {
		this.battleConfigHandler=battleConfigHandler;
		this.heroService=heroService;
		this.npcService=npcService;
		this.randomNumberGenerator=randomNumberGenerator;
		this.snakeService=snakeService;
		this.heroStatsService=heroStatsService;
		this.actionPoolRepository=actionPoolRepository;
	}

	public BattleTO CreateNewBattle(string battleId, string worldMapNodeId, uint seed, List<BattleParticipantTO> participants, 
		MapLevelTemplate mapLevelTemplate, ConfigInfo configInfo, bool isFriendlyBattle) {
		var mapTemplate = battleConfigHandler.config.MapById(mapLevelTemplate.mapId);
		// Seeding comes first so that every random draw made in this method, such as the spawn
		// ticks, follows from the given seed.
		randomNumberGenerator.Seed(seed);
		var battleInit = new BattleTO();
		battleInit.initSettings = CreateBattleInitTO(battleId, worldMapNodeId, mapLevelTemplate, mapTemplate, configInfo, isFriendlyBattle);
		battleInit.progress = new BattleOngoingTO();
		// The uint seed is cast to int, so under the default unchecked context seeds above
		// int.MaxValue are stored as negative numbers.
		battleInit.progress.randomSeed=(int) seed;

		PrepareItemSpawnPointStates(mapTemplate, battleInit.progress);
		// Player inits must exist before towers and bases are built, because their levels come
		// from the highest player level per team read from initSettings.
		InitBattlePlayerInits(battleConfigHandler.config, participants, mapTemplate, battleInit.progress, battleInit.initSettings);
		battleInit.initSettings.spawningBoxTickPoints=GenerateRandomSpawnTicks(mapTemplate.maxHeroSpawnIntervalTicks, 
			mapTemplate.lastMinuteMaxHeroSpawnIntervalTicks, mapTemplate.numberLastTicksBoost,
			battleInit.initSettings.durationInTicks);
		// Bases and towers draw from the same NextHeroId counter as the snake heroes created
		// earlier, so every hero id in the battle stays distinct.
		battleInit.progress.bases=CreateTowersOrBases(battleInit.initSettings, mapTemplate, new HeroService.NextHeroId(battleInit.progress.NextHeroId), EditorPointType.Base);
		battleInit.progress.towers=CreateTowersOrBases(battleInit.initSettings, mapTemplate, new HeroService.NextHeroId(battleInit.progress.NextHeroId), EditorPointType.Tower);
		PrepareTeams(mapTemplate, battleInit.progress.teams);
		PreparePlayerProgressTO(battleInit.progress.playerProgress, battleInit.initSettings.players, mapTemplate);

		if (mapTemplate.IsPvEMap()) {
			npcService.SpawnNPCs(mapTemplate, mapLevelTemplate, battleInit.progress, new Queue<ActionEvent>(), false);
		} else {
			npcService.SpawnPvPNPCs(mapTemplate, mapLevelTemplate, battleInit.progress, battleInit.initSettings.GetHighestPlayerLevelByTeams(),
				new Queue<ActionEvent>(), false, true);
		}


		AddItems(mapTemplate, battleInit.progress);
		AddTiles(mapTemplate, battleInit.progress);
		AddDestructibleObstacles(mapTemplate, battleInit.progress);
		return battleInit;
	}

	//ItemSpawnPoints Initialization
	void PrepareItemSpawnPointStates(MapTemplate mapTemplate, BattleOngoingTO progress) {
		// A non-positive spawn interval means the map has no item spawning, so no spawn point
		// states are created.
		if (mapTemplate.itemSpawnIntervalTick <=0) {
			return;
		}
		EditorPointList editorPointList;
		mapTemplate.elements.TryGetValue(EditorPointType.ItemSpawnPoint.ToString(), out editorPointList);
		if (editorPointList!=null) {
			for(int i =0; i < editorPointList.editorPoints.Count; i++) {
				ItemSpawnPointStateTO stateTO = new ItemSpawnPointStateTO();
				stateTO.spawnPointName = editorPointList.editorPoints[i].name;
				stateTO.isUsed = false;
				// Keyed by point name, so two points with the same name leave only the last one's
				// state.
				progress.itemSpawnPoints[stateTO.spawnPointName] = stateTO;
			}
		}
	}

	void PreparePlayerProgressTO(Dictionary<int, BattlePlayerOngoingTO> playerProgresses, 
		List<BattlePlayerInitTO> players, 
		MapTemplate mapTemplate)
	{
		foreach(BattlePlayerInitTO battlePlayerInitTO in players)
		{
			// Entries already present are kept as they are, so a mapped player id listed twice
			// gets only one progress entry.
			if(!playerProgresses.ContainsKey(battlePlayerInitTO.mappedPlayerId))
			{
				BattlePlayerOngoingTO battlePlayerOngoingTO = new BattlePlayerOngoingTO();
				battlePlayerOngoingTO.mappedPlayerId = battlePlayerInitTO.mappedPlayerId;
				battlePlayerOngoingTO.teamId = battlePlayerInitTO.teamId;
				battlePlayerOngoingTO.isSimulated = battlePlayerInitTO.isBot;
				playerProgresses.Add(battlePlayerOngoingTO.mappedPlayerId, battlePlayerOngoingTO);
				// Only box spawn points whose BoxSpawnEditorPointData names this mapped player id
				// become that player's hero spawn points; points carrying other data are skipped.
				for (int i=0; i < mapTemplate.GetBoxSpawnPoints().Count; i++) {
					EditorPoint point = mapTemplate.GetBoxSpawnPoints()[i];
					BoxSpawnEditorPointData data = point.data as BoxSpawnEditorPointData;
					if (data!=null) {
						if (data.playerId == battlePlayerOngoingTO.mappedPlayerId) {
							battlePlayerOngoingTO.heroSpawnPoints.Add(new HeroSpawnPointTO() {isTaken = false, position = point.position});
						}
					}
				}
			}
		}
	}
	
	void PrepareTeams(MapTemplate mapTemplate, Dictionary<int, PlayerTeamTO> teams) {
		// Any invalid player spawn point aborts creation; for valid ones, the first point seen for
		// a player id sets that player's team.
		foreach (EditorPoint point in mapTemplate.GetPlayerSpawnPoints()) {
			if (Validator.IsValidPlayerSpawnPoint(point)) {
				PlayerTeamTO teamTO = new PlayerTeamTO();
				teamTO.playerId = (point.data as PlayerSpawnEditorPointData).playerId;
				teamTO.teamId = (point.data as PlayerSpawnEditorPointData).teamId;
				if (!teams.ContainsKey(teamTO.playerId)) {
					teams.Add(teamTO.playerId, teamTO);					
				}
			} else {
				throw new BattleCreationException("Invalid Player Spawn Point " + point.name + " at pos: (" + point.position.x + ", " + point.position.y + ")");
			}
		}
		var gameConfig = battleConfigHandler.config;
		foreach (EditorPoint point in mapTemplate.GetNpcSpawnPoints()) {
			if(Validator.IsValidNpcSpawnPoint(point, gameConfig)) {
				int playerId = (point.data as NpcSpawnEditorPointData).playerId;
				// NPC spawn points add a team entry only for player ids not already set by a
				// player spawn point.
				if (!teams.ContainsKey(playerId)) {
					PlayerTeamTO teamTO = new PlayerTeamTO();
					teamTO.playerId = playerId;
					teamTO.teamId = (point.data as NpcSpawnEditorPointData).teamId;
					teams.Add(teamTO.playerId, teamTO);					
				}
			} else {
				throw new BattleCreationException("Invalid Npc Spawn Point " + point.name + " at pos: (" + point.position.x + ", " + point.position.y + ")");
			}
		}
	} 

	bool IsHeroInSnake(BattleOngoingTO progress, int mappedPlayerId, BattlePlayerInitHeroTO heroInit, out HeroTO heroTO) {
		// Scanning stops at the first snake not owned by mappedPlayerId, so only the leading run
		// of that player's snakes is searched. A hero matches on both template id and spell
		// template id.
		for(int i =0; i < progress.snakes.Count; i++) {
			SnakeTO snakeTO = progress.snakes[i];
			if (snakeTO.mappedPlayerId != mappedPlayerId) {
				break;
			}
			for(int j =0; j < snakeTO.heroes.Count; j++) {
				HeroTO hero = snakeTO.heroes[j];
				if(hero.templateId == heroInit.heroTemplateId && hero.spellTemplateId == heroInit.spellTemplateId) {
					heroTO = hero;
					return true;
				}
			}
		}
		heroTO = null;
		return false;
	}

	List<int> GenerateRandomSpawnTicks(int maxSpawnIntervalTicks, int lastMinuteMaxSpawnIntervalTicks, int boostDurationTicks, int totalDurationTicks) {
		// Example: total 1000, boost 200, normal interval 100, boost interval 50. The normal phase
		// covers 0 to 800 and yields 8 ticks. The boost phase starts at 801 and yields 3 ticks, in
		// windows 802–851, 852–901 and 902–951.
		int endNormalSpawnTicks = totalDurationTicks-boostDurationTicks;
		List<int> normalTicks = GenerateSpawnTicks(maxSpawnIntervalTicks, 0, endNormalSpawnTicks);
		normalTicks.AddRange(GenerateSpawnTicks(lastMinuteMaxSpawnIntervalTicks, 
			endNormalSpawnTicks+1, totalDurationTicks));
		return normalTicks;
	}

	List<int> GenerateSpawnTicks(int rateTick, int startTick, int endTick) {
		// One tick is drawn per full window between idxEnd+1 and idxEnd+rateTick. A trailing
		// partial window shorter than rateTick gets no tick.
		int idxEnd = startTick;
		// A rateTick of zero throws DivideByZeroException here. An endTick below startTick gives a
		// negative capacity, which makes the List constructor throw.
		List<int> calculatedSpawnTicks = new List<int>((endTick-startTick)/rateTick);
		for(;idxEnd+rateTick<=endTick;idxEnd+=rateTick) {
			int randTickInRange = randomNumberGenerator.GetInRange(idxEnd+1, idxEnd + rateTick);
			calculatedSpawnTicks.Add(randTickInRange);
		}
		return calculatedSpawnTicks;
	}

	BattleInitTO CreateBattleInitTO(string battleId, string worldMapNodeId, MapLevelTemplate mapLevelTemplate, 
		MapTemplate mapTemplate, ConfigInfo configInfo, bool isFriendlyBattle) {
		BattleInitTO init = new BattleInitTO() {
			battleId = battleId,
			durationInTicks = mapTemplate.battleDurationInTicks,
			mapLevelTemplateId = mapLevelTemplate.levelId,
			battleConfigInfo = configInfo,
			worldMapNodeId = worldMapNodeId,
			isFriendlyBattle = isFriendlyBattle
		};

		return init;
	}

	/// <summary>
	/// Builds one hero per tower or base point, owned by the point's player. Tower level comes from
	/// the highest level of the owning team, or level 1 when that team has no entry. A missing
	/// hero template returns an empty list for all points, and towers already built are dropped.
	/// </summary>
	List<HeroTO> CreateTowersOrBases(BattleInitTO battleInit, MapTemplate mapTemplate, HeroService.NextHeroId nextHeroId, EditorPointType pointType) {
		Dictionary<int, int> playerLevels = battleInit.GetHighestPlayerLevelByTeams();
		List<EditorPoint> towersOrBasesEditorPoints = mapTemplate.GetTowersOrBases(pointType);
		List<HeroTO> towersOrBasesHeros = new List<HeroTO>(towersOrBasesEditorPoints.Count);

		foreach (EditorPoint point in towersOrBasesEditorPoints) {
			if (Validator.IsValidTowerPoint(point)) {
				TowerEditorPointData towerEditorPointData = point.data as TowerEditorPointData;
				//Get E.g. HeroTemplate of a tower or a base
				string templateId = towerEditorPointData.templateId;
				HeroTemplate towerTemplate = battleConfigHandler.config.HeroById(templateId);
				if (towerTemplate == null) {
					return new List<HeroTO>();
				}
				int playerId = towerEditorPointData.playerId;

				//Get Levels to determine stats of towers and bases
				int highestTeamLevel = (playerLevels.ContainsKey(battleInit.GetPlayerTeamId(playerId)) ? playerLevels[battleInit.GetPlayerTeamId(playerId)] : 1);
				PlayerLevelTemplate playerLevelTemplate = battleConfigHandler.config.GetPlayerLevelTemplate(highestTeamLevel);
				if (playerLevelTemplate != null) {
					int towerLevel = playerLevelTemplate.towerLevel;

					//Create Tower or Base Hero
					HeroTO towerHero = heroService.CreateNpcHero(templateId, towerLevel, nextHeroId.Invoke(), null);
					towerHero.mappedPlayerId = playerId;
					towerHero.position = point.position.Clone();

					//Set down or up facing
					if (towerEditorPointData.downFacing) {
						towerHero.direction = Direction.South;
					} else {
						towerHero.direction = Direction.North;
					}

					towersOrBasesHeros.Add(towerHero);
				} else {
					// A team level with no PlayerLevelTemplate is a configuration error and aborts
					// battle creation.
					throw new BattleCreationException("player level not found. level: " + highestTeamLevel);
				}
			} else {
				throw new BattleCreationException("Invalid Tower " + point.name + " at pos: (" + point.position.x + ", " + point.position.y + ")");
			}
		}
		return towersOrBasesHeros;
	}

	List<BattlePlayerInitHeroTO> ConvertPlayerHeroToBattleInitHero(List<PlayerHeroTO> playerHeroes, GameConfig gameConfig) {
		List<BattlePlayerInitHeroTO> battleInitHeroList = new List<BattlePlayerInitHeroTO>(playerHeroes.Count);
		for (int idx = 0; idx < playerHeroes.Count; idx++) {
			PlayerHeroTO playerHeroTO = playerHeroes[idx];
			PlayerHeroSpellTO spell;
			HeroTemplate heroTemplate = battleConfigHandler.config.HeroById(playerHeroTO.heroTemplateId);

			// A hero without a chosen spell is given its template's first spell, and this is
			// written back into the caller's PlayerHeroTO.
			if (playerHeroTO.currentSpellTemplateId == null)
			{
				playerHeroTO.currentSpellTemplateId = heroTemplate.spellsTemplateId[0];
			}

			playerHeroTO.unlockedSpells.TryGetValue(playerHeroTO.currentSpellTemplateId, out spell);

			// A spell that is not among the unlocked spells still enters battle, at level 1.
			if (spell == null) {
				spell = new PlayerHeroSpellTO();
				spell.spellTemplateId = playerHeroTO.currentSpellTemplateId;
				spell.spellLevel = 1;
			}

			BattlePlayerInitHeroTO battleInitHero = new BattlePlayerInitHeroTO();
			battleInitHero.heroTemplateId = playerHeroTO.heroTemplateId;
			battleInitHero.level = playerHeroTO.level;
			
			// Stars come from the template's rank, not from the player's own hero data.
			battleInitHero.stars = heroTemplate.rank;
			battleInitHero.spellLevel = spell.spellLevel;
			battleInitHero.spellTemplateId = spell.spellTemplateId;
			battleInitHero.skinId = playerHeroTO.currentSkinId;
			battleInitHero.heroInitStats = heroStatsService.GetHeroStats(gameConfig, playerHeroTO);

			// The first hero in the player's list leads the deck; CreateSnakeTO relies on index 0
			// when a map spawns with the leader only.
			battleInitHero.isDeckLeader = idx == 0;

			battleInitHeroList.Add(battleInitHero);
		}
		return battleInitHeroList;
	}

	void InitBattlePlayerInits(GameConfig gameConfig, List<BattleParticipantTO> participants, 
		MapTemplate mapTemplate, BattleOngoingTO progress, BattleInitTO battleInit) {
		List<SnakeTO> snakes = progress.snakes;
		List<BattlePlayerInitTO> battlePlayerInits = battleInit.players;
		// Maps team id to its mapped player ids. Slots are taken from the end of each list, and a
		// team is removed once its list is empty, so the later fill loop sees only teams with free
		// slots.
		Dictionary<int, List<int>> playerTeams = mapTemplate.GetPlayerTeams();
		// Integer division: 6 player slots over 2 teams gives 3 spawn points per team.
		int totalSpawnPointsPerTeam = mapTemplate.playerCount/playerTeams.Count;
		Dictionary<int, int> occupiedSpawnPointsByTeam = new Dictionary<int, int>();
		battleInit.teamIds = new List<int>(playerTeams.Keys);
		// One beginner among the participants changes how every bot snake in the battle is
		// prepared.
		bool containsBeginner = false;
		for (int i=0; i < participants.Count; i++) {
			if (participants[i].isBeginner) {
				containsBeginner = true;
				break;
			}
		}
			
		for (int i=0; i < participants.Count; i++) {
			BattleParticipantTO participant = participants[i];
			BattlePlayerInitTO battlePlayer = new BattlePlayerInitTO();
			battlePlayer.id = participant.playerId;
			
			occupiedSpawnPointsByTeam[participant.teamId] = (!occupiedSpawnPointsByTeam.ContainsKey(participant.teamId)) ? 1:  occupiedSpawnPointsByTeam[participant.teamId]+1;
												 
			// A participant whose teamId is not, or no longer, in the map's teams throws
			// KeyNotFoundException.
			List<int> teamsMappedIds=playerTeams[participant.teamId];

			battlePlayer.mappedPlayerId = teamsMappedIds[teamsMappedIds.Count-1];

			teamsMappedIds.RemoveAt(teamsMappedIds.Count-1);
			if(teamsMappedIds.Count == 0) {
				playerTeams.Remove(participant.teamId);
			}				 
			battlePlayer.teamId = participant.teamId;
			battlePlayer.initDeckHeros = ConvertPlayerHeroToBattleInitHero(participant.heroes, battleConfigHandler.config);

			battlePlayer.trophiesWin = participant.trophiesForWin; 
			battlePlayer.trophiesDraw = participant.trophiesForDraw;
			battlePlayer.trophiesLose = participant.trophiesForLose;
			battlePlayer.currentTrophies = participant.trophyCount;
			battlePlayer.playerLevel = participant.playerInfo.level;
			battlePlayer.isBot = participant.isBot;
			battlePlayer.isBeginner = participant.isBeginner;
			battlePlayer.playerProfileIconId = participant.playerInfo.portrait;
			battlePlayer.playerName = participant.playerInfo.name;
            PlayerLevelTemplate playerLevelTemplate = gameConfig.playerLevels[battlePlayer.playerLevel];
			battlePlayer.minionLevel = playerLevelTemplate.minionLevel;
			// A level template with minion level 0 is raised to 1.
			if(battlePlayer.minionLevel == 0) {
				battlePlayer.minionLevel = 1;
			}
			battlePlayerInits.Add(battlePlayer);
			EditorPoint spawnPoint = GetSpawnPointForPlayerId(mapTemplate.GetPlayerSpawnPoints(), battlePlayer.mappedPlayerId);
			SnakeTO snake = CreateSnakeTO(battlePlayer, spawnPoint, progress, mapTemplate);
			snakes.Add(snake);
			if (participant.isBot)
			{
				npcService.PrepareBotSnake(snake, mapTemplate, containsBeginner);
			}

		}

		// fill free spawn points with random heroes-bots
		if (!mapTemplate.IsCoopMap() && playerTeams.Count > 0) {
			// Starts at the participant count and grows across all teams, which keeps the
			// generated bot ids distinct within the battle.
			int mappedIdFake = participants.Count;
			foreach (KeyValuePair<int, List<int>> team in playerTeams) {
				int teamId = team.Key;
				int missingPlayers = totalSpawnPointsPerTeam;
				if (occupiedSpawnPointsByTeam.ContainsKey(teamId)) {
					missingPlayers = totalSpawnPointsPerTeam - occupiedSpawnPointsByTeam[teamId];
				}
				for (int i=0; i < missingPlayers; i++) {
					BattlePlayerInitTO botPlayer = new BattlePlayerInitTO();
					botPlayer.id = prefixFakePlayerId + teamId + "-" + mappedIdFake;
					botPlayer.isBot = true;
					List<int> teamsMappedIds = playerTeams[teamId];
					botPlayer.mappedPlayerId = teamsMappedIds[teamsMappedIds.Count-1];
					teamsMappedIds.RemoveAt(teamsMappedIds.Count-1);
					botPlayer.teamId = teamId;
					botPlayer.initDeckHeros = CreateRandomHeroDeckForSimulation(3);

					botPlayer.trophiesWin = 0;
					botPlayer.trophiesDraw = 0;
					botPlayer.trophiesLose = 0;
					botPlayer.playerLevel = 1;
					botPlayer.minionLevel = 1;
					battlePlayerInits.Add(botPlayer);
					EditorPoint botSpawnPoint = GetSpawnPointForPlayerId(mapTemplate.GetPlayerSpawnPoints(), botPlayer.mappedPlayerId);
					SnakeTO botSnake = CreateSnakeTO(botPlayer, botSpawnPoint, progress, mapTemplate);
					npcService.PrepareBotSnake(botSnake, mapTemplate, containsBeginner);
					snakes.Add(botSnake);
					mappedIdFake++;
				}
			}
		}
	}

	/// <summary>
	/// No random draw happens here. Each pass restarts the hero enumeration and takes the first id
	/// not yet chosen, so heroes A, B, C, D give the deck A, B, C in the dictionary's enumeration
	/// order. With fewer heroes than num, a shorter deck is returned.
	/// </summary>
	List<BattlePlayerInitHeroTO> CreateRandomHeroDeckForSimulation(int num) {
		List<BattlePlayerInitHeroTO> list = new List<BattlePlayerInitHeroTO>(num);
		HashSet<string> heroIdsAlreadySelected = new HashSet<string>();
		for(int i = 0; i < num; i++) {
			var idEnum  = battleConfigHandler.config.heroes.Keys.GetEnumerator();
			BattlePlayerInitHeroTO btHero = new BattlePlayerInitHeroTO();
			idEnum.MoveNext();
			while(heroIdsAlreadySelected.Contains(idEnum.Current)) {
				if(!idEnum.MoveNext()) {
					return list;
				}
			}
			btHero.heroTemplateId = idEnum.Current;
			heroIdsAlreadySelected.Add(btHero.heroTemplateId);
			btHero.level = 1;
			btHero.spellLevel = 1;
			btHero.isDeckLeader = i==0;
			HeroTemplate heroTemplate = battleConfigHandler.config.HeroById(btHero.heroTemplateId);
			btHero.spellTemplateId = heroTemplate.spellsTemplateId[0];
			btHero.heroInitStats = heroStatsService.GetHeroStats(battleConfigHandler.config, heroTemplate, btHero.level);
			list.Add(btHero);
		}
		return list;
	}
	
	SnakeTO CreateSnakeTO(BattlePlayerInitTO playerInit, EditorPoint spawnPoint, BattleOngoingTO progress, MapTemplate mapTemplate) {

		// Both branches below read deck index 0 or later, so an empty deck is rejected up front.
		if (playerInit.initDeckHeros.Count == 0)
		{
			throw new BattleCreationException("player " + playerInit.mappedPlayerId + " has no hero in deck");
		}
		SnakeTO snake = new SnakeTO();
		snake.snakeId= progress.NextSnakeId();
		snake.mappedPlayerId = playerInit.mappedPlayerId;

		TurningPoint turningPoint = CreateTurningPoint(spawnPoint);
		snake.turningPoints.Add(turningPoint);
		snake.snakePosition = spawnPoint.position.Clone(); 
		// The spawn point comes from GetSpawnPointForPlayerId, which returns only valid player
		// spawn points, so the data is read as PlayerSpawnEditorPointData.
		snake.facing = (spawnPoint.data as PlayerSpawnEditorPointData).direction;
		snake.bound = new BoundingBoxTO();
		snake.isMirror = false;

		snake.nextSpellAvailableTick = progress.tickNum;
		// With spawnWithLeaderOnly, only the deck leader joins the snake. Otherwise the snake
		// takes up to maxHeroesInTeam heroes, e.g. a limit of 4 with a 3-hero deck adds all 3.
		if (mapTemplate.spawnWithLeaderOnly) {
			BattlePlayerInitHeroTO leader = playerInit.initDeckHeros[0];
			var hero = heroService.CreateHero(leader, progress.NextHeroId());
			hero.mappedPlayerId = playerInit.mappedPlayerId;
			hero.position = spawnPoint.position.Clone();
			hero.direction = snake.facing;
			snakeService.AddHeroToSnake(snake, hero, mapTemplate, 0, 0);
		} else {
			int maxHeroUsed = Math.Min(mapTemplate.maxHeroesInTeam,playerInit.initDeckHeros.Count);
			for (int i=0; i < maxHeroUsed; i++) {
				BattlePlayerInitHeroTO initHero = playerInit.initDeckHeros[i];
				var hero = heroService.CreateHero(initHero, progress.NextHeroId());
				hero.mappedPlayerId = playerInit.mappedPlayerId;
				hero.position = spawnPoint.position.Clone();
				hero.direction = snake.facing;
				// Passing snake.heroes.Count as the index appends each hero after those already
				// added, keeping deck order.
				snakeService.AddHeroToSnake(snake, hero, mapTemplate, snake.heroes.Count, 0);
			}
		}
		return snake;
	}

	TurningPoint CreateTurningPoint(EditorPoint spawnPoint) {
		TurningPoint turningPoint = new TurningPoint();
		// East is the fallback for point types other than player or NPC spawns.
		turningPoint.direction = Direction.East;
		if(spawnPoint.pointType == EditorPointType.PlayerSpawn) {
			turningPoint.direction = (spawnPoint.data as PlayerSpawnEditorPointData).direction;
		} else if (spawnPoint.pointType == EditorPointType.NpcSpawn) {
			turningPoint.direction = (spawnPoint.data as NpcSpawnEditorPointData).direction;
		}
		turningPoint.position = spawnPoint.position.Clone(); //to change ref
		return turningPoint;
	}
	
	void AddItems(MapTemplate mapTemplate, BattleOngoingTO progress) {
		var context = new SimpleCreateItemContext(progress, battleConfigHandler, actionPoolRepository);
		foreach (EditorPoint item in mapTemplate.GetItems()) {
			// Points whose data is not item data are skipped; each item is scheduled through its
			// template using a shared context.
			ItemEditorPointData itemEditorPointData = item.data as ItemEditorPointData;
			if (itemEditorPointData != null) {
				ItemTemplate itemTemplate=battleConfigHandler.config.GetItemTemplate(itemEditorPointData.itemTemplateId);
				itemTemplate.CreateScheduledItemTO(context, item.position);
			}
		}
	}

	void AddTiles(MapTemplate mapTemplate, BattleOngoingTO progress) {
		foreach (EditorPoint tile in mapTemplate.GetTiles()) {
			TileEditorPointData tileEditorPointData = tile.data as TileEditorPointData;
			if (tileEditorPointData != null) {
				TileTemplate tileTemplate = battleConfigHandler.config.GetTileTemplate(tileEditorPointData.tileTemplateId);
				long scaleShiftValue=500;
				// The box origin is the point position shifted by 500 on both axes, e.g. a tile at
				// (2000, 3000) gets origin (1500, 2500); its size comes from the point's bounds.
				var boundingBoxTO=new BoundingBoxTO (tile.position.x-scaleShiftValue, tile.position.y-scaleShiftValue, tileEditorPointData.bounds.x, tileEditorPointData.bounds.y); 
				tileTemplate.CreateAddTileTO(progress, boundingBoxTO, tileEditorPointData.playerId);
			}
		}
	}

	void AddDestructibleObstacles(MapTemplate mapTemplate, BattleOngoingTO progress) {
		// The list is replaced, not appended to. Points with other data or an unknown template are
		// skipped, and ids are handed out in map order.
		progress.destructableObstacles = new List<ObstacleTO>();
		foreach (EditorPoint obstaclePoint in mapTemplate.GetDestructibleObstacles()) {
			var editorPoint = obstaclePoint.data as DestructibleObstacleEditorPointData;
			if (editorPoint != null) {
				var obstacleTemplate = battleConfigHandler.config.GetObstacleTemplate(editorPoint.templateId);
				if (obstacleTemplate != null) {
					var obstacle = new ObstacleTO() {
						id = progress.NextObstacleId(),
						templateId = editorPoint.templateId,
						isDestroyable = obstacleTemplate.isDestroyable,
						position = obstaclePoint.position.Clone()
					};
					progress.destructableObstacles.Add(obstacle);
				}
			}
		}
	}
	
	EditorPoint GetSpawnPointForPlayerId(List<EditorPoint> spawnPoints, int mappedPlayerId) {
		foreach (EditorPoint spawnPoint in spawnPoints) {
			// Invalid spawn points are passed over here instead of throwing. The first valid point
			// for the id wins, and no match aborts creation.
			if (Validator.IsValidPlayerSpawnPoint(spawnPoint)) {
				if ((spawnPoint.data as PlayerSpawnEditorPointData).playerId == mappedPlayerId) {
					return spawnPoint;
				}				
			}
		}
		throw new BattleCreationException("No spawn point for playerId " + mappedPlayerId + ". SpawnPoints: " + spawnPoints);
	}
    

}

/// <summary>
/// Raised for map or config data that cannot produce a battle: invalid points, missing level
/// templates, empty decks or missing spawn points.
/// </summary>
public class BattleCreationException : Exception {
	public BattleCreationException(string msg) : base(msg) {
	}
}
