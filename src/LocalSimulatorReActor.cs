/*
 * Queues battle events for the local player's inputs and applies each one on the tick it carries.
 * Every input method builds an event through BattleModelHelper and appends it to one list. Start,
 * run as a tick begins, trims that list and stores a copy of it for that tick. End then applies
 * the events due on that tick. The stored copies let a rollback resume with the events that were
 * still waiting at that tick.
 */
using System.Collections.Generic;
using snake.gameconfig;
using snake.model;
using snake.model.events;

public class LocalSimulatorReActor : ReActor
{
    /// <summary>
    /// Holds events for the current and later ticks; applied ones stay until a Start on a later
    /// tick drops them.
    /// </summary>
    private List<BattleEvent> battleEvents;

    private BattleModelHelper battleModelHelper;

    /// <summary>
    /// Tick of the latest Start; ChangeDirection stamps its event with this value.
    /// </summary>
    private int tickNum;

    /// <summary>
    /// Each copy is taken in Start, so events added later in the same tick reach only a later
    /// tick's copy.
    /// </summary>
    private readonly Dictionary<int, List<BattleEvent>> pendingAtTick = new Dictionary<int, List<BattleEvent>>();

    public LocalSimulatorReActor(BattleModelHelper battleModelHelper)
    {
        this.battleModelHelper = battleModelHelper;
        battleEvents = new List<BattleEvent>();
    }

    public void Start(BattleProcessContext context)
    {
        // A rollback replays from an earlier tick: the events pending at that tick come back, and
        // the replay makes the later ones again.
        if (context.progress.tickNum <= tickNum)
        {
            // On the very first Start at tick 0 the field is still 0, so that call restores as
            // well.
            battleEvents = pendingAtTick.ContainsKey(context.progress.tickNum) ? new List<BattleEvent>(pendingAtTick[context.progress.tickNum]) : new List<BattleEvent>();
        }
        tickNum = context.progress.tickNum;
        for (var index = 0; index < battleEvents.Count; index++)
        {
            var e = battleEvents[index];
            if (e.tickNum < context.progress.tickNum)
            {
                battleEvents.Remove(e);
                // Remove shifts later items left, so stepping back re-checks the same slot.
                index--;
            }
        }
        if (battleEvents.Count > 0)
        {
            pendingAtTick[tickNum] = new List<BattleEvent>(battleEvents);
        }
        else
        {
            pendingAtTick.Remove(tickNum);
        }
        // A rollback goes back no further than the oldest snapshot BattleModel keeps (at most
        // snapshotCacheCapacity of them, one every snapshotBatchSize ticks; 150 and 30 when unset).
        MapTemplate map = context.tickConstants.mapTemplate;
        int window = (map.snapshotCacheCapacity > 0 ? map.snapshotCacheCapacity : 150) * (map.snapshotBatchSize > 0 ? map.snapshotBatchSize : 30);
        // Only one key is dropped per call: with the defaults, 150 × 30 = 4500, so a Start at tick
        // 5000 drops key 499.
        pendingAtTick.Remove(tickNum - window - 1);
    }

    public void End(BattleProcessContext context)
    {
        ApplyBattleEvents(context);
    }

    public void ChangeDirection(SnakeTO snake, Direction direction)
    {
        var changeDirectionEvent = battleModelHelper.CreateLocalChangheDirectionEvent(snake.mappedPlayerId, direction);
        changeDirectionEvent.tickNum = tickNum;
        battleEvents.Add(changeDirectionEvent);
    }

    public void ChangeSpeed(int playerId, int heroId, int currentTick, int delayedTicks, int speed)
    {
        battleEvents.Add(
            battleModelHelper.CreateChangeSpeedEvent(playerId, heroId, currentTick, delayedTicks, speed)
        );
    }

    public void UseSpell(int mappedPlayerId, string spellTemplateId, int heroId, int spellIndex, int tickNum, LongPosition aimPosition = null)
    {
        battleEvents.Add(
            battleModelHelper.CreateLocalApplySpellEvent(mappedPlayerId, spellTemplateId, heroId,
                spellIndex, tickNum, aimPosition));
    }

    public void UseSnakeSpell(int mappedPlayerId, string spellTemplateId, int snakeId, int tickNum)
    {
        battleEvents.Add(
            battleModelHelper.CreateLocalApplySnakeSpellEvent(mappedPlayerId, spellTemplateId, snakeId,tickNum));
    }

    private void ApplyBattleEvents(BattleProcessContext context)
    {
        for (var index = 0; index < battleEvents.Count; index++)
        {
            var e = battleEvents[index];
            if (e.tickNum == context.progress.tickNum) e.ApplyEvent(context);
        }
    }
}
