/*
 * Turns local player input into battle events and finds points along a snake's path. Each input
 * method builds an event through BattleEventFactory from the local player id, the current tick, a
 * delay in ticks and a sequence id from the model. The event is queued on the batcher when one is
 * given and is always stored on the model. Direction changes also move the turn indicator through
 * TurnIndicationService. GetWorldPointOnLine walks a snake's turning points back from its first
 * hero to find the one at a given distance.
 */
using snake.gameconfig;
using snake.model;

public class SnakeWorldService
{
    private readonly BattleEventFactory battleEventFactory;
    private readonly TurnIndicationService turnIndicationService;

    public SnakeWorldService(BattleEventFactory battleEventFactory, TurnIndicationService turnIndicationService)
    {
        this.battleEventFactory = battleEventFactory;
        this.turnIndicationService = turnIndicationService;
    }

    public TurningPoint GetWorldPointOnLine(SnakeTO snakeTO, int index)
    {
        // With no turning points, a fallback at the origin facing South is returned, the same as
        // when the distance is longer than the path.
        if (snakeTO.turningPoints.Count == 0)
        {
            var defaultPoint = new TurningPoint();
            defaultPoint.position = LongPosition.Zero();
            defaultPoint.direction = Direction.South;
            
            return defaultPoint;
        }

        // index is used as a distance along the path, not as a list index.
        float lineDistance = index;
        float length = 0;

        // Measuring starts at the first hero, so a snake with turning points needs at least one
        // hero.
        LongPosition backPerviousPosition = snakeTO.heroes[0].position;
        // Turning points are walked from last to first, adding up segment lengths; the first point
        // where the running sum reaches the distance is returned. For example, with segments 300
        // and 500 and index 600, 300 is less than 600, then 800 reaches 600, so the second point
        // visited is returned.
        for (int i = snakeTO.turningPoints.Count - 1; i >= 0; --i)
        {
            long currentDistance = PointHelper.GetLongDistance(snakeTO.turningPoints[i].position, backPerviousPosition);
            length += currentDistance;
            if (length >= lineDistance)
            {
                return snakeTO.turningPoints[i];
            }

            backPerviousPosition = snakeTO.turningPoints[i].position;
        }

        // A distance longer than the whole path falls back to the origin, facing South.
        var defaultPoint2 = new TurningPoint();
        defaultPoint2.position = LongPosition.Zero();
        defaultPoint2.direction = Direction.South;

        return defaultPoint2;
    }

    /// <summary>
    /// Each command is batched for sending when a batcher exists and always stored locally (which
    /// records it).
    /// </summary>
    public void ChangeSnakeDirection(BattleModel battleModel, BattleView battleView, Direction direction, BattleConfigHandler battleConfigHandler, BattleEventBatcher battleEventBatcher)
    {
        var config = battleConfigHandler.config.root;
        // The event's delay is the configured battleTicksPerBatch.
        var battleEvent = battleEventFactory.ChangeDirection(battleModel.localMappedPlayerId, battleModel.GetCurrentTickNum(), config.battleConfig.battleTicksPerBatch, direction, battleModel.NextEventSeqId());
        if (battleEventBatcher != null)
        {
            battleEventBatcher.BatchEvent(battleEvent);
        }
        battleModel.AddLocalBattleEvent(battleEvent);

        // Once the event is stored, the turn indicator is placed for the local player's snake from
        // the batch length and the progress tick.
        turnIndicationService.AddTurnIndicator(battleView, battleModel.battle.progress.GetUniquePlayerSnakeByPlayerId(battleModel.localMappedPlayerId), config.battleConfig.battleTicksPerBatch, battleModel.battle.progress.tickNum);
    }

    public void ToggleSnakeEvent(BattleModel battleModel, BattleView battleView, BattleConfigHandler battleConfigHandler, BattleEventBatcher battleEventBatcher)
    {
        var config = battleConfigHandler.config.root;

        // This follows the same flow as a direction change, but no turn indicator is placed.
        var battleEvent = battleEventFactory.ToggleSnakeMovement(battleModel.localMappedPlayerId, battleModel.GetCurrentTickNum(), config.battleConfig.battleTicksPerBatch, battleModel.NextEventSeqId());
        if (battleEventBatcher != null)
        {
            battleEventBatcher.BatchEvent(battleEvent);
        }
        battleModel.AddLocalBattleEvent(battleEvent);
    }

    public void ChangeSnakeSpeed(BattleModel battleModel, int heroId, int speed, BattleConfigHandler battleConfigHandler, BattleEventBatcher battleEventBatcher)
    {
        var config = battleConfigHandler.config.root;

        // Speed events also carry the hero id whose speed changes.
        var battleEvent = battleEventFactory.ChangeSpeed(battleModel.localMappedPlayerId, heroId, battleModel.GetCurrentTickNum(), config.battleConfig.battleTicksPerBatch, speed, battleModel.NextEventSeqId());
        if (battleEventBatcher != null)
        {
            battleEventBatcher.BatchEvent(battleEvent);
        }
        battleModel.AddLocalBattleEvent(battleEvent);
    }

    public void ApplyDefaultSpell(BattleModel battleModel, BattleEventBatcher battleEventBatcher, snake.gameconfig.spells.SpellTemplate spellTempate, int snakeId)
    {
        // Spell events use the template's castDelayTicks as their delay instead of
        // battleTicksPerBatch, so no config handler is needed.
        var battleEvent = battleEventFactory.ApplySnakeSpell(battleModel.localMappedPlayerId, battleModel.GetCurrentTickNum(), spellTempate.castDelayTicks, battleModel.NextEventSeqId(), spellTempate.id, snakeId);
        if (battleEventBatcher != null)
        {
            battleEventBatcher.BatchEvent(battleEvent);
        }
        battleModel.AddLocalBattleEvent(battleEvent);
    }
}
