/*
 * Holds the whole changing state of a battle in progress and turns it into protobuf bytes and back
 * with Google.Protobuf's CodedOutputStream and CodedInputStream. Game code reads and writes the
 * public fields directly, takes new ids from the Next*Id counters, and finds entities through the
 * Get* helpers, one of which, GetTeamProgressByTeamId, also adds a missing entry. Each dictionary
 * is keyed by a field of its own values, and the static key callbacks, the Refresh*Map methods and
 * ReadFrom all use that same field. WriteTo and CalculateSize have to match field for field, and
 * ReadFrom reads the same field numbers back through the static FieldMeta descriptors declared at
 * the end of the class.
 */
using Google.Protobuf;
using protobuf;
using snake.gameconfig;
using snake.model.action;
using snake.model.effects;
using snake.model.items;
using snake.model.spells;
using snake.model.tiles;
using snake.model.tutorial;
using System;
using System.Collections.Generic;
namespace snake.model {
  
  /// <summary>
  /// Value equality covers every field. Copying goes through the copy constructor, and MergeFrom
  /// combines two states.
  /// </summary>
  public class BattleOngoingTO : IMessage<BattleOngoingTO>, IEquatable<BattleOngoingTO>
  {
    
    
    /// <summary>
    /// Written as protobuf field 1. Like every int field here, it is left out of the output when it
    /// is zero, so a reader gets the default 0 back.
    /// </summary>
    public int tickNum;
    public int modificationSeqId;
    /// <summary>
    /// Every collection starts empty rather than null, so the WriteTo, CalculateSize and lookup
    /// loops can use them without null checks.
    /// </summary>
    public List<SnakeTO> snakes = new List<SnakeTO>();
    public List<HeroTO> towers = new List<HeroTO>();
    public List<SpawnedBoxTO> spawnedBoxes = new List<SpawnedBoxTO>();
    /// <summary>
    /// May be null. WriteTo, CalculateSize, GetHashCode and the copy constructor each check for
    /// null before touching it.
    /// </summary>
    public BattleResultTO result;
    /// <summary>
    /// Last id handed out by NextHeroId. The counters below work the same way with their own
    /// Next*Id methods.
    /// </summary>
    public int nextHeroId;
    public int randomSeed;
    public int nextSnakeId;
    /// <summary>
    /// Unlike the other id counters, no increment method for it is shown.
    /// </summary>
    public List<ProjectileTO> projectiles = new List<ProjectileTO>();
    public int nextProjectileId;
    public List<SpellTO> activeSpells = new List<SpellTO>();
    /// <summary>
    /// Keyed by each value's mappedPlayerId, as the key callbacks and ReadFrom show.
    /// </summary>
    public Dictionary<int, BattlePlayerOngoingTO> playerProgress = new Dictionary<int, BattlePlayerOngoingTO>();
    public Dictionary<int, BattleTeamProgressTO> teamProgress = new Dictionary<int, BattleTeamProgressTO>();
    /// <summary>
    /// Keyed by each value's playerId. GetTeamProgressByPlayer uses this map to turn a player into
    /// a teamId.
    /// </summary>
    public Dictionary<int, PlayerTeamTO> teams = new Dictionary<int, PlayerTeamTO>();
    public Dictionary<int, ItemTO> items = new Dictionary<int, ItemTO>();
    public int nextItemId;
    public List<HeroTO> bases = new List<HeroTO>();
    public List<TileTO> activeTiles = new List<TileTO>();
    public int nextTileId;
    /// <summary>
    /// Keyed by each value's startingTickNum, so at most one entry can exist per starting tick.
    /// </summary>
    public Dictionary<int, ScheduledActionsTO> scheduledActions = new Dictionary<int, ScheduledActionsTO>();
    public int nextItemSpawnTick;
    /// <summary>
    /// The string keyed maps use spawnPointName and npcLevelId of their values.
    /// </summary>
    public Dictionary<string, ItemSpawnPointStateTO> itemSpawnPoints = new Dictionary<string, ItemSpawnPointStateTO>();
    public Dictionary<string, NPCSpawnStats> npcSpawnStats = new Dictionary<string, NPCSpawnStats>();
    public int nextNpcSpawnTick;
    public int aliveNpcSnakes;
    public int numOfKilledBosses;
    public int numOfKilledNPCSnakes;
    /// <summary>
    /// May be null. It is written as message field 41 only when set.
    /// </summary>
    public TutorialStateMachine tutorialSM;
    public List<ObstacleTO> destructableObstacles = new List<ObstacleTO>();
    public int nextObstacleId;
    public int battleEndByPlayerTick;
    public int nextEffectId;
    /// <summary>
    /// Keyed by each value's effectId. NextEffectId supplies new ids for it.
    /// </summary>
    public Dictionary<int, PeriodicEffect> periodicEffects = new Dictionary<int, PeriodicEffect>();
    public List<RandomCallTO> randomCalls = new List<RandomCallTO>();

    public BattleOngoingTO()
    {
    }

    /// <summary>
    /// Copy constructor behind Clone. Each collection and message field is replaced by what
    /// Cloner.Clone returns for the source, and each int is assigned directly.
    /// </summary>
    public BattleOngoingTO(BattleOngoingTO other) : this()
    {
      tickNum = other.tickNum;
      modificationSeqId = other.modificationSeqId;
      snakes = Cloner.Clone(other.snakes);
      towers = Cloner.Clone(other.towers);
      spawnedBoxes = Cloner.Clone(other.spawnedBoxes);
      // When the source has no result, this copy's result stays at its default of null, and the
      // same goes for tutorialSM below.
      if (other.result != null) {
        result = Cloner.Clone(other.result);
      }
      nextHeroId = other.nextHeroId;
      randomSeed = other.randomSeed;
      nextSnakeId = other.nextSnakeId;
      projectiles = Cloner.Clone(other.projectiles);
      nextProjectileId = other.nextProjectileId;
      activeSpells = Cloner.Clone(other.activeSpells);
      playerProgress = Cloner.Clone(other.playerProgress);
      teamProgress = Cloner.Clone(other.teamProgress);
      teams = Cloner.Clone(other.teams);
      items = Cloner.Clone(other.items);
      nextItemId = other.nextItemId;
      bases = Cloner.Clone(other.bases);
      activeTiles = Cloner.Clone(other.activeTiles);
      nextTileId = other.nextTileId;
      scheduledActions = Cloner.Clone(other.scheduledActions);
      nextItemSpawnTick = other.nextItemSpawnTick;
      itemSpawnPoints = Cloner.Clone(other.itemSpawnPoints);
      npcSpawnStats = Cloner.Clone(other.npcSpawnStats);
      nextNpcSpawnTick = other.nextNpcSpawnTick;
      aliveNpcSnakes = other.aliveNpcSnakes;
      numOfKilledBosses = other.numOfKilledBosses;
      numOfKilledNPCSnakes = other.numOfKilledNPCSnakes;
      if (other.tutorialSM != null) {
        tutorialSM = Cloner.Clone(other.tutorialSM);
      }
      destructableObstacles = Cloner.Clone(other.destructableObstacles);
      nextObstacleId = other.nextObstacleId;
      battleEndByPlayerTick = other.battleEndByPlayerTick;
      nextEffectId = other.nextEffectId;
      periodicEffects = Cloner.Clone(other.periodicEffects);
      randomCalls = Cloner.Clone(other.randomCalls);
    }

	// modification methods

    public int NextHeroId() {
      // Increments before returning, so the first call on a fresh state returns 1, not 0. With
      // nextHeroId at 4 the call stores 5 and returns 5. The other Next*Id methods follow the same
      // pattern.
      nextHeroId ++;
      return nextHeroId;
    }  

    public int NextSnakeId() {
      nextSnakeId ++;
      return nextSnakeId;
    }

    public int NextItemId() {
      nextItemId ++;
      return nextItemId;
    }
    public int NextTileId() {
        nextTileId ++;
        return nextTileId;
    }
    public int NextObstacleId() {
      nextObstacleId++;
      return nextObstacleId;
    }
    public int NextEffectId()
    {
        nextEffectId++;
        return nextEffectId;
    }

    // other methods
    
    public SnakeTO GetFirstAlivePlayerSnake() {
      // Scans in list order and returns the first snake that is not a mirror, NPC or boss and is
      // not dead. It returns null when none qualifies, for example when the list is empty.
      foreach (SnakeTO snake in snakes) {
        if (!snake.isMirror && !snake.isNpcSnake && !snake.isBossSnake && !snake.IsDead()) {
          return snake;
        }
      }

      return null;
    }

    public SnakeTO GetUniquePlayerSnakeByPlayerId(int mappedPlayerId) {
      foreach (SnakeTO snake in snakes) {
        // Only mirrors are skipped. Dead, NPC and boss snakes can still match, and the first match
        // in list order is returned.
        if (snake.isMirror) {
          continue;
        }
        
        if (snake.mappedPlayerId == mappedPlayerId) {
          return snake;
        }   
      }

      return null;
    }

    public SnakeTO GetSnake(int snakeId)
    {
      // Linear scan by snakeId, returning null when no snake has that id.
      var cnt = snakes.Count;
      for(var i=0; i<cnt; i++)
      {
        var s = snakes[i];
        if(s.snakeId == snakeId)
        {
          return s;
        }
      }

      return null;
    }

    public BattlePlayerOngoingTO GetPlayerProgress(int mappedPlayerId)
    {
      BattlePlayerOngoingTO res;
      // TryGetValue sets res to null when the key is missing, so an absent player gives null
      // instead of an exception.
      playerProgress.TryGetValue(mappedPlayerId, out res);
      return res;
    }

    public SpawnedBoxTO GetSpawnedBoxForPlayer(int mappedPlayerId) {
      // Returns the first box in list order whose mappedPlayerId matches, or null.
      var count = spawnedBoxes.Count;
      for (var i = 0; i < count; i++)
      {
        var box = spawnedBoxes[i];
        if (box.mappedPlayerId == mappedPlayerId)
        {
          return box;
        }
      }

      return null;
    }

    public ItemTO GetClosestItem(string itemTemplateId, LongPosition pos) {
      // Starts at long.MaxValue so the first matching item always replaces it, and closestId -1
      // marks that nothing has matched yet.
      var closestDist = long.MaxValue;
      var closestId = -1;

      // Only items whose templateId equals itemTemplateId count. Because the comparison is strict
      // less-than, on equal distances the item met first in dictionary enumeration wins. With
      // matching items at distances 5 and 3 the second one is kept and returned.
      foreach(var item in items) {
        var itemTO = item.Value;
        if(itemTO.templateId == itemTemplateId) {
          var dist = LongPosition.Distance(pos, itemTO.position);
          if(dist < closestDist) {
            closestDist = dist;
            closestId = item.Key;
          }
        }
      }

      // The winner is looked up again by its key. With no match, or an empty items map, the result
      // is null.
      if(closestId > -1) {
        return items[closestId];
      } else {
        return null;
      }
    }


    public BattleTeamProgressTO GetTeamProgressByPlayer(int mappedPlayerId) {
      // The indexer throws KeyNotFoundException when the player has no entry in teams, so the
      // player must be registered there first.
      var teamId = teams[mappedPlayerId].teamId;

      return GetTeamProgressByTeamId(teamId);
    }

    public BattleTeamProgressTO GetTeamProgressByTeamId(int teamId) {
      // A missing team is not reported as null. A new BattleTeamProgressTO carrying that teamId is
      // created, stored in teamProgress and returned, so even a read can add an entry to the
      // state.
      if(teamProgress.ContainsKey(teamId)) {
        return teamProgress[teamId];
      } else {
        var result = new BattleTeamProgressTO();
        result.teamId = teamId;

        teamProgress[teamId] = result;

        return result;
      }
    }

    // returns map from player ids to heroes used by player during battle
    public Dictionary<int, HashSet<string>> GetUsedPlayerHeroesLookup() {
      // Each key is a mappedPlayerId and each value is a set of hero templateIds. The set holds
      // each templateId at most once, however many heroes share it.
      var result = new Dictionary<int, HashSet<string>>();

      for (var i = 0; i < snakes.Count; i++)
      {
        var snake = snakes[i];

        // Mirror and NPC snakes are left out entirely. Boss snakes are not filtered here.
        if(snake.isMirror || snake.isNpcSnake) {
          continue;
        }

        HashSet<string> collectedHeroes;
        result.TryGetValue(snake.mappedPlayerId, out collectedHeroes);
        // The set is created before any hero is checked, so a player whose snakes carry only
        // mirror or summon heroes still gets a key with an empty set.
        if(collectedHeroes == null) {
          collectedHeroes = new HashSet<string>();
          result[snake.mappedPlayerId] = collectedHeroes;
        }

        // Both active heroes and inactive heroes are collected, in each case leaving out mirrors
        // and summons.
        for(var h = 0; h < snake.heroes.Count; h ++) {
          var hero = snake.heroes[h];
          if (hero.isMirror || hero.isSummon)
          {
            continue;
          }
          if (!collectedHeroes.Contains(hero.templateId)) {
            collectedHeroes.Add(hero.templateId);
          }
        }

        for(var h = 0; h < snake.inactiveHeroes.Count; h ++) {
          var hero = snake.inactiveHeroes[h];
          if (hero.isMirror || hero.isSummon)
          {
            continue;
          }
          if(!collectedHeroes.Contains(hero.templateId)) {
            collectedHeroes.Add(hero.templateId);
          }
        }

      }

      // Every spawned box adds its hero's template id under its player without further filtering.
      // spawnedHero is dereferenced, so every box in the list needs it set.
      for(var i = 0; i < spawnedBoxes.Count; i ++) {
        var spawnedBox = spawnedBoxes[i];
        HashSet<string> collectedHeroes;
        result.TryGetValue(spawnedBox.mappedPlayerId, out collectedHeroes);
        if(collectedHeroes == null) {
          collectedHeroes = new HashSet<string>();
          result[spawnedBox.mappedPlayerId] = collectedHeroes;
        }
        var spawnedHeroId = spawnedBox.spawnedHero.heroTemplateId;
        if(!collectedHeroes.Contains(spawnedHeroId)) {
          collectedHeroes.Add(spawnedHeroId);
        }
      }

      return result;
    }

    public ObstacleTO GetObstacle(int obstacleId)
    {
      // Linear scan of destructableObstacles by id, returning null when no obstacle has that id.
      var cnt = destructableObstacles.Count;
      for(var i=0; i<cnt; i++)
      {
        var o = destructableObstacles[i];
        if(o.id == obstacleId)
        {
          return o;
        }
      }

      return null;
    }

    // map field callbacks
    public static int GetplayerProgressItemKey(BattlePlayerOngoingTO item)
    {
        // Returns the field playerProgress is keyed by. The Set callback below writes a key back
        // into the value, so key and value stay the same number.
        return item.mappedPlayerId;
    }
    public static void SetplayerProgressItemKey(BattlePlayerOngoingTO item, int key)
    {
        item.mappedPlayerId = key;
    }
    public void RefreshplayerProgressMap()
    {
        // Rebuilds the map from each value's current mappedPlayerId, for use after key fields
        // inside the values have changed. The old value collection is kept in a local, and the
        // field then points to a new dictionary, so the loop never enumerates the map it is
        // filling. When two values carry the same key, the later one in enumeration order replaces
        // the earlier.
        var clonesCopy = playerProgress.Values;
        playerProgress = new Dictionary<int, BattlePlayerOngoingTO>();
        foreach(var item in clonesCopy)
        {
            playerProgress[item.mappedPlayerId] = item;
        }
    }

    // map field callbacks
    public static int GetteamProgressItemKey(BattleTeamProgressTO item)
    {
        // Key accessor for teamProgress. RefreshteamProgressMap below rebuilds by the same teamId.
        return item.teamId;
    }
    public static void SetteamProgressItemKey(BattleTeamProgressTO item, int key)
    {
        item.teamId = key;
    }
    public void RefreshteamProgressMap()
    {
        var clonesCopy = teamProgress.Values;
        teamProgress = new Dictionary<int, BattleTeamProgressTO>();
        foreach(var item in clonesCopy)
        {
            teamProgress[item.teamId] = item;
        }
    }

    // map field callbacks
    public static int GetteamsItemKey(PlayerTeamTO item)
    {
        // teams is keyed by playerId, not by teamId.
        return item.playerId;
    }
    public static void SetteamsItemKey(PlayerTeamTO item, int key)
    {
        item.playerId = key;
    }
    public void RefreshteamsMap()
    {
        // Same rebuild as RefreshplayerProgressMap, keyed by playerId. The remaining Refresh
        // methods repeat it with their own key field.
        var clonesCopy = teams.Values;
        teams = new Dictionary<int, PlayerTeamTO>();
        foreach(var item in clonesCopy)
        {
            teams[item.playerId] = item;
        }
    }

    // map field callbacks
    public static int GetitemsItemKey(ItemTO item)
    {
        // Key accessor for items, the id that GetClosestItem returns through items[closestId].
        return item.id;
    }
    public static void SetitemsItemKey(ItemTO item, int key)
    {
        item.id = key;
    }
    public void RefreshitemsMap()
    {
        var clonesCopy = items.Values;
        items = new Dictionary<int, ItemTO>();
        foreach(var item in clonesCopy)
        {
            items[item.id] = item;
        }
    }

    // map field callbacks
    public static int GetscheduledActionsItemKey(ScheduledActionsTO item)
    {
        // The scheduled action map is keyed by startingTickNum, so a rebuild collapses values that
        // share a starting tick into one, the later one winning.
        return item.startingTickNum;
    }
    public static void SetscheduledActionsItemKey(ScheduledActionsTO item, int key)
    {
        item.startingTickNum = key;
    }
    public void RefreshscheduledActionsMap()
    {
        var clonesCopy = scheduledActions.Values;
        scheduledActions = new Dictionary<int, ScheduledActionsTO>();
        foreach(var item in clonesCopy)
        {
            scheduledActions[item.startingTickNum] = item;
        }
    }

    // map field callbacks
    public static string GetitemSpawnPointsItemKey(ItemSpawnPointStateTO item)
    {
        // String key accessor. The string keyed maps rebuild the same way as the int keyed ones.
        return item.spawnPointName;
    }
    public static void SetitemSpawnPointsItemKey(ItemSpawnPointStateTO item, string key)
    {
        item.spawnPointName = key;
    }
    public void RefreshitemSpawnPointsMap()
    {
        var clonesCopy = itemSpawnPoints.Values;
        itemSpawnPoints = new Dictionary<string, ItemSpawnPointStateTO>();
        foreach(var item in clonesCopy)
        {
            itemSpawnPoints[item.spawnPointName] = item;
        }
    }

    // map field callbacks
    public static string GetnpcSpawnStatsItemKey(NPCSpawnStats item)
    {
        // npcSpawnStats is keyed by npcLevelId.
        return item.npcLevelId;
    }
    public static void SetnpcSpawnStatsItemKey(NPCSpawnStats item, string key)
    {
        item.npcLevelId = key;
    }
    public void RefreshnpcSpawnStatsMap()
    {
        var clonesCopy = npcSpawnStats.Values;
        npcSpawnStats = new Dictionary<string, NPCSpawnStats>();
        foreach(var item in clonesCopy)
        {
            npcSpawnStats[item.npcLevelId] = item;
        }
    }

    // map field callbacks
    public static int GetperiodicEffectsItemKey(PeriodicEffect item)
    {
        // periodicEffects is keyed by effectId, the value NextEffectId hands out.
        return item.effectId;
    }
    public static void SetperiodicEffectsItemKey(PeriodicEffect item, int key)
    {
        item.effectId = key;
    }
    public void RefreshperiodicEffectsMap()
    {
        var clonesCopy = periodicEffects.Values;
        periodicEffects = new Dictionary<int, PeriodicEffect>();
        foreach(var item in clonesCopy)
        {
            periodicEffects[item.effectId] = item;
        }
    }


    public BattleOngoingTO Clone() {
      // Goes through the copy constructor, so the result is a separate BattleOngoingTO whose
      // collections are newly assigned from Cloner.Clone.
      return new BattleOngoingTO(this);
    }

    public object CloneMessage() {
      return this.Clone();
    }

    public override bool Equals(object other) {
      // The as cast turns a non-BattleOngoingTO argument into null, which the typed overload
      // reports as unequal.
      return this.Equals(other as BattleOngoingTO);
    }

    public bool Equals(BattleOngoingTO other) {
      // A null argument is unequal and the same reference is equal. After those two checks the
      // fields are compared in declaration order, returning at the first difference.
      if(object.ReferenceEquals(other, null)) {
        return false;
      }
      if(object.ReferenceEquals(other, this)) {
        return true;
      }
      if(tickNum != other.tickNum) return false;
      if(modificationSeqId != other.modificationSeqId) return false;
      // Reference typed fields go through Comparator.Equals, and ints are compared with !=.
      if(!Comparator.Equals(snakes, other.snakes)) return false;
      if(!Comparator.Equals(towers, other.towers)) return false;
      if(!Comparator.Equals(spawnedBoxes, other.spawnedBoxes)) return false;
      if(!Comparator.Equals(result, other.result)) return false;
      if(nextHeroId != other.nextHeroId) return false;
      if(randomSeed != other.randomSeed) return false;
      if(nextSnakeId != other.nextSnakeId) return false;
      if(!Comparator.Equals(projectiles, other.projectiles)) return false;
      if(nextProjectileId != other.nextProjectileId) return false;
      if(!Comparator.Equals(activeSpells, other.activeSpells)) return false;
      if(!Comparator.Equals(playerProgress, other.playerProgress)) return false;
      if(!Comparator.Equals(teamProgress, other.teamProgress)) return false;
      if(!Comparator.Equals(teams, other.teams)) return false;
      if(!Comparator.Equals(items, other.items)) return false;
      if(nextItemId != other.nextItemId) return false;
      if(!Comparator.Equals(bases, other.bases)) return false;
      if(!Comparator.Equals(activeTiles, other.activeTiles)) return false;
      if(nextTileId != other.nextTileId) return false;
      if(!Comparator.Equals(scheduledActions, other.scheduledActions)) return false;
      if(nextItemSpawnTick != other.nextItemSpawnTick) return false;
      if(!Comparator.Equals(itemSpawnPoints, other.itemSpawnPoints)) return false;
      if(!Comparator.Equals(npcSpawnStats, other.npcSpawnStats)) return false;
      if(nextNpcSpawnTick != other.nextNpcSpawnTick) return false;
      if(aliveNpcSnakes != other.aliveNpcSnakes) return false;
      if(numOfKilledBosses != other.numOfKilledBosses) return false;
      if(numOfKilledNPCSnakes != other.numOfKilledNPCSnakes) return false;
      if(!Comparator.Equals(tutorialSM, other.tutorialSM)) return false;
      if(!Comparator.Equals(destructableObstacles, other.destructableObstacles)) return false;
      if(nextObstacleId != other.nextObstacleId) return false;
      if(battleEndByPlayerTick != other.battleEndByPlayerTick) return false;
      if(nextEffectId != other.nextEffectId) return false;
      if(!Comparator.Equals(periodicEffects, other.periodicEffects)) return false;
      if(!Comparator.Equals(randomCalls, other.randomCalls)) return false;
      return true;
    }

	public override int GetHashCode() {
      // Starts from 1 and XORs in each field's hash. Because XOR is order independent, the order
      // of these lines does not change the result.
      int hash = 1;
      if (tickNum != 0) hash ^= tickNum.GetHashCode();
      if (modificationSeqId != 0) hash ^= modificationSeqId.GetHashCode();
      hash ^= snakes.GetHashCode();
      hash ^= towers.GetHashCode();
      hash ^= spawnedBoxes.GetHashCode();
      // Null messages are skipped, because calling GetHashCode on null would throw.
      if (result != null) hash ^= result.GetHashCode();
      if (nextHeroId != 0) hash ^= nextHeroId.GetHashCode();
      if (randomSeed != 0) hash ^= randomSeed.GetHashCode();
      if (nextSnakeId != 0) hash ^= nextSnakeId.GetHashCode();
      hash ^= projectiles.GetHashCode();
      if (nextProjectileId != 0) hash ^= nextProjectileId.GetHashCode();
      hash ^= activeSpells.GetHashCode();
      hash ^= playerProgress.GetHashCode();
      hash ^= teamProgress.GetHashCode();
      hash ^= teams.GetHashCode();
      hash ^= items.GetHashCode();
      if (nextItemId != 0) hash ^= nextItemId.GetHashCode();
      hash ^= bases.GetHashCode();
      hash ^= activeTiles.GetHashCode();
      if (nextTileId != 0) hash ^= nextTileId.GetHashCode();
      hash ^= scheduledActions.GetHashCode();
      if (nextItemSpawnTick != 0) hash ^= nextItemSpawnTick.GetHashCode();
      hash ^= itemSpawnPoints.GetHashCode();
      hash ^= npcSpawnStats.GetHashCode();
      if (nextNpcSpawnTick != 0) hash ^= nextNpcSpawnTick.GetHashCode();
      if (aliveNpcSnakes != 0) hash ^= aliveNpcSnakes.GetHashCode();
      if (numOfKilledBosses != 0) hash ^= numOfKilledBosses.GetHashCode();
      if (numOfKilledNPCSnakes != 0) hash ^= numOfKilledNPCSnakes.GetHashCode();
      if (tutorialSM != null) hash ^= tutorialSM.GetHashCode();
      hash ^= destructableObstacles.GetHashCode();
      if (nextObstacleId != 0) hash ^= nextObstacleId.GetHashCode();
      if (battleEndByPlayerTick != 0) hash ^= battleEndByPlayerTick.GetHashCode();
      if (nextEffectId != 0) hash ^= nextEffectId.GetHashCode();
      hash ^= periodicEffects.GetHashCode();
      hash ^= randomCalls.GetHashCode();
      return hash;
    }

    public void WriteTo(CodedOutputStream output) {
      // Zero ints and null messages are not written, following the protobuf rule that default
      // values are omitted. ReadFrom leaves such fields at their defaults, so they come back as 0
      // or null.
      if (tickNum != 0) {
        // Field numbers here must match the case labels in ReadFrom and the tag sizes counted in
        // CalculateSize. The numbers are not contiguous, for example 9 and 13 to 17 are never
        // written.
        output.WriteTag(1, WireFormat.WireType.Varint);
        output.WriteInt32(tickNum);
      }
      if (modificationSeqId != 0) {
        output.WriteTag(2, WireFormat.WireType.Varint);
        output.WriteInt32(modificationSeqId);
      }
      // Repeated message fields go through FieldCodec with their static FieldMeta, which carries
      // the field number and the element codec.
      FieldCodec.WriteTo(output, snakesMeta, snakes);
      FieldCodec.WriteTo(output, towersMeta, towers);
      FieldCodec.WriteTo(output, spawnedBoxesMeta, spawnedBoxes);
      if (result != null) {
        output.WriteTag(6, WireFormat.WireType.LengthDelimited);
        output.WriteMessage(result);
      }
      if (nextHeroId != 0) {
        output.WriteTag(7, WireFormat.WireType.Varint);
        output.WriteInt32(nextHeroId);
      }
      if (randomSeed != 0) {
        output.WriteTag(8, WireFormat.WireType.Varint);
        output.WriteInt32(randomSeed);
      }
      if (nextSnakeId != 0) {
        output.WriteTag(10, WireFormat.WireType.Varint);
        output.WriteInt32(nextSnakeId);
      }
      FieldCodec.WriteTo(output, projectilesMeta, projectiles);
      if (nextProjectileId != 0) {
        output.WriteTag(12, WireFormat.WireType.Varint);
        output.WriteInt32(nextProjectileId);
      }
      FieldCodec.WriteTo(output, activeSpellsMeta, activeSpells);
      // Dictionaries are written as their Values only, with no key of their own. On reading, each
      // key is taken from a field inside the value.
      FieldCodec.WriteTo(output, playerProgressMeta, playerProgress.Values);
      FieldCodec.WriteTo(output, teamProgressMeta, teamProgress.Values);
      FieldCodec.WriteTo(output, teamsMeta, teams.Values);
      FieldCodec.WriteTo(output, itemsMeta, items.Values);
      if (nextItemId != 0) {
        output.WriteTag(25, WireFormat.WireType.Varint);
        output.WriteInt32(nextItemId);
      }
      FieldCodec.WriteTo(output, basesMeta, bases);
      FieldCodec.WriteTo(output, activeTilesMeta, activeTiles);
      if (nextTileId != 0) {
        output.WriteTag(30, WireFormat.WireType.Varint);
        output.WriteInt32(nextTileId);
      }
      FieldCodec.WriteTo(output, scheduledActionsMeta, scheduledActions.Values);
      if (nextItemSpawnTick != 0) {
        output.WriteTag(33, WireFormat.WireType.Varint);
        output.WriteInt32(nextItemSpawnTick);
      }
      FieldCodec.WriteTo(output, itemSpawnPointsMeta, itemSpawnPoints.Values);
      FieldCodec.WriteTo(output, npcSpawnStatsMeta, npcSpawnStats.Values);
      if (nextNpcSpawnTick != 0) {
        output.WriteTag(37, WireFormat.WireType.Varint);
        output.WriteInt32(nextNpcSpawnTick);
      }
      if (aliveNpcSnakes != 0) {
        output.WriteTag(38, WireFormat.WireType.Varint);
        output.WriteInt32(aliveNpcSnakes);
      }
      if (numOfKilledBosses != 0) {
        output.WriteTag(39, WireFormat.WireType.Varint);
        output.WriteInt32(numOfKilledBosses);
      }
      if (numOfKilledNPCSnakes != 0) {
        output.WriteTag(40, WireFormat.WireType.Varint);
        output.WriteInt32(numOfKilledNPCSnakes);
      }
      if (tutorialSM != null) {
        output.WriteTag(41, WireFormat.WireType.LengthDelimited);
        output.WriteMessage(tutorialSM);
      }
      FieldCodec.WriteTo(output, destructableObstaclesMeta, destructableObstacles);
      if (nextObstacleId != 0) {
        output.WriteTag(43, WireFormat.WireType.Varint);
        output.WriteInt32(nextObstacleId);
      }
      if (battleEndByPlayerTick != 0) {
        output.WriteTag(44, WireFormat.WireType.Varint);
        output.WriteInt32(battleEndByPlayerTick);
      }
      if (nextEffectId != 0) {
        output.WriteTag(45, WireFormat.WireType.Varint);
        output.WriteInt32(nextEffectId);
      }
      FieldCodec.WriteTo(output, periodicEffectsMeta, periodicEffects.Values);
      FieldCodec.WriteTo(output, randomCallsMeta, randomCalls);
    }

    /// <summary>
    /// Has to produce exactly the byte count WriteTo emits, so each branch here mirrors a branch
    /// there.
    /// </summary>
    public int CalculateSize() {
      var size = 0;
      if (tickNum != 0) {
        // The 1 is the tag size. A tag is the varint of (field << 3) | wire type, which fits in
        // one byte up to field 15. For field 1 that is (1 << 3) | 0 = 8. A negative int32 takes 10
        // bytes as a protobuf varint, which matters for values such as randomSeed.
        size += 1 + CodedOutputStream.ComputeInt32Size(tickNum);
      }
      if (modificationSeqId != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(modificationSeqId);
      }
      size += FieldCodec.CalculateSize(snakesMeta, snakes);
      size += FieldCodec.CalculateSize(towersMeta, towers);
      size += FieldCodec.CalculateSize(spawnedBoxesMeta, spawnedBoxes);
      if (result != null) {
        size += 1 + CodedOutputStream.ComputeMessageSize(result);
      }
      if (nextHeroId != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(nextHeroId);
      }
      if (randomSeed != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(randomSeed);
      }
      if (nextSnakeId != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(nextSnakeId);
      }
      size += FieldCodec.CalculateSize(projectilesMeta, projectiles);
      if (nextProjectileId != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(nextProjectileId);
      }
      size += FieldCodec.CalculateSize(activeSpellsMeta, activeSpells);
      size += FieldCodec.CalculateSize(playerProgressMeta, playerProgress.Values);
      size += FieldCodec.CalculateSize(teamProgressMeta, teamProgress.Values);
      size += FieldCodec.CalculateSize(teamsMeta, teams.Values);
      size += FieldCodec.CalculateSize(itemsMeta, items.Values);
      if (nextItemId != 0) {
        // Field 25 needs a two byte tag, since (25 << 3) | 0 = 200 is at least 128. Every field
        // from 16 up adds 2 here.
        size += 2 + CodedOutputStream.ComputeInt32Size(nextItemId);
      }
      size += FieldCodec.CalculateSize(basesMeta, bases);
      size += FieldCodec.CalculateSize(activeTilesMeta, activeTiles);
      if (nextTileId != 0) {
        size += 2 + CodedOutputStream.ComputeInt32Size(nextTileId);
      }
      size += FieldCodec.CalculateSize(scheduledActionsMeta, scheduledActions.Values);
      if (nextItemSpawnTick != 0) {
        size += 2 + CodedOutputStream.ComputeInt32Size(nextItemSpawnTick);
      }
      size += FieldCodec.CalculateSize(itemSpawnPointsMeta, itemSpawnPoints.Values);
      size += FieldCodec.CalculateSize(npcSpawnStatsMeta, npcSpawnStats.Values);
      if (nextNpcSpawnTick != 0) {
        size += 2 + CodedOutputStream.ComputeInt32Size(nextNpcSpawnTick);
      }
      if (aliveNpcSnakes != 0) {
        size += 2 + CodedOutputStream.ComputeInt32Size(aliveNpcSnakes);
      }
      if (numOfKilledBosses != 0) {
        size += 2 + CodedOutputStream.ComputeInt32Size(numOfKilledBosses);
      }
      if (numOfKilledNPCSnakes != 0) {
        size += 2 + CodedOutputStream.ComputeInt32Size(numOfKilledNPCSnakes);
      }
      if (tutorialSM != null) {
        // Field 41 with the length delimited wire type gives (41 << 3) | 2 = 330, again two tag
        // bytes. ComputeMessageSize includes the length prefix.
        size += 2 + CodedOutputStream.ComputeMessageSize(tutorialSM);
      }
      size += FieldCodec.CalculateSize(destructableObstaclesMeta, destructableObstacles);
      if (nextObstacleId != 0) {
        size += 2 + CodedOutputStream.ComputeInt32Size(nextObstacleId);
      }
      if (battleEndByPlayerTick != 0) {
        size += 2 + CodedOutputStream.ComputeInt32Size(battleEndByPlayerTick);
      }
      if (nextEffectId != 0) {
        size += 2 + CodedOutputStream.ComputeInt32Size(nextEffectId);
      }
      size += FieldCodec.CalculateSize(periodicEffectsMeta, periodicEffects.Values);
      size += FieldCodec.CalculateSize(randomCallsMeta, randomCalls);
      return size;
    }

    public void MergeFrom(BattleOngoingTO other) {
      // A null source changes nothing.
      if (other == null) {
        return;
      }
      // Ints are copied whether or not they are zero, so a zero in other overwrites a nonzero
      // value here. This differs from the usual protobuf merge, which skips defaults.
      tickNum = other.tickNum;
      modificationSeqId = other.modificationSeqId;
      // AddRange appends the source's element references to this list without cloning, so after a
      // merge both states can hold the same element objects.
      snakes.AddRange(other.snakes);
      towers.AddRange(other.towers);
      spawnedBoxes.AddRange(other.spawnedBoxes);
      // The nested result is merged into the existing instance, or into a new one if this state
      // had none. A null in other leaves this result unchanged.
      if (other.result != null) {
        if (result == null) {
          result = new BattleResultTO();
        }
        result.MergeFrom(other.result);
      }
      nextHeroId = other.nextHeroId;
      randomSeed = other.randomSeed;
      nextSnakeId = other.nextSnakeId;
      projectiles.AddRange(other.projectiles);
      nextProjectileId = other.nextProjectileId;
      activeSpells.AddRange(other.activeSpells);
      // The dictionary field is replaced by whatever DictionaryConcat.Concat returns for the two
      // maps.
      playerProgress = DictionaryConcat.Concat(playerProgress, other.playerProgress);
      teamProgress = DictionaryConcat.Concat(teamProgress, other.teamProgress);
      teams = DictionaryConcat.Concat(teams, other.teams);
      items = DictionaryConcat.Concat(items, other.items);
      nextItemId = other.nextItemId;
      bases.AddRange(other.bases);
      activeTiles.AddRange(other.activeTiles);
      nextTileId = other.nextTileId;
      scheduledActions = DictionaryConcat.Concat(scheduledActions, other.scheduledActions);
      nextItemSpawnTick = other.nextItemSpawnTick;
      itemSpawnPoints = DictionaryConcat.Concat(itemSpawnPoints, other.itemSpawnPoints);
      npcSpawnStats = DictionaryConcat.Concat(npcSpawnStats, other.npcSpawnStats);
      nextNpcSpawnTick = other.nextNpcSpawnTick;
      aliveNpcSnakes = other.aliveNpcSnakes;
      numOfKilledBosses = other.numOfKilledBosses;
      numOfKilledNPCSnakes = other.numOfKilledNPCSnakes;
      // Same create-then-merge step as for result, so a state without a tutorial gains one when
      // other has it.
      if (other.tutorialSM != null) {
        if (tutorialSM == null) {
          tutorialSM = new snake.model.tutorial.TutorialStateMachine();
        }
        tutorialSM.MergeFrom(other.tutorialSM);
      }
      destructableObstacles.AddRange(other.destructableObstacles);
      nextObstacleId = other.nextObstacleId;
      battleEndByPlayerTick = other.battleEndByPlayerTick;
      nextEffectId = other.nextEffectId;
      periodicEffects = DictionaryConcat.Concat(periodicEffects, other.periodicEffects);
      randomCalls.AddRange(other.randomCalls);
    }

    public void ReadFrom(CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. Each field is dispatched on
      // its number only.
      while ((tag = input.ReadTag()) != 0) {
        switch(WireFormat.GetTagFieldNumber(tag)) {
          default:
            // Field numbers this class does not know, including the gaps in the numbering, are
            // skipped, so data with extra fields can still be read.
            input.SkipLastField();
            break;
          case 1: {
            tickNum = input.ReadInt32();
            break;
          }
          case 2: {
            modificationSeqId = input.ReadInt32();
            break;
          }
          case 3: {
            // Repeated fields are appended to the existing lists and nothing is cleared first, so
            // reading into a non-empty instance adds to what it already holds.
            FieldCodec.ReadInto(input, snakesMeta, v => snakes.Add(v));
            break;
          }
          case 4: {
            FieldCodec.ReadInto(input, towersMeta, v => towers.Add(v));
            break;
          }
          case 5: {
            FieldCodec.ReadInto(input, spawnedBoxesMeta, v => spawnedBoxes.Add(v));
            break;
          }
          case 6: {
            // A result already present is filled in place by ReadMessage, not replaced.
            if (result == null) {
              result = new BattleResultTO();
            }
            input.ReadMessage(result);
            break;
          }
          case 7: {
            nextHeroId = input.ReadInt32();
            break;
          }
          case 8: {
            randomSeed = input.ReadInt32();
            break;
          }
          case 10: {
            nextSnakeId = input.ReadInt32();
            break;
          }
          case 11: {
            FieldCodec.ReadInto(input, projectilesMeta, v => projectiles.Add(v));
            break;
          }
          case 12: {
            nextProjectileId = input.ReadInt32();
            break;
          }
          case 18: {
            FieldCodec.ReadInto(input, activeSpellsMeta, v => activeSpells.Add(v));
            break;
          }
          case 19: {
            // Each map entry is keyed by a field of the value just read. Dictionary.Add throws
            // ArgumentException when two values in the input, or one already in the map, carry the
            // same key.
            FieldCodec.ReadInto(input, playerProgressMeta, v => playerProgress.Add(v.mappedPlayerId, v));
            break;
          }
          case 20: {
            FieldCodec.ReadInto(input, teamProgressMeta, v => teamProgress.Add(v.teamId, v));
            break;
          }
          case 23: {
            FieldCodec.ReadInto(input, teamsMeta, v => teams.Add(v.playerId, v));
            break;
          }
          case 24: {
            FieldCodec.ReadInto(input, itemsMeta, v => items.Add(v.id, v));
            break;
          }
          case 25: {
            nextItemId = input.ReadInt32();
            break;
          }
          case 26: {
            FieldCodec.ReadInto(input, basesMeta, v => bases.Add(v));
            break;
          }
          case 29: {
            FieldCodec.ReadInto(input, activeTilesMeta, v => activeTiles.Add(v));
            break;
          }
          case 30: {
            nextTileId = input.ReadInt32();
            break;
          }
          case 32: {
            FieldCodec.ReadInto(input, scheduledActionsMeta, v => scheduledActions.Add(v.startingTickNum, v));
            break;
          }
          case 33: {
            nextItemSpawnTick = input.ReadInt32();
            break;
          }
          case 34: {
            FieldCodec.ReadInto(input, itemSpawnPointsMeta, v => itemSpawnPoints.Add(v.spawnPointName, v));
            break;
          }
          case 36: {
            FieldCodec.ReadInto(input, npcSpawnStatsMeta, v => npcSpawnStats.Add(v.npcLevelId, v));
            break;
          }
          case 37: {
            nextNpcSpawnTick = input.ReadInt32();
            break;
          }
          case 38: {
            aliveNpcSnakes = input.ReadInt32();
            break;
          }
          case 39: {
            numOfKilledBosses = input.ReadInt32();
            break;
          }
          case 40: {
            numOfKilledNPCSnakes = input.ReadInt32();
            break;
          }
          case 41: {
            if (tutorialSM == null) {
              tutorialSM = new snake.model.tutorial.TutorialStateMachine();
            }
            input.ReadMessage(tutorialSM);
            break;
          }
          case 42: {
            FieldCodec.ReadInto(input, destructableObstaclesMeta, v => destructableObstacles.Add(v));
            break;
          }
          case 43: {
            nextObstacleId = input.ReadInt32();
            break;
          }
          case 44: {
            battleEndByPlayerTick = input.ReadInt32();
            break;
          }
          case 45: {
            nextEffectId = input.ReadInt32();
            break;
          }
          case 47: {
            FieldCodec.ReadInto(input, periodicEffectsMeta, v => periodicEffects.Add(v.effectId, v));
            break;
          }
          case 48: {
            FieldCodec.ReadInto(input, randomCallsMeta, v => randomCalls.Add(v));
            break;
          }
        }
      }
    }

    /// <summary>
    /// Static descriptors used by WriteTo, CalculateSize and ReadFrom. Each field number here must
    /// equal its case label in ReadFrom. These use a factory lambda that builds a plain instance of
    /// the element type.
    /// </summary>
    public static FieldMeta<SnakeTO> snakesMeta = new FieldMeta<SnakeTO>(false, 3, WireFormat.WireType.LengthDelimited, new MessageClassCodec<SnakeTO>(() => new SnakeTO()));
    public static FieldMeta<HeroTO> towersMeta = new FieldMeta<HeroTO>(false, 4, WireFormat.WireType.LengthDelimited, new MessageClassCodec<HeroTO>(() => new HeroTO()));
    public static FieldMeta<SpawnedBoxTO> spawnedBoxesMeta = new FieldMeta<SpawnedBoxTO>(false, 5, WireFormat.WireType.LengthDelimited, new MessageClassCodec<SpawnedBoxTO>(() => new SpawnedBoxTO()));
    public static FieldMeta<ProjectileTO> projectilesMeta = new FieldMeta<ProjectileTO>(false, 11, WireFormat.WireType.LengthDelimited, new MessageClassCodec<ProjectileTO>(() => new ProjectileTO()));
    /// <summary>
    /// The fields for spells, items, tiles and periodic effects use PolyMessageClassCodec with a
    /// shared reader instance in place of a factory for one fixed type.
    /// </summary>
    public static FieldMeta<SpellTO> activeSpellsMeta = new FieldMeta<SpellTO>(false, 18, WireFormat.WireType.LengthDelimited, new PolyMessageClassCodec<SpellTO>(SpellTOFieldReader.instance));
    public static FieldMeta<BattlePlayerOngoingTO> playerProgressMeta = new FieldMeta<BattlePlayerOngoingTO>(false, 19, WireFormat.WireType.LengthDelimited, new MessageClassCodec<BattlePlayerOngoingTO>(() => new BattlePlayerOngoingTO()));
    public static FieldMeta<BattleTeamProgressTO> teamProgressMeta = new FieldMeta<BattleTeamProgressTO>(false, 20, WireFormat.WireType.LengthDelimited, new MessageClassCodec<BattleTeamProgressTO>(() => new BattleTeamProgressTO()));
    public static FieldMeta<PlayerTeamTO> teamsMeta = new FieldMeta<PlayerTeamTO>(false, 23, WireFormat.WireType.LengthDelimited, new MessageClassCodec<PlayerTeamTO>(() => new PlayerTeamTO()));
    public static FieldMeta<ItemTO> itemsMeta = new FieldMeta<ItemTO>(false, 24, WireFormat.WireType.LengthDelimited, new PolyMessageClassCodec<ItemTO>(ItemTOFieldReader.instance));
    public static FieldMeta<HeroTO> basesMeta = new FieldMeta<HeroTO>(false, 26, WireFormat.WireType.LengthDelimited, new MessageClassCodec<HeroTO>(() => new HeroTO()));
    public static FieldMeta<TileTO> activeTilesMeta = new FieldMeta<TileTO>(false, 29, WireFormat.WireType.LengthDelimited, new PolyMessageClassCodec<TileTO>(TileTOFieldReader.instance));
    public static FieldMeta<ScheduledActionsTO> scheduledActionsMeta = new FieldMeta<ScheduledActionsTO>(false, 32, WireFormat.WireType.LengthDelimited, new MessageClassCodec<ScheduledActionsTO>(() => new ScheduledActionsTO()));
    public static FieldMeta<ItemSpawnPointStateTO> itemSpawnPointsMeta = new FieldMeta<ItemSpawnPointStateTO>(false, 34, WireFormat.WireType.LengthDelimited, new MessageClassCodec<ItemSpawnPointStateTO>(() => new ItemSpawnPointStateTO()));
    public static FieldMeta<NPCSpawnStats> npcSpawnStatsMeta = new FieldMeta<NPCSpawnStats>(false, 36, WireFormat.WireType.LengthDelimited, new MessageClassCodec<NPCSpawnStats>(() => new NPCSpawnStats()));
    public static FieldMeta<ObstacleTO> destructableObstaclesMeta = new FieldMeta<ObstacleTO>(false, 42, WireFormat.WireType.LengthDelimited, new MessageClassCodec<ObstacleTO>(() => new ObstacleTO()));
    public static FieldMeta<PeriodicEffect> periodicEffectsMeta = new FieldMeta<PeriodicEffect>(false, 47, WireFormat.WireType.LengthDelimited, new PolyMessageClassCodec<PeriodicEffect>(PeriodicEffectFieldReader.instance));
    /// <summary>
    /// Field 48 is the highest number this class reads or writes.
    /// </summary>
    public static FieldMeta<RandomCallTO> randomCallsMeta = new FieldMeta<RandomCallTO>(false, 48, WireFormat.WireType.LengthDelimited, new MessageClassCodec<RandomCallTO>(() => new RandomCallTO()));

  }
}
