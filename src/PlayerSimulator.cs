/*
 * Runs AI decisions for simulated players on each tick. Between the reactor's Start and End it
 * walks the configured players in order, skips any without progress or not flagged as simulated,
 * and lets the leader of that player's snake run its behaviour against a fresh BehaviourContext.
 * The results the behaviour leaves in the context (target, path, path index, collision flags) are
 * then copied back into the leader's behaviour state, along with the tick at which it should next
 * be simulated.
 */
using snake.model;

/// <summary>
/// PlayerSimulator simulates artifical intelligence decisions to simulate player
/// </summary>
public class PlayerSimulator
{
    public PlayerSimulator()
    {
    }

    public void SimulateTick(BattleProcessContext context, ReActor reactor)
    {
        // Start and End wrap every player's simulation for this tick, and both run even when no
        // player is simulated.
        reactor.Start(context);
        for (int i = 0; i < context.tickConstants.battleInitSettings.players.Count; i++)
        {
            var playerInit = context.tickConstants.battleInitSettings.players[i];
            var playerProgress = context.progress.GetPlayerProgress(playerInit.mappedPlayerId);
            if (playerProgress == null)
            {
                continue;
            }

            if (playerProgress.isSimulated)
            {
                SimulatePlayerTick(playerProgress, context, reactor);
            }
        }
        reactor.End(context);
    }

    private void SimulatePlayerTick(BattlePlayerOngoingTO playerProgress, BattleProcessContext battleProcessContext, ReActor reactor)
    {
        var playerSnake = battleProcessContext.progress.GetUniquePlayerSnakeByPlayerId(playerProgress.mappedPlayerId);
        // The snake must exist and hold at least one hero before a leader is asked for; otherwise
        // the player is skipped for this tick.
        if (playerProgress != null && playerProgress.isSimulated && playerSnake != null && playerSnake.heroes.Count > 0)
        {
            var snakeLeader = playerSnake.GetSnakeLeader();
            // The context starts with a zero position; the behaviour reads and writes the context,
            // and its fields are copied back into the leader's state below.
            var ctx = new BehaviourContext(battleProcessContext, playerSnake, snake.gameconfig.LongPosition.Zero(), snakeLeader);
            var behaviourTO = snakeLeader.behaviourState;

            behaviourTO.behaviour.Behave(ctx, reactor);

            behaviourTO.targetPosition = ctx.targetPosition;
            behaviourTO.startingPosition = ctx.startedPosition;
            behaviourTO.path = ctx.path;
            behaviourTO.pathProgressIndex = ctx.pathIndex;
            behaviourTO.isCollided = ctx.isCollidedStatic;
            behaviourTO.isCollidedHero = ctx.isCollidedHero;
            // For example, at tick 100 with an interval of 5 the next simulation tick is 105.
            behaviourTO.nextSimulationTick = battleProcessContext.progress.tickNum + behaviourTO.simulationTicksBehaveInterval;
        }
    }
}
