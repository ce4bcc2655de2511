/*
 * Holds the client's battle state and the incoming battle events, keyed by the tick they apply to,
 * and keeps enough history to replay from an earlier tick. Local events, server events and events
 * from before a rejoin each enter through their own Add method, which drops duplicate keys, tracks
 * gaps in each player's sequence ids and stores the event under its tick. A late event is kept
 * only if a snapshot older than its tick exists; it then lowers minRevertEventTickNum, and
 * RevertSnapshotTo trims the snapshot list back to a chosen tick. Snapshots form a bounded list,
 * oldest first, sized from the map template.
 */
using System.Collections;
using System.Collections.Generic;
using common;
using common.dependency;
using snake.game;
using snake.gameconfig;
using snake.model;
using snake.model.events;
using UnityEngine;

public class BattleModel
{
    /// <summary>
    /// Events grouped by tick; a tick's list is created on first insert and keeps arrival order.
    /// </summary>
    public Dictionary<long, List<BattleEvent>> events = new Dictionary<long, List<BattleEvent>>();
    /// <summary>
    /// Keys of events added through AddLocalBattleEvent; InsertNewBattleEvent skips any later
    /// insert with one of these keys, so a local event is stored once.
    /// </summary>
    private readonly HashSet<EventKey> localEventKeys = new HashSet<EventKey>();
    /// <summary>
    /// Sequence ids skipped between received events, per player; UpdateMissEventLookup adds and
    /// removes entries.
    /// </summary>
    public readonly HashSet<EventKey> missedEvents = new HashSet<EventKey>();
    private readonly HashSet<EventKey> receivedEvents = new HashSet<EventKey>();
    private readonly HashSet<EventKey> rejectedEvents = new HashSet<EventKey>();
    /// <summary>
    /// Highest sequence id seen so far for each mapped player id.
    /// </summary>
    public readonly Dictionary<int, int> lastReceivedEventIds = new Dictionary<int, int>();
    
    public long                tickToNum;
    public BattleTO            battle;
    
    public readonly MapLevelTemplate mapLevelTemplate;
    public readonly MapTemplate mapTemplate;
    public readonly CollisionRepository staticCollisionRepository;
    public NGCollisionRepository heroesCollisionRepository;
    public NGCollisionRepository nonMovableCollisionRepository;
    public NGCollisionRepository attackBlockingCollisionRepository;

    public readonly List<BattleOngoingTO> snapshots;
    public readonly Counter snapshotCounter;
    public readonly BattleTickConstants tickConstants;
    public readonly int snapshotCacheCapacity;
    public readonly int snapshotBatchSize;
    public LagHistogram lagHistogram;

    public Dictionary<int, HeroTO> heroLookup = new Dictionary<int, HeroTO>();
    public Dictionary<int, SnakeTO> snakeLookup = new Dictionary<int, SnakeTO>();
    public Dictionary<int, ObstacleTO> obstacleLookup = new Dictionary<int, ObstacleTO>();
    /// <summary>
    /// Earliest tick that must be replayed because of a late or rejected event; -1 means no
    /// rollback is pending.
    /// </summary>
    public long minRevertEventTickNum = -1;
    public readonly Queue<ActionEvent> actionEvents = new Queue<ActionEvent>();

    public readonly int localMappedPlayerId;

    public BattleStage battleStage = BattleStage.Preparation;
    /// <summary>
    /// Starts at -1 so the first NextEventSeqId call returns 0.
    /// </summary>
    private int eventSeqId = -1;

    public ReceivedBattleEvent OnReceivedBattleEvent;
    public LostBattleEvent OnLostBattleEvent;
    public readonly BattleInitializerHelper battleInitializerHelper;
    public readonly BattleConfigHandler battleConfigHandler;
    public readonly int quadTreeDefaultCapacity;

    public bool isBattleResultDialogShown;
    public OnPlayerNotFound onPlayerNotFoundEvent;
    
    /// <summary>
    /// Reads the map level and map by id from config, then builds state in dependency order: the
    /// first snapshot comes from battle.progress, the four collision repositories are built from
    /// it, and tickConstants comes last because it takes the static collision repository.
    /// </summary>
    public BattleModel(BattleTO battle, BattleConfigHandler battleConfigHandler, string localPlayerId, BattleInitializerHelper battleInitializerHelper, int quadTreeDefaultCapacity)
    {
        this.quadTreeDefaultCapacity = quadTreeDefaultCapacity;
        this.battleConfigHandler = battleConfigHandler;
        this.battleInitializerHelper = battleInitializerHelper;
        localMappedPlayerId = battleInitializerHelper.GetInitPlayer(localPlayerId, battle.initSettings.players).mappedPlayerId;
        mapLevelTemplate = battleConfigHandler.config.GetMapLevelById(battle.initSettings.mapLevelTemplateId);
        mapTemplate = battleConfigHandler.config.MapById(mapLevelTemplate.mapId);
        lagHistogram = new LagHistogram(battleConfigHandler.config.root.battleConfig.battleTicksPerBatch);
        snapshotCacheCapacity = mapTemplate.snapshotCacheCapacity;
        // A map template value of zero or less falls back to 150 cached snapshots; the batch size
        // below falls back to 30 the same way.
        if (snapshotCacheCapacity <= 0)
        {
            snapshotCacheCapacity = 150;
        }
        
        snapshotBatchSize = mapTemplate.snapshotBatchSize;
        if (snapshotBatchSize <= 0)
        {
            snapshotBatchSize = 30;
        }
        
        snapshots = new List<BattleOngoingTO>(snapshotCacheCapacity);
        snapshotCounter = new Counter(snapshotBatchSize);
        CreateSnapshot(battle.progress);
        staticCollisionRepository = battleInitializerHelper.CreateStaticCollisionRepository(mapTemplate, battleConfigHandler.config, battle.progress, quadTreeDefaultCapacity);
        nonMovableCollisionRepository = battleInitializerHelper.CreateNonMovableCollisionRepository(mapTemplate, battleConfigHandler, battle.progress, quadTreeDefaultCapacity);
        heroesCollisionRepository = battleInitializerHelper.CreateHeroesCollisionRepository(mapTemplate, battleConfigHandler, battle.progress, quadTreeDefaultCapacity);
        attackBlockingCollisionRepository = battleInitializerHelper.CreateAttackBlockingCollisionRepository(mapTemplate, battleConfigHandler, battle.progress, quadTreeDefaultCapacity);
        this.tickConstants = new BattleTickConstants(battleConfigHandler.config.root.battleConfig.battleTickIntervalMs, battle.initSettings, mapLevelTemplate, mapTemplate, staticCollisionRepository, quadTreeDefaultCapacity, localMappedPlayerId);
        SyncTOToCache(battle);
    }

    public bool HasBoostPeriod()
    {
        return mapTemplate.numberLastTicksBoost > 0;
    }

    public bool IsInBoostPeriod()
    {
        // Remaining ticks at or below the boost window count as boost; for a 6000-tick battle and
        // a 300-tick window this holds from tick 5700 on.
        return ((mapTemplate.battleDurationInTicks - GetCurrentTickNum()) <= mapTemplate.numberLastTicksBoost);
    }

    public bool IsLastMinute()
    {
        // One minute converted to ticks by integer division; with a 100 ms tick interval that
        // means 600 or fewer ticks remain.
        return (mapTemplate.battleDurationInTicks - GetCurrentTickNum()) <= 60000 / tickConstants.tickIntervalMs;
    }

    public void SyncTOToCache(BattleTO battle)
    {
        this.battle = battle;
        SyncProgressTOToCache(battle.progress);
    }

    /// <summary>
    /// Replaces the progress on the current battle object, so battle must already be set.
    /// </summary>
    public void SyncProgressTOToCache(BattleOngoingTO progress)
    {
        battle.progress = progress;
    }

    public void CreateSnapshot(BattleOngoingTO progress)
    {
        // Drops the oldest entries so that after the Add below the list holds at most
        // snapshotCacheCapacity items; with capacity 150 and 150 stored, one is removed.
        if(snapshots.Count >= snapshotCacheCapacity)
        {
            int removedItems = snapshots.Count - snapshotCacheCapacity + 1;
            snapshots.RemoveRange(0, removedItems);
        }
        // The stored entry is the result of progress.Clone(), not the progress object passed in.
        BattleOngoingTO snapshot = progress.Clone();
        snapshots.Add(snapshot);
    }

    /// <summary>
    /// Scans newest to oldest for the latest snapshot at or before tickNum, removes it together
    /// with every newer one, and returns it. With snapshots at ticks 30, 60 and 90 and tickNum 75,
    /// the 60 snapshot is returned, the list keeps only 30, and the counter is set to 59.
    /// </summary>
    public BattleOngoingTO RevertSnapshotTo(long tickNum)
    {
        BattleOngoingTO snapshot = null;
        int revertSnapshotIndex = -1;
        for(int i = snapshots.Count - 1; i >= 0; i--)
        {
            if(snapshots[i].tickNum <= tickNum)
            {
                snapshot = snapshots[i];
                revertSnapshotIndex = i;
                break;
            }
        }
        
        int numberOfItems = snapshots.Count - revertSnapshotIndex;
        if (revertSnapshotIndex >= 0)
        {
            snapshots.RemoveRange(revertSnapshotIndex, numberOfItems);
        }
            
        this.snapshotCounter.SetCount(snapshot.tickNum - 1);
        // If the removal emptied the list, the returned snapshot is stored again so the list is
        // not left empty.
        if(snapshots.Count == 0)
        {
            CreateSnapshot(snapshot);
        }

        return snapshot;
    }

    /// <summary>
    /// Returns the newest snapshot strictly older than tickNum, or null; with snapshots at 30 and
    /// 60, tickNum 60 gives the 30 snapshot.
    /// </summary>
    public BattleOngoingTO GetSnapshot(long tickNum)
    {
        for (int i = snapshots.Count - 1; i >= 0; i--)
        {
            if (snapshots[i].tickNum < tickNum)
            {
                return snapshots[i];
            }
        }
        
        return null;
    }

    /// <summary>
    /// Used before a rejoin: same duplicate checks and sequence tracking as AddBattleEvent, but it
    /// reports tick 0 to the callback, records no lag and never schedules a rollback. A rejected
    /// event only updates the missed-event lookup and is not stored.
    /// </summary>
    public void AddBattleEventBeforeRejoin(BattleEvent battleEvent)
    {
        EventKey key = battleEvent.eventKey;
        if (battleEvent.rejected && AlreadyProcessedRejectedEvent(key))
        {
            return;
        }
        
        if (battleEvent.rejected == false && !ValidateReceivedEventKey(key))
        {
            return;
        }

        if (this.OnReceivedBattleEvent != null)
        {
            this.OnReceivedBattleEvent(0, battleEvent);
        }

        if (battleEvent.rejected)
        {
            UpdateMissEventLookup(battleEvent);
            return;
        }
        
        UpdateMissEventLookup(battleEvent);
        InsertNewBattleEvent(battleEvent);
    }
    
    /// <summary>
    /// Stores an event made by the local player at its own tick with no lateness check, then
    /// remembers its key so a later copy of the same event is not stored again.
    /// </summary>
    public void AddLocalBattleEvent(BattleEvent battleEvent)
    {
        EventKey key = battleEvent.eventKey;
        if (!ValidateReceivedEventKey(key))
        {
            return;
        }
        
        int currentTickNum = GetCurrentTickNum();
        if(this.OnReceivedBattleEvent != null )
        {
            this.OnReceivedBattleEvent(currentTickNum, battleEvent);
        }
        
        InsertNewBattleEvent(battleEvent);
        localEventKeys.Add(battleEvent.eventKey);
    }

    /// <summary>
    /// Returns false only when a non-rejected event arrives for a past tick with no snapshot old
    /// enough to replay from, and raises OnLostBattleEvent then. Duplicates and rejected events
    /// return true.
    /// </summary>
    public bool AddBattleEvent(BattleEvent battleEvent)
    {
        EventKey key = battleEvent.eventKey;
        if (battleEvent.rejected && AlreadyProcessedRejectedEvent(key))
        {
            return true;
        }
        
        if (battleEvent.rejected == false && !ValidateReceivedEventKey(key))
        {
            return true;
        }
        
        int currentTickNum = GetCurrentTickNum();
        if(this.OnReceivedBattleEvent != null )
        {
            this.OnReceivedBattleEvent(currentTickNum, battleEvent);
        }

        // A rejected event withdraws a stored one with the same key; a rollback to its tick is
        // scheduled only if it was found and removed.
        if (battleEvent.rejected)
        {
            UpdateMissEventLookup(battleEvent);

            bool found = RemoveBattleEvent(battleEvent);
            if(found)
            {
                CalculateAndSetMinRevertEventTickNum(battleEvent.tickNum);
            }

            return true;
        }

        UpdateMissEventLookup(battleEvent);
        long eventTickNum = battleEvent.tickNum;
        // A late event records its lag in ticks, so tick 95 arriving at tick 100 adds a lag of 5,
        // and is stored only if a rollback to its tick can be scheduled.
        if (eventTickNum < currentTickNum)
        {
            lagHistogram.AddLag((int)(currentTickNum - eventTickNum));
            if (CalculateAndSetMinRevertEventTickNum(eventTickNum))
            {
                InsertNewBattleEvent(battleEvent);
                return true;
            }

            if (this.OnLostBattleEvent != null)
            {
                this.OnLostBattleEvent(battleEvent);
            }
            
            return false;
        }

        // Events for the current or a future tick count as zero lag.
        lagHistogram.Count(0);
        InsertNewBattleEvent(battleEvent);
        return true;
    }

    /// <summary>
    /// Needs a snapshot strictly older than tickNum; without one it logs the requested tick against
    /// the stored snapshot range and returns false. Otherwise it keeps the smaller of the pending
    /// and the new tick, so several late events roll back to the earliest of them.
    /// </summary>
    private bool CalculateAndSetMinRevertEventTickNum(long tickNum)
    {
        BattleOngoingTO snapshot = GetSnapshot(tickNum);
        if (snapshot == null)
        {
            long firstTickNum = 0;
            long lastTickNum = 0;
            if (snapshots.Count > 0)
            {
                firstTickNum = snapshots[0].tickNum;
                lastTickNum = snapshots[snapshots.Count - 1].tickNum;
            }

            FPLogger.Error(ErrorCode.CODE_1, "expected event tick: " + tickNum + ", current tick: " + GetCurrentTickNum()
                   + ", snapshot: (" + firstTickNum + "," + lastTickNum + "), snapshots size: " + snapshots.Count);
            return false;
        }

        if (minRevertEventTickNum < 0 || minRevertEventTickNum > tickNum)
        {
            minRevertEventTickNum = tickNum;
        }
        
        return true;
    }

    /// <summary>
    /// True for a key seen before; on first sight the key is recorded and false returned, so each
    /// rejected key is handled once.
    /// </summary>
    private bool AlreadyProcessedRejectedEvent(EventKey key)
    {
        if (rejectedEvents.Contains(key))
        {
            return true;
        }

        rejectedEvents.Add(key);
        return false;
    }

    /// <summary>
    /// False for a repeated key; a new key is recorded in the same call, so a second call with it
    /// fails.
    /// </summary>
    private bool ValidateReceivedEventKey(EventKey key)
    {
        if (receivedEvents.Contains(key))
        {
            return false;
        }

        receivedEvents.Add(key);
        return true;
    }
    
    /// <summary>
    /// Removes this key from the missed set, marks every id between the player's last seen id and
    /// this one as missed, and raises the last seen id. With last id 3 and seqId 6, ids 4 and 5
    /// become missed and the last id becomes 6; if 5 then arrives, it leaves the missed set and the
    /// last id stays 6.
    /// </summary>
    private void UpdateMissEventLookup(BattleEvent battleEvent)
    {
        EventKey key = battleEvent.eventKey;
        
        if (missedEvents.Contains(key))
        {
            missedEvents.Remove(key);
        }

        // -1 for a player with no earlier event, so a first event with seqId 2 marks 0 and 1 as
        // missed.
        int lastReceivedEventId = -1;
        if (lastReceivedEventIds.ContainsKey(battleEvent.eventKey.mappedPlayerId))
        {
            lastReceivedEventId = lastReceivedEventIds[battleEvent.eventKey.mappedPlayerId];
        }

        for (int i = lastReceivedEventId + 1; i < key.seqId; i++)
        {
            EventKey missedkey = new EventKey
            {
                mappedPlayerId = battleEvent.eventKey.mappedPlayerId, 
                seqId = i
            };
            
            if (!missedEvents.Contains(missedkey))
            {
                missedEvents.Add(missedkey);                    
            }
        }

        lastReceivedEventId = System.Math.Max(lastReceivedEventId, battleEvent.eventKey.seqId);
        lastReceivedEventIds[battleEvent.eventKey.mappedPlayerId] = lastReceivedEventId;
    }
    
    private void InsertNewBattleEvent(BattleEvent battleEvent)
    {
        if (localEventKeys.Contains(battleEvent.eventKey))
        {
            return;
        }

        if (!events.ContainsKey(battleEvent.tickNum))
        {
            events[battleEvent.tickNum] = new List<BattleEvent>();
        }
        
        events[battleEvent.tickNum].Add(battleEvent);
    }
    
    private bool RemoveBattleEvent(BattleEvent battleEvent)
    {
        events.TryGetValue(battleEvent.tickNum, out List<BattleEvent> battleEvents);
        if (battleEvents != null)
        {
            for (int i = 0; i < battleEvents.Count; i++)
            {
                if (battleEvents[i].eventKey.Equals(battleEvent.eventKey))
                {
                    battleEvents.RemoveAt(i);
                    return true;
                }
            }
        }

        return false;
    }
    
    public int GetCurrentTickNum()
    {
        return battle.progress.tickNum;
    }

    /// <summary>
    /// Linear scan of the current progress; returns the first match, or null.
    /// </summary>
    public SnakeTO GetSnakeForPlayer(int mappedPlayerId)
    {
        foreach (SnakeTO snake in battle.progress.snakes)
        {
            if (snake.mappedPlayerId == mappedPlayerId)
            {
                return snake;
            }
        }

        return null;
    }

    /// <summary>
    /// Reads the view lookup dictionaries, which this class declares but does not fill; unknown ids
    /// give null.
    /// </summary>
    public HeroTO LookupHeroForViewById(int heroId)
    {
        if (heroLookup.TryGetValue(heroId , out HeroTO hero))
        {
            return hero;
        }

        return null;
    }

    public SnakeTO LookupSnakeForViewById(int snakeId)
    {
        if (snakeLookup.TryGetValue(snakeId, out SnakeTO snake))
        {
            return snake;
        }
        
        return null;
    }

    public HeroTO GetBaseForPlayerId(int mappedPlayerId)
    {
        foreach (HeroTO hero in battle.progress.bases)
        {
            if (hero.mappedPlayerId == mappedPlayerId)
            {
                return hero;
            }
        }

        return null;
    }

    public ProjectileTO GetProjectileById(int projectileId)
    {
        foreach (ProjectileTO projectile in battle.progress.projectiles)
        {
            if (projectile.projectileId == projectileId)
            {
                return projectile;
            }
        }

        return null;
    }

    /// <summary>
    /// Increments before returning, so ids run 0, 1, 2 and on.
    /// </summary>
    public int NextEventSeqId()
    {
        eventSeqId++;
        return eventSeqId;
    }

    public int GetCurrentEventSeqId()
    {
        return eventSeqId;
    }

    /// <summary>
    /// Ignores other players' events; for the local player it raises the counter to the event's
    /// seqId, so with a counter of 4 and an event with seqId 7 the next id issued is 8.
    /// </summary>
    public void ResynEventSeqId(BattleEvent battleE)
    {
        if (localMappedPlayerId != battleE.eventKey.mappedPlayerId)
        {
            return;
        }

        eventSeqId = Mathf.Max(battleE.eventKey.seqId, eventSeqId);
    }

    /// <summary>
    /// Both the waiting and the calculated result stages count as ended.
    /// </summary>
    public bool IsEnded()
    {
        return battleStage == BattleStage.WaitingForResult || battleStage == BattleStage.CalculatedResult;
    }
    
    public string GetPlayerDisplayName(int mappedPlayerId)
    {
        return battle.initSettings.GetPlayerName(mappedPlayerId);
    }
}
