/*
 * Holds one map's game configuration and encodes it by hand in the protobuf wire format. WriteTo
 * writes scalar settings, two keyed collections of child messages and an optional playable-area
 * message in field-number order. CalculateSize sizes them under the same conditions, and ReadFrom
 * reads them back, skipping field numbers it has no case for. The elements dictionary of editor
 * point lists feeds the lookup helpers for spawn points, obstacles and similar, and the team
 * helpers group player spawn points by team. The copy constructor, MergeFrom, Equals and
 * GetHashCode each walk the same field set, so a new field must be added to each of them.
 */
using Google.Protobuf;
using snake.gameconfig;
using System;
using System.Collections.Generic;
using pb = global::Google.Protobuf;

namespace snake.gameconfig
{
  /// <summary>
  /// Implements the protobuf message and deep-clone interfaces itself, and every member that
  /// touches fields lists them explicitly. A field that is absent from the input keeps its declared
  /// initializer, which is why three defaults below are not zero.
  /// </summary>
  public class MapTemplate : Google.Protobuf.IMessage<MapTemplate>, Google.Protobuf.IMessage, IEquatable<MapTemplate>, Google.Protobuf.IDeepCloneable<MapTemplate>
  {
    /// <summary>
    /// Written whenever it is non-null, so an empty string still produces tag 1 with length zero,
    /// while GetHashCode ignores it when empty.
    /// </summary>
    public string id;
    public long width;
    public long height;
    public int battleDurationInTicks;
    public int battlePrepareSecs;
    public int snapshotCacheCapacity;
    public int snapshotBatchSize;
    public int playerCount;
    /// <summary>
    /// Maps a point-type name to its EditorPointList. ReadFrom keys entries by the list's own
    /// pointType, and GetEditorPoints looks them up by EditorPointType.ToString(), so the two
    /// strings must match for a lookup to find data. Serialized as repeated field 17 through
    /// elementsMeta.
    /// </summary>
    public Dictionary<string, EditorPointList> elements = new Dictionary<string, EditorPointList>();
    public int savePerNumTicks;
    public int maxObjectsBeforeSplitting;
    public int maxLevelsOfDepth;
    public int borderCollisionThinkness;
    public int respawnTimeTicks;
    public int maxHeroSpawnIntervalTicks;
    public bool supportOffline;
    public bool disableOutBattleHealing;
    public int lastMinuteMaxHeroSpawnIntervalTicks;
    public int numberLastTicksBoost;
    public MatchMakingType matchMakingType;
    /// <summary>
    /// Optional nested message on field 53, where null means absent. WriteTo, CalculateSize,
    /// GetHashCode and the copy constructor all test for null before using it.
    /// </summary>
    public LongPosition playableArea;
    /// <summary>
    /// The three fields from here to maxHeroesInTeam start at non-zero defaults (true, true, 3).
    /// WriteTo and CalculateSize leave a field out when it equals its default, and ReadFrom assigns
    /// only the fields present in the input, so a freshly constructed instance gets the default
    /// back on read. Changing an initializer without changing those comparisons breaks round trips.
    /// </summary>
    public bool spawnWithLeaderOnly = true;
    public bool minionInSnake = true;
    public int maxHeroesInTeam = 3;
    public int npcRespawnTimeTicks;
    public string npcBehaviourForBeginnerPlayer;
    /// <summary>
    /// Keyed by each NpcDrop's npcHeroTemplateId, as ReadFrom and RefreshitemsDropWhenNpcKilledMap
    /// show. Serialized as repeated field 67 through itemsDropWhenNpcKilledMeta.
    /// </summary>
    public Dictionary<string, NpcDrop> itemsDropWhenNpcKilled = new Dictionary<string, NpcDrop>();
    public string npcBehaviourForMissingPlayer;
    public int playerNpcTicksBehaveInterval;
    public int itemSpawnIntervalTick;
    public bool isSinglePlayerMap;
    public string prefab;
    public string audio;

    public MapTemplate() {
    }

    /// <summary>
    /// Calls this() first so the field initializers run, then overwrites every field from other.
    /// Scalars and strings are assigned directly. The two dictionaries and playableArea go through
    /// protobuf.Cloner.Clone, and a null playableArea stays null rather than being passed to Clone.
    /// </summary>
    public MapTemplate(MapTemplate other) : this() {
      id = other.id;
      width = other.width;
      height = other.height;
      battleDurationInTicks = other.battleDurationInTicks;
      battlePrepareSecs = other.battlePrepareSecs;
      snapshotCacheCapacity = other.snapshotCacheCapacity;
      snapshotBatchSize = other.snapshotBatchSize;
      playerCount = other.playerCount;
      elements = protobuf.Cloner.Clone(other.elements);
      savePerNumTicks = other.savePerNumTicks;
      maxObjectsBeforeSplitting = other.maxObjectsBeforeSplitting;
      maxLevelsOfDepth = other.maxLevelsOfDepth;
      borderCollisionThinkness = other.borderCollisionThinkness;
      respawnTimeTicks = other.respawnTimeTicks;
      maxHeroSpawnIntervalTicks = other.maxHeroSpawnIntervalTicks;
      supportOffline = other.supportOffline;
      disableOutBattleHealing = other.disableOutBattleHealing;
      lastMinuteMaxHeroSpawnIntervalTicks = other.lastMinuteMaxHeroSpawnIntervalTicks;
      numberLastTicksBoost = other.numberLastTicksBoost;
      matchMakingType = other.matchMakingType;
      if (other.playableArea != null) {
        playableArea = protobuf.Cloner.Clone(other.playableArea);
      } else {
        playableArea = null;
      }
      spawnWithLeaderOnly = other.spawnWithLeaderOnly;
      minionInSnake = other.minionInSnake;
      maxHeroesInTeam = other.maxHeroesInTeam;
      npcRespawnTimeTicks = other.npcRespawnTimeTicks;
      npcBehaviourForBeginnerPlayer = other.npcBehaviourForBeginnerPlayer;
      itemsDropWhenNpcKilled = protobuf.Cloner.Clone(other.itemsDropWhenNpcKilled);
      npcBehaviourForMissingPlayer = other.npcBehaviourForMissingPlayer;
      playerNpcTicksBehaveInterval = other.playerNpcTicksBehaveInterval;
      itemSpawnIntervalTick = other.itemSpawnIntervalTick;
      isSinglePlayerMap = other.isSinglePlayerMap;
      prefab = other.prefab;
      audio = other.audio;
    }

    /// <summary>
    /// True only for MatchMakingType.MaxNumOfPlayers; isSinglePlayerMap plays no part here.
    /// </summary>
    public bool IsCoopMap() {
      return matchMakingType == MatchMakingType.MaxNumOfPlayers;
    }

    /// <summary>
    /// Wider than IsCoopMap: it is also true when isSinglePlayerMap is set, whatever the
    /// match-making type. Example: with matchMakingType at its zero value and isSinglePlayerMap =
    /// true, the map is PvE but not coop.
    /// </summary>
    public bool IsPvEMap()
    {
      return matchMakingType == MatchMakingType.MaxNumOfPlayers || isSinglePlayerMap;
    }

    /// <summary>
    /// Every coop map is also a PvE map, so this returns the same value as IsPvEMap alone; the
    /// IsCoopMap test only short-circuits.
    /// </summary>
    public bool HasNoDrawResult() {
      return IsCoopMap() || IsPvEMap();
    }

    /// <summary>
    /// Reads the list stored under the name of EditorPointType.PlayerSpawn, or gets an empty list
    /// when the map has none.
    /// </summary>
    public List<EditorPoint> GetPlayerSpawnPoints()
    {
      return GetEditorPoints(EditorPointType.PlayerSpawn);
    }

    /// <summary>
    /// The caller picks the type here, so any EditorPointType works, not only towers or bases.
    /// </summary>
    public List<EditorPoint> GetTowersOrBases(EditorPointType pointType)
    {
      return GetEditorPoints(pointType);
    }

    // teamId -> list of players
    public Dictionary<int, List<int>> GetPlayerTeams()
    {
      // Builds the mapping from scratch on every call by walking the player spawn points. Points
      // whose data is not PlayerSpawnEditorPointData fail the as cast and are skipped, and a
      // player id already in a team's list is not added again. Example: spawns (team 1, player 5),
      // (team 1, player 5), (team 2, player 7) give {1: [5], 2: [7]}. The same player id placed
      // under two teams appears in both lists.
      Dictionary<int, List<int>> playerTeams = new Dictionary<int, List<int>>();
      List<EditorPoint> points = GetPlayerSpawnPoints();
      for(int i=0; i<points.Count; ++i) {
        var data = points[i].data as PlayerSpawnEditorPointData;
        if(data != null) {
          List<int> playerIds;
          // TryGetValue leaves playerIds null on a miss, so the null test below doubles as the
          // check for an unseen team, and it creates and stores one list per team.
          playerTeams.TryGetValue(data.teamId, out playerIds);
          if(playerIds == null) {
            playerIds = new List<int>();
            playerTeams[data.teamId] = playerIds;
          }
          // Contains is a linear scan of this team's list, which keeps each player id once per
          // team.
          if(!playerIds.Contains(data.playerId)) {
            playerIds.Add(data.playerId);
          }
        }
      }
      return playerTeams;
    }

    /// <summary>
    /// Repeats the grouping done in GetPlayerTeams but keeps a running maximum instead of returning
    /// the groups. Returns 0 when there are no usable spawn points. Example: team 1 gets players 5
    /// and 6 and team 2 gets player 7, so the counts reach 2 and 1 and the result is 2.
    /// </summary>
    public int GetMaxPlayerNumPerTeam()
    {
      Dictionary<int, List<int>> playerTeams = new Dictionary<int, List<int>>();
      int maxNumPlayerPerTeam = 0;
      List<EditorPoint> points = GetPlayerSpawnPoints();
      for(int i=0; i<points.Count; ++i) {
        var data = points[i].data as PlayerSpawnEditorPointData;
        if(data != null) {
          List<int> playerIds;
          playerTeams.TryGetValue(data.teamId, out playerIds);
          if(playerIds == null) {
            playerIds = new List<int>();
            playerTeams[data.teamId] = playerIds;
          }
          if(!playerIds.Contains(data.playerId)) {
            playerIds.Add(data.playerId);
          }
          // This runs after every point. Because lists only grow, the maximum ends equal to the
          // size of the largest final team.
          if(maxNumPlayerPerTeam < playerIds.Count) {
            maxNumPlayerPerTeam = playerIds.Count;
          }
        }
      }
      return maxNumPlayerPerTeam;
    }

    /// <summary>
    /// Rebuilds all teams through GetPlayerTeams on every call, then returns the number of distinct
    /// player ids for teamId, or 0 when no spawn point names that team.
    /// </summary>
    public int GetNumPlayersOnTeam(int teamId)
    {
      Dictionary<int, List<int>> playerTeams = GetPlayerTeams();
      List<int> playerIds;
      if(playerTeams.TryGetValue(teamId, out playerIds)) {
        return playerIds.Count;
      }
      return 0;
    }

    public List<EditorPoint> GetBoxSpawnPoints() {
      return GetEditorPoints(EditorPointType.BoxSpawn);
    }

    public List<EditorPoint> GetNpcSpawnPoints() {
      return GetEditorPoints(EditorPointType.NpcSpawn);
    }

    /// <summary>
    /// Returns the first NPC spawn point, in list order, whose data is NpcSpawnEditorPointData with
    /// isBoss set. Any later boss points are ignored, and null comes back when there is none, so
    /// callers must handle a missing boss.
    /// </summary>
    public EditorPoint GetBossSpawnPoint()
    {
      List<EditorPoint> points = GetNpcSpawnPoints();
      for(int i=0; i<points.Count; ++i) {
        var point = points[i];
        var data = point.data as NpcSpawnEditorPointData;
        if(data != null && data.isBoss) {
          return point;
        }
      }
      return null;
    }

    public List<EditorPoint> GetObstacles() {
      return GetEditorPoints(EditorPointType.Obstacle);
    }

    public List<EditorPoint> GetTeleports() {
      return GetEditorPoints(EditorPointType.Teleport);
    }

    public List<EditorPoint> GetBases() {
      return GetEditorPoints(EditorPointType.Base);
    }

    public List<EditorPoint> GetItems() {
      return GetEditorPoints(EditorPointType.Item);
    }

    public List<EditorPoint> GetTiles() {
      return GetEditorPoints(EditorPointType.Tile);
    }

    public List<EditorPoint> GetDestructibleObstacles() {
      return GetEditorPoints(EditorPointType.DestroyableObstacle);
    }

    /// <summary>
    /// Keys are enum member names from ToString(), so a list stored under any other pointType
    /// string is never found here. When the key is absent, each call makes a new empty list that is
    /// not stored in elements, so adding to it leaves the template unchanged.
    /// </summary>
    private List<EditorPoint> GetEditorPoints(EditorPointType type) {
      String key = type.ToString();
      if (elements.ContainsKey(key)) {
        return elements[key].editorPoints;
      }
      return new List<EditorPoint>();
    }

    //item type: EditorPointList
    //key type: param.pointType, string
    //key name: pointType
    //value type: param, EditorPointList
    //value name: item
    public static String GetelementsItemKey(EditorPointList item) {
      // Reads the key that elements uses for item; ReadFrom and RefreshelementsMap key by this
      // same pointType value.
      return item.pointType;
    }


    /// <summary>
    /// Changes only the item. Its dictionary entry stays under the old key until RefreshelementsMap
    /// rebuilds the map.
    /// </summary>
    public static void SetelementsItemKey(EditorPointList item, String key) {
      item.pointType = key;
    }


    /// <summary>
    /// Rebuilds elements so every entry is keyed by its item's current pointType, for example after
    /// SetelementsItemKey. The old dictionary's values are walked after the new dictionary is
    /// assigned, which works because the old one is not modified during enumeration. Items sharing
    /// a pointType collapse to one, with the later one in enumeration order winning, and a null
    /// pointType makes the indexer throw ArgumentNullException.
    /// </summary>
    public void RefreshelementsMap() {
      Dictionary<string,EditorPointList>.ValueCollection values = elements.Values;
      elements = new Dictionary<string,EditorPointList>();
      foreach(EditorPointList item in values) {
      elements[item.pointType] = item;
      }
    }
    //item type: NpcDrop
    //key type: param.npcHeroTemplateId, string
    //key name: npcHeroTemplateId
    //value type: param, NpcDrop
    //value name: item
    public static String GetitemsDropWhenNpcKilledItemKey(NpcDrop item) {
      // Key accessor for itemsDropWhenNpcKilled, paired with the setter and refresh below in the
      // same way as the elements helpers.
      return item.npcHeroTemplateId;
    }


    /// <summary>
    /// Changing the key here leaves the dictionary entry under the old key until
    /// RefreshitemsDropWhenNpcKilledMap runs.
    /// </summary>
    public static void SetitemsDropWhenNpcKilledItemKey(NpcDrop item, String key) {
      item.npcHeroTemplateId = key;
    }


    /// <summary>
    /// The same rebuild as RefreshelementsMap, keyed by npcHeroTemplateId. A duplicate id keeps the
    /// later item in enumeration order, and a null id throws.
    /// </summary>
    public void RefreshitemsDropWhenNpcKilledMap() {
      Dictionary<string,NpcDrop>.ValueCollection values = itemsDropWhenNpcKilled.Values;
      itemsDropWhenNpcKilled = new Dictionary<string,NpcDrop>();
      foreach(NpcDrop item in values) {
      itemsDropWhenNpcKilled[item.npcHeroTemplateId] = item;
      }
    }

    /// <summary>
    /// Both clone methods go through the copy constructor, so a field added there is cloned by
    /// both.
    /// </summary>
    public MapTemplate Clone() {
      return new MapTemplate(this);
    }

    /// <summary>
    /// Gives the same copy as Clone, typed as object.
    /// </summary>
    public object CloneMessage() {
      return new MapTemplate(this);
    }

    /// <summary>
    /// Anything that is not a MapTemplate, including null, becomes null through as and so compares
    /// unequal.
    /// </summary>
    public override bool Equals(object other) {
      return Equals(other as MapTemplate);
    }

    /// <summary>
    /// Checks reference identity first, then each field in declaration order, returning false at
    /// the first difference. Strings, dictionaries and playableArea go through
    /// protobuf.Comparator.Equals, and value fields use !=. A new field must be added here as well
    /// as to GetHashCode, or two templates that differ only in that field will compare equal.
    /// </summary>
    public bool Equals(MapTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(id, other.id)) return false;
      if (width != other.width) return false;
      if (height != other.height) return false;
      if (battleDurationInTicks != other.battleDurationInTicks) return false;
      if (battlePrepareSecs != other.battlePrepareSecs) return false;
      if (snapshotCacheCapacity != other.snapshotCacheCapacity) return false;
      if (snapshotBatchSize != other.snapshotBatchSize) return false;
      if (playerCount != other.playerCount) return false;
      if (!protobuf.Comparator.Equals(elements, other.elements)) return false;
      if (savePerNumTicks != other.savePerNumTicks) return false;
      if (maxObjectsBeforeSplitting != other.maxObjectsBeforeSplitting) return false;
      if (maxLevelsOfDepth != other.maxLevelsOfDepth) return false;
      if (borderCollisionThinkness != other.borderCollisionThinkness) return false;
      if (respawnTimeTicks != other.respawnTimeTicks) return false;
      if (maxHeroSpawnIntervalTicks != other.maxHeroSpawnIntervalTicks) return false;
      if (supportOffline != other.supportOffline) return false;
      if (disableOutBattleHealing != other.disableOutBattleHealing) return false;
      if (lastMinuteMaxHeroSpawnIntervalTicks != other.lastMinuteMaxHeroSpawnIntervalTicks) return false;
      if (numberLastTicksBoost != other.numberLastTicksBoost) return false;
      if (matchMakingType != other.matchMakingType) return false;
      if (!protobuf.Comparator.Equals(playableArea, other.playableArea)) return false;
      if (spawnWithLeaderOnly != other.spawnWithLeaderOnly) return false;
      if (minionInSnake != other.minionInSnake) return false;
      if (maxHeroesInTeam != other.maxHeroesInTeam) return false;
      if (npcRespawnTimeTicks != other.npcRespawnTimeTicks) return false;
      if (!protobuf.Comparator.Equals(npcBehaviourForBeginnerPlayer, other.npcBehaviourForBeginnerPlayer)) return false;
      if (!protobuf.Comparator.Equals(itemsDropWhenNpcKilled, other.itemsDropWhenNpcKilled)) return false;
      if (!protobuf.Comparator.Equals(npcBehaviourForMissingPlayer, other.npcBehaviourForMissingPlayer)) return false;
      if (playerNpcTicksBehaveInterval != other.playerNpcTicksBehaveInterval) return false;
      if (itemSpawnIntervalTick != other.itemSpawnIntervalTick) return false;
      if (isSinglePlayerMap != other.isSinglePlayerMap) return false;
      if (!protobuf.Comparator.Equals(prefab, other.prefab)) return false;
      if (!protobuf.Comparator.Equals(audio, other.audio)) return false;
      return true;
    }

    /// <summary>
    /// Starts at 1 and XORs in the hash of each field that differs from its default, using the same
    /// defaults WriteTo skips: zero, false, null or empty, true for the two flags and 3 for
    /// maxHeroesInTeam. The two dictionaries are always mixed in through their own GetHashCode.
    /// Equal field hashes cancel under XOR: width = 5 and height = 5 each contribute 5, leaving
    /// hash at 1.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (id != null && id.Length != 0) hash ^= id.GetHashCode();
      if (width != 0L) hash ^= width.GetHashCode();
      if (height != 0L) hash ^= height.GetHashCode();
      if (battleDurationInTicks != 0) hash ^= battleDurationInTicks.GetHashCode();
      if (battlePrepareSecs != 0) hash ^= battlePrepareSecs.GetHashCode();
      if (snapshotCacheCapacity != 0) hash ^= snapshotCacheCapacity.GetHashCode();
      if (snapshotBatchSize != 0) hash ^= snapshotBatchSize.GetHashCode();
      if (playerCount != 0) hash ^= playerCount.GetHashCode();
      hash ^= elements.GetHashCode();
      if (savePerNumTicks != 0) hash ^= savePerNumTicks.GetHashCode();
      if (maxObjectsBeforeSplitting != 0) hash ^= maxObjectsBeforeSplitting.GetHashCode();
      if (maxLevelsOfDepth != 0) hash ^= maxLevelsOfDepth.GetHashCode();
      if (borderCollisionThinkness != 0) hash ^= borderCollisionThinkness.GetHashCode();
      if (respawnTimeTicks != 0) hash ^= respawnTimeTicks.GetHashCode();
      if (maxHeroSpawnIntervalTicks != 0) hash ^= maxHeroSpawnIntervalTicks.GetHashCode();
      if (supportOffline != false) hash ^= supportOffline.GetHashCode();
      if (disableOutBattleHealing != false) hash ^= disableOutBattleHealing.GetHashCode();
      if (lastMinuteMaxHeroSpawnIntervalTicks != 0) hash ^= lastMinuteMaxHeroSpawnIntervalTicks.GetHashCode();
      if (numberLastTicksBoost != 0) hash ^= numberLastTicksBoost.GetHashCode();
      if (matchMakingType != 0) hash ^= matchMakingType.GetHashCode();
      if (playableArea != null) hash ^= playableArea.GetHashCode();
      if (spawnWithLeaderOnly != true) hash ^= spawnWithLeaderOnly.GetHashCode();
      if (minionInSnake != true) hash ^= minionInSnake.GetHashCode();
      if (maxHeroesInTeam != 3) hash ^= maxHeroesInTeam.GetHashCode();
      if (npcRespawnTimeTicks != 0) hash ^= npcRespawnTimeTicks.GetHashCode();
      if (npcBehaviourForBeginnerPlayer != null && npcBehaviourForBeginnerPlayer.Length != 0) hash ^= npcBehaviourForBeginnerPlayer.GetHashCode();
      hash ^= itemsDropWhenNpcKilled.GetHashCode();
      if (npcBehaviourForMissingPlayer != null && npcBehaviourForMissingPlayer.Length != 0) hash ^= npcBehaviourForMissingPlayer.GetHashCode();
      if (playerNpcTicksBehaveInterval != 0) hash ^= playerNpcTicksBehaveInterval.GetHashCode();
      if (itemSpawnIntervalTick != 0) hash ^= itemSpawnIntervalTick.GetHashCode();
      if (isSinglePlayerMap != false) hash ^= isSinglePlayerMap.GetHashCode();
      if (prefab != null && prefab.Length != 0) hash ^= prefab.GetHashCode();
      if (audio != null && audio.Length != 0) hash ^= audio.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Writes each present field as a tag followed by its value, in ascending field number, and
    /// CalculateSize must match it field for field. ReadFrom accepts any order because it
    /// dispatches with a switch. Ints, enums and bools are written only when non-default, and
    /// strings and playableArea whenever they are non-null.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (id != null) {
        // The tag combines the field number and the wire type. LengthDelimited is used for strings
        // and nested messages, and Varint for integers, bools and the enum.
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(id);
      }
      if (width != 0L) {
        output.WriteTag(2, pb::WireFormat.WireType.Varint);
        output.WriteInt64(width);
      }
      if (height != 0L) {
        output.WriteTag(3, pb::WireFormat.WireType.Varint);
        output.WriteInt64(height);
      }
      if (battleDurationInTicks != 0) {
        output.WriteTag(6, pb::WireFormat.WireType.Varint);
        output.WriteInt32(battleDurationInTicks);
      }
      if (battlePrepareSecs != 0) {
        output.WriteTag(7, pb::WireFormat.WireType.Varint);
        output.WriteInt32(battlePrepareSecs);
      }
      if (snapshotCacheCapacity != 0) {
        output.WriteTag(14, pb::WireFormat.WireType.Varint);
        output.WriteInt32(snapshotCacheCapacity);
      }
      if (snapshotBatchSize != 0) {
        output.WriteTag(15, pb::WireFormat.WireType.Varint);
        output.WriteInt32(snapshotBatchSize);
      }
      if (playerCount != 0) {
        output.WriteTag(16, pb::WireFormat.WireType.Varint);
        output.WriteInt32(playerCount);
      }
      // The editor point lists go out as repeated field 17 through elementsMeta, in dictionary
      // enumeration order, placed between fields 16 and 22 to keep field numbers ascending.
      protobuf.FieldCodec.WriteTo(output, elementsMeta, elements.Values);
      if (savePerNumTicks != 0) {
        output.WriteTag(22, pb::WireFormat.WireType.Varint);
        output.WriteInt32(savePerNumTicks);
      }
      if (maxObjectsBeforeSplitting != 0) {
        output.WriteTag(23, pb::WireFormat.WireType.Varint);
        output.WriteInt32(maxObjectsBeforeSplitting);
      }
      if (maxLevelsOfDepth != 0) {
        output.WriteTag(24, pb::WireFormat.WireType.Varint);
        output.WriteInt32(maxLevelsOfDepth);
      }
      if (borderCollisionThinkness != 0) {
        output.WriteTag(25, pb::WireFormat.WireType.Varint);
        output.WriteInt32(borderCollisionThinkness);
      }
      if (respawnTimeTicks != 0) {
        output.WriteTag(27, pb::WireFormat.WireType.Varint);
        output.WriteInt32(respawnTimeTicks);
      }
      if (maxHeroSpawnIntervalTicks != 0) {
        output.WriteTag(28, pb::WireFormat.WireType.Varint);
        output.WriteInt32(maxHeroSpawnIntervalTicks);
      }
      if (supportOffline != false) {
        output.WriteTag(36, pb::WireFormat.WireType.Varint);
        output.WriteBool(supportOffline);
      }
      if (disableOutBattleHealing != false) {
        output.WriteTag(37, pb::WireFormat.WireType.Varint);
        output.WriteBool(disableOutBattleHealing);
      }
      if (lastMinuteMaxHeroSpawnIntervalTicks != 0) {
        output.WriteTag(43, pb::WireFormat.WireType.Varint);
        output.WriteInt32(lastMinuteMaxHeroSpawnIntervalTicks);
      }
      if (numberLastTicksBoost != 0) {
        output.WriteTag(44, pb::WireFormat.WireType.Varint);
        output.WriteInt32(numberLastTicksBoost);
      }
      // The enum is written as its int value and left out when zero, so its member with value 0 is
      // the implied default.
      if (matchMakingType != 0) {
        output.WriteTag(49, pb::WireFormat.WireType.Varint);
        output.WriteEnum((int) matchMakingType);
      }
      if (playableArea != null) {
        output.WriteTag(53, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(playableArea);
      }
      // Written only when false, because true is the initializer default.
      if (spawnWithLeaderOnly != true) {
        output.WriteTag(55, pb::WireFormat.WireType.Varint);
        output.WriteBool(spawnWithLeaderOnly);
      }
      if (minionInSnake != true) {
        output.WriteTag(56, pb::WireFormat.WireType.Varint);
        output.WriteBool(minionInSnake);
      }
      // Any value other than 3 is written, including 0; when the field is absent, 3 comes back
      // from the initializer on read.
      if (maxHeroesInTeam != 3) {
        output.WriteTag(57, pb::WireFormat.WireType.Varint);
        output.WriteInt32(maxHeroesInTeam);
      }
      if (npcRespawnTimeTicks != 0) {
        output.WriteTag(65, pb::WireFormat.WireType.Varint);
        output.WriteInt32(npcRespawnTimeTicks);
      }
      if (npcBehaviourForBeginnerPlayer != null) {
        output.WriteTag(66, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(npcBehaviourForBeginnerPlayer);
      }
      // itemsDropWhenNpcKilled values go out as repeated field 67, between fields 66 and 68.
      protobuf.FieldCodec.WriteTo(output, itemsDropWhenNpcKilledMeta, itemsDropWhenNpcKilled.Values);
      if (npcBehaviourForMissingPlayer != null) {
        output.WriteTag(68, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(npcBehaviourForMissingPlayer);
      }
      if (playerNpcTicksBehaveInterval != 0) {
        output.WriteTag(69, pb::WireFormat.WireType.Varint);
        output.WriteInt32(playerNpcTicksBehaveInterval);
      }
      if (itemSpawnIntervalTick != 0) {
        output.WriteTag(70, pb::WireFormat.WireType.Varint);
        output.WriteInt32(itemSpawnIntervalTick);
      }
      if (isSinglePlayerMap != false) {
        output.WriteTag(74, pb::WireFormat.WireType.Varint);
        output.WriteBool(isSinglePlayerMap);
      }
      if (prefab != null) {
        output.WriteTag(75, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(prefab);
      }
      if (audio != null) {
        output.WriteTag(76, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(audio);
      }
    }

    /// <summary>
    /// Must give exactly the byte count WriteTo produces, so every condition mirrors WriteTo. The
    /// constant before each compute call is the tag size: field numbers 1 to 15 fit a one-byte tag
    /// (15 &lt;&lt; 3 = 120, below 128), while 16 and above need two (16 &lt;&lt; 3 = 128).
    /// Example: width = 300 adds 1 for the tag plus 2 for the varint of 300, so 3 in total.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (id != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(id);
      }
      if (width != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(width);
      }
      if (height != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(height);
      }
      if (battleDurationInTicks != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(battleDurationInTicks);
      }
      if (battlePrepareSecs != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(battlePrepareSecs);
      }
      if (snapshotCacheCapacity != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(snapshotCacheCapacity);
      }
      if (snapshotBatchSize != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(snapshotBatchSize);
      }
      if (playerCount != 0) {
        // playerCount is field 16, the first one needing a two-byte tag, hence 2 here where the
        // earlier fields use 1.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(playerCount);
      }
      // No tag constant is added here: the whole size comes from FieldCodec.CalculateSize with
      // elementsMeta, matching the FieldCodec.WriteTo call in WriteTo.
      size += protobuf.FieldCodec.CalculateSize(elementsMeta, elements.Values);
      if (savePerNumTicks != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(savePerNumTicks);
      }
      if (maxObjectsBeforeSplitting != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(maxObjectsBeforeSplitting);
      }
      if (maxLevelsOfDepth != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(maxLevelsOfDepth);
      }
      if (borderCollisionThinkness != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(borderCollisionThinkness);
      }
      if (respawnTimeTicks != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(respawnTimeTicks);
      }
      if (maxHeroSpawnIntervalTicks != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(maxHeroSpawnIntervalTicks);
      }
      if (supportOffline != false) {
        size += 2 + pb::CodedOutputStream.ComputeBoolSize(supportOffline);
      }
      if (disableOutBattleHealing != false) {
        size += 2 + pb::CodedOutputStream.ComputeBoolSize(disableOutBattleHealing);
      }
      if (lastMinuteMaxHeroSpawnIntervalTicks != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(lastMinuteMaxHeroSpawnIntervalTicks);
      }
      if (numberLastTicksBoost != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(numberLastTicksBoost);
      }
      if (matchMakingType != 0) {
        size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) matchMakingType);
      }
      if (playableArea != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(playableArea);
      }
      if (spawnWithLeaderOnly != true) {
        size += 2 + pb::CodedOutputStream.ComputeBoolSize(spawnWithLeaderOnly);
      }
      if (minionInSnake != true) {
        size += 2 + pb::CodedOutputStream.ComputeBoolSize(minionInSnake);
      }
      // Example: maxHeroesInTeam = 5 adds 2 for the tag and 1 for the varint, so 3 in total; at 3
      // it adds nothing.
      if (maxHeroesInTeam != 3) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(maxHeroesInTeam);
      }
      if (npcRespawnTimeTicks != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(npcRespawnTimeTicks);
      }
      if (npcBehaviourForBeginnerPlayer != null) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(npcBehaviourForBeginnerPlayer);
      }
      // Sized wholly by FieldCodec with itemsDropWhenNpcKilledMeta, mirroring the field 67 write
      // in WriteTo.
      size += protobuf.FieldCodec.CalculateSize(itemsDropWhenNpcKilledMeta, itemsDropWhenNpcKilled.Values);
      if (npcBehaviourForMissingPlayer != null) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(npcBehaviourForMissingPlayer);
      }
      if (playerNpcTicksBehaveInterval != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(playerNpcTicksBehaveInterval);
      }
      if (itemSpawnIntervalTick != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(itemSpawnIntervalTick);
      }
      if (isSinglePlayerMap != false) {
        size += 2 + pb::CodedOutputStream.ComputeBoolSize(isSinglePlayerMap);
      }
      if (prefab != null) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(prefab);
      }
      if (audio != null) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(audio);
      }
      return size;
    }

    /// <summary>
    /// Returns at once on null. Every scalar, enum and string is copied from other even when other
    /// holds zero or null, so for those fields this acts as an overwrite rather than a merge of
    /// only the set fields. Only the two dictionaries are combined, through
    /// DictionaryConcat.Concat, and playableArea is merged into the existing instance.
    /// </summary>
    public void MergeFrom(MapTemplate other) {
      if (other == null) {
        return;
      }
      id = other.id;
      width = other.width;
      height = other.height;
      battleDurationInTicks = other.battleDurationInTicks;
      battlePrepareSecs = other.battlePrepareSecs;
      snapshotCacheCapacity = other.snapshotCacheCapacity;
      snapshotBatchSize = other.snapshotBatchSize;
      playerCount = other.playerCount;
      elements = protobuf.DictionaryConcat.Concat(elements, other.elements);
      savePerNumTicks = other.savePerNumTicks;
      maxObjectsBeforeSplitting = other.maxObjectsBeforeSplitting;
      maxLevelsOfDepth = other.maxLevelsOfDepth;
      borderCollisionThinkness = other.borderCollisionThinkness;
      respawnTimeTicks = other.respawnTimeTicks;
      maxHeroSpawnIntervalTicks = other.maxHeroSpawnIntervalTicks;
      supportOffline = other.supportOffline;
      disableOutBattleHealing = other.disableOutBattleHealing;
      lastMinuteMaxHeroSpawnIntervalTicks = other.lastMinuteMaxHeroSpawnIntervalTicks;
      numberLastTicksBoost = other.numberLastTicksBoost;
      matchMakingType = other.matchMakingType;
      // A null playableArea on other leaves the current one untouched; otherwise a new
      // LongPosition is created when needed so the merge has a target.
      if (other.playableArea != null) {
        if (playableArea == null) {
          playableArea = new LongPosition();
        }
        playableArea.MergeFrom(other.playableArea);
      }
      spawnWithLeaderOnly = other.spawnWithLeaderOnly;
      minionInSnake = other.minionInSnake;
      maxHeroesInTeam = other.maxHeroesInTeam;
      npcRespawnTimeTicks = other.npcRespawnTimeTicks;
      npcBehaviourForBeginnerPlayer = other.npcBehaviourForBeginnerPlayer;
      itemsDropWhenNpcKilled = protobuf.DictionaryConcat.Concat(itemsDropWhenNpcKilled, other.itemsDropWhenNpcKilled);
      npcBehaviourForMissingPlayer = other.npcBehaviourForMissingPlayer;
      playerNpcTicksBehaveInterval = other.playerNpcTicksBehaveInterval;
      itemSpawnIntervalTick = other.itemSpawnIntervalTick;
      isSinglePlayerMap = other.isSinglePlayerMap;
      prefab = other.prefab;
      audio = other.audio;
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of input, dispatching on the field number
    /// only, so the wire type in the tag is not checked. Fields are assigned as they appear, so a
    /// repeated scalar keeps its last value. Fields missing from the input keep whatever the
    /// instance already held, including the non-zero initializer defaults.
    /// </summary>
    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          // Field numbers with no case here are skipped with SkipLastField rather than failing the
          // read.
          default:
            input.SkipLastField();
            break;
          case 1: {
            id = input.ReadString();
            break;
          }
          case 2: {
            width = input.ReadInt64();
            break;
          }
          case 3: {
            height = input.ReadInt64();
            break;
          }
          case 6: {
            battleDurationInTicks = input.ReadInt32();
            break;
          }
          case 7: {
            battlePrepareSecs = input.ReadInt32();
            break;
          }
          case 14: {
            snapshotCacheCapacity = input.ReadInt32();
            break;
          }
          case 15: {
            snapshotBatchSize = input.ReadInt32();
            break;
          }
          case 16: {
            playerCount = input.ReadInt32();
            break;
          }
          case 17: {
            // Each decoded EditorPointList is added under its own pointType with Dictionary.Add.
            // Add throws ArgumentException if that key already exists, whether it came from
            // earlier in the input or was present before ReadFrom was called.
            protobuf.FieldCodec.ReadInto(input, elementsMeta, v => {elements.Add(v.pointType, v);});
            break;
          }
          case 22: {
            savePerNumTicks = input.ReadInt32();
            break;
          }
          case 23: {
            maxObjectsBeforeSplitting = input.ReadInt32();
            break;
          }
          case 24: {
            maxLevelsOfDepth = input.ReadInt32();
            break;
          }
          case 25: {
            borderCollisionThinkness = input.ReadInt32();
            break;
          }
          case 27: {
            respawnTimeTicks = input.ReadInt32();
            break;
          }
          case 28: {
            maxHeroSpawnIntervalTicks = input.ReadInt32();
            break;
          }
          case 36: {
            supportOffline = input.ReadBool();
            break;
          }
          case 37: {
            disableOutBattleHealing = input.ReadBool();
            break;
          }
          case 43: {
            lastMinuteMaxHeroSpawnIntervalTicks = input.ReadInt32();
            break;
          }
          case 44: {
            numberLastTicksBoost = input.ReadInt32();
            break;
          }
          case 49: {
            matchMakingType = (MatchMakingType) input.ReadEnum();
            break;
          }
          case 53: {
            // An existing playableArea is reused as the target of ReadMessage instead of being
            // replaced.
            if (playableArea == null) {
              playableArea = new LongPosition();
            }
            input.ReadMessage(playableArea);
            break;
          }
          case 55: {
            spawnWithLeaderOnly = input.ReadBool();
            break;
          }
          case 56: {
            minionInSnake = input.ReadBool();
            break;
          }
          case 57: {
            maxHeroesInTeam = input.ReadInt32();
            break;
          }
          case 65: {
            npcRespawnTimeTicks = input.ReadInt32();
            break;
          }
          case 66: {
            npcBehaviourForBeginnerPlayer = input.ReadString();
            break;
          }
          case 67: {
            // Works like field 17: each NpcDrop is added under its npcHeroTemplateId, and a
            // duplicate key throws ArgumentException.
            protobuf.FieldCodec.ReadInto(input, itemsDropWhenNpcKilledMeta, v => {itemsDropWhenNpcKilled.Add(v.npcHeroTemplateId, v);});
            break;
          }
          case 68: {
            npcBehaviourForMissingPlayer = input.ReadString();
            break;
          }
          case 69: {
            playerNpcTicksBehaveInterval = input.ReadInt32();
            break;
          }
          case 70: {
            itemSpawnIntervalTick = input.ReadInt32();
            break;
          }
          case 74: {
            isSinglePlayerMap = input.ReadBool();
            break;
          }
          case 75: {
            prefab = input.ReadString();
            break;
          }
          case 76: {
            audio = input.ReadString();
            break;
          }
        }
      }
    }

    /// <summary>
    /// Shared static descriptor for elements: field 17, length-delimited, with a codec that creates
    /// a new EditorPointList for each entry read. WriteTo, CalculateSize and ReadFrom all pass it
    /// to FieldCodec, so its field number must match case 17 in ReadFrom.
    /// </summary>
    public static protobuf.FieldMeta<EditorPointList> elementsMeta = new protobuf.FieldMeta<EditorPointList>(false, 17, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<EditorPointList>(()=>new EditorPointList()));
    /// <summary>
    /// Descriptor for itemsDropWhenNpcKilled on field 67, creating a new NpcDrop for each entry
    /// read. The same three methods use it, and its number must match case 67.
    /// </summary>
    public static protobuf.FieldMeta<NpcDrop> itemsDropWhenNpcKilledMeta = new protobuf.FieldMeta<NpcDrop>(false, 67, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<NpcDrop>(()=>new NpcDrop()));
  }
}
