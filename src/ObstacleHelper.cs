/*
 * Marks obstacles as destroyed during a battle. A record is flagged only if it is destroyable or
 * the destroy is forced, and only the first time. Flagging queues a DestroyObstacleEvent and, when
 * the obstacle's template exists, schedules a respawn action. The quad-tree overload looks the
 * record up by id and also tells the collidable to destroy itself; items that are not destructible
 * obstacles are ignored.
 */
using System.Collections.Generic;
using common;
using snake.gameconfig;
using snake.model;
using snake.model.action;
public static class ObstacleHelper
{
    public static void MarkObstacleAsDestroyed(NGQuadTreeItem item, BattleProcessContext context, bool forceToDestroy = false)
    {
        DestructibleObstacleNGCollidable destructibleObstacle = item as DestructibleObstacleNGCollidable;
        if (destructibleObstacle != null)
        {
            // The lookup result may be null, so the next call skips it, and so does the destroyable
            // check below.
            ObstacleTO destructibleObstacleTO = context.LookupObstacleById(destructibleObstacle.GetObstacleId());
            MarkObstacleAsDestroyed(destructibleObstacleTO, context, forceToDestroy);
            // The collidable is told to destroy itself even when the record was already flagged
            // earlier, because isDestroyed is not checked here.
            if (destructibleObstacleTO != null && (destructibleObstacleTO.isDestroyable || forceToDestroy))
            {
                destructibleObstacle.DestroyFromCollision();
            }
        }
    }

    public static void MarkObstacleAsDestroyed(List<ObstacleTO> obstacles, BattleProcessContext context)
    {
        // The list overloads never force destruction, so non-destroyable obstacles stay intact.
        for (int i = 0; i < obstacles.Count; i++)
        {
            MarkObstacleAsDestroyed(obstacles[i], context);
        }
    }

    public static void MarkObstacleAsDestroyed(List<NGQuadTreeItem> obstacles, BattleProcessContext context)
    {
        for (int i = 0; i < obstacles.Count; i++)
        {
            MarkObstacleAsDestroyed(obstacles[i], context);
        }
    }

    private static void MarkObstacleAsDestroyed(ObstacleTO obstacle, BattleProcessContext context, bool forceToDestroy = false)
    {
        if (obstacle != null)
        {
            if (obstacle.isDestroyable || forceToDestroy)
            {
                // An obstacle that is already destroyed gets no second event and no second
                // respawn.
                if (!obstacle.isDestroyed)
                {
                    obstacle.isDestroyed = true;

                    context.actionEvents.Enqueue(new DestroyObstacleEvent(obstacle.id));
                    ObstacleTemplate obstacleTemplate = context.repositoryFactory.battleConfigHandler.config.GetObstacleTemplate(obstacle.templateId);

                    if (obstacleTemplate != null)
                    {
                        RespawnDestroyedObstacleActionTO action = new RespawnDestroyedObstacleActionTO();
                        action.obstacleId = obstacle.id;

                        // The respawn tick is absolute, e.g. tick 100 plus 50 respawn ticks gives
                        // 150.
                        int tickNum = context.progress.tickNum + obstacleTemplate.respawnTicks;

                        context.repositoryFactory.actionPoolRepository.AddScheduleAction(context.progress, action, tickNum);
                    }
                }
            }
        }
    }
}
