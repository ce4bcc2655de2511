/*
 * Lets a snake collect a spawned box that belongs to its own player. The box's id, owner and
 * quadtree bounds are fixed at construction from the SpawnedBoxTO, and on each hit the live box is
 * looked up again by id in the battle progress. When that box is found with a hero template, the
 * hero joins the snake and the box leaves progress with a SnakeEatsNPCEvent. This collidable then
 * drops out of the quadtree and the player's spawn point is freed. Snakes of other players get a
 * false result and change nothing.
 */
using System.Collections.Generic;
using snake.gameconfig;
using snake.model;

public class BoxNGCollidable : NGCollidable
{
    private readonly int boxId;
    private readonly int boxMappedPlayerId;
    private readonly string ngItemId;

    public BoxNGCollidable(SpawnedBoxTO box, long boundingRadius)
    {
        boxId = box.id;
        boxMappedPlayerId = box.mappedPlayerId;
        // The "BoxNG:" prefix keeps this id apart from other NG collidables with the same number:
        // box 7 gives "BoxNG:7", while tower 7 gives "TowerNG:7".
        ngItemId = "BoxNG:" + boxId;
        boundingBox = new BoundingBoxTO(box.position, boundingRadius);
        bound = boundingBox.toRectangle();
    }

    public override bool HandleCollision(CollidableContext collidableContext, Queue<ActionEvent> actionEvents)
    {
        return HandleSnakeBoxCollision(collidableContext.snake, collidableContext.progress, collidableContext.tickConstants, actionEvents, collidableContext.repositoryFactory);
    }

    private bool HandleSnakeBoxCollision(SnakeTO snake, BattleOngoingTO progress,
        BattleTickConstants tickConstants, Queue<ActionEvent> actionEvents,
        BattleRepositoryFactory repositoryFactory)
    {
        SnakeService snakeService = repositoryFactory.snakeService;
        BattleInitSettingsHelper gameConfigHelper = repositoryFactory.battleInitSettingsHelper;

        // Any collision by the owning player returns true, even when the box is no longer in
        // progress or has no hero template; in those cases nothing else changes.
        if (boxMappedPlayerId == snake.mappedPlayerId)
        {
            SpawnedBoxTO box = FindBox(progress);

            if (box != null && box.spawnedHero.heroTemplateId != null)
            {
                snakeService.AddHeroToSnake(progress, tickConstants, actionEvents, snake,
                    box.spawnedHero);

                // Removal comes after the hero is added, and it also takes this collidable out of
                // the quadtree.
                RemoveFromProgress(box, progress, actionEvents);

                //Set the state's isTaken back to false
                if (progress.playerProgress.ContainsKey(snake.mappedPlayerId))
                {
                    BattlePlayerOngoingTO playerProgress =
                        progress.GetPlayerProgress(snake.mappedPlayerId);
                    // Uses the box's indexOfSpawnPoint as an index into heroSpawnPoints, so it
                    // must be in range.
                    playerProgress.heroSpawnPoints[box.indexOfSpawnPoint].isTaken = false;
                }
            }
            return true;
        }

        return false;
    }

    public void RemoveFromProgress(SpawnedBoxTO box, BattleOngoingTO progress,
        Queue<ActionEvent> actionEvents)
    {
        progress.spawnedBoxes.Remove(box);

        actionEvents.Enqueue(new SnakeEatsNPCEvent(box));
        DestroyFromCollision();
    }

    /// <summary>
    /// Linear search by id over the current spawned boxes; returns null when no box with this id is
    /// present.
    /// </summary>
    private SpawnedBoxTO FindBox(BattleOngoingTO progress)
    {    
        foreach(SpawnedBoxTO box in progress.spawnedBoxes)
        {
            if(box.id == boxId)
            {
                return box;
            }
        }

        return null;
    }

    public override string GetNGItemId()
    {
        return ngItemId;
    }
}
