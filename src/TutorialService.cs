/*
 * Spawns and queries tutorial content: it creates a battle's tutorial state machine, places NPC
 * snakes and items at given positions and looks for free map spots. AddTutorialSnake builds an NPC
 * snake from scratch, registers it in the battle progress and then gives it its hero through
 * SnakeService; AddTutorialItem creates an item from its template and activates it. Both can
 * enqueue an event that marks the new leader hero or item as a tutorial target. The position
 * helpers query both the static and the attack-blocking collision repositories.
 */
using common;
using snake.gameconfig;
using snake.gameconfig.items;
using snake.gameconfig.tutorial;
using snake.model;
using snake.model.items;
using snake.model.tutorial;
using System.Collections.Generic;

public class TutorialService {
    public TutorialService() { }

    /// <summary>
    /// The new machine starts at the given stage and is stored on the battle progress as
    /// tutorialSM.
    /// </summary>
    public void InitializeTutorial(BattleTO battleTO, TutorialStage initTutorialStage) {
        TutorialStateMachine tutorialStateMachine = new TutorialStateMachine();
        tutorialStateMachine.InitState(initTutorialStage);
        battleTO.progress.tutorialSM = tutorialStateMachine;
    }

    /// <summary>
    /// The snake starts with zero respawn and killed ticks and one turning point at the spawn
    /// position facing the given direction. It is added to progress.snakes before its hero exists,
    /// and the marker event reads the leader, so it has to come after AddNpcHeroToNpcSnake.
    /// </summary>
    public SnakeTO AddTutorialSnake(BattleProcessContext battleContext, LongPosition position, Direction facing, string npcTemplateId, int level, string npcBehaviourId, bool withMarker = true) {
        SnakeTO swordBot = new SnakeTO();
        swordBot.respawnTick = 0;
        swordBot.killedTick = 0;
        swordBot.isNpcSnake = true;
        swordBot.snakeId = battleContext.progress.NextSnakeId();
        swordBot.snakePosition = position.Clone();
        swordBot.facing = facing;
        swordBot.bound = new BoundingBoxTO(); // initialize the boundng box
        TurningPoint turningPoint = new TurningPoint();
        turningPoint.position = position.Clone();
        turningPoint.direction = facing;
        swordBot.turningPoints.Add(turningPoint);
        battleContext.progress.snakes.Add(swordBot);
        NPCSpawnUnit npcSpawnUnit = new NPCSpawnUnit();
        // The hero level template id comes from the NPC template id and the level through
        // LevelIdHelper.
        npcSpawnUnit.npcHeroLevelTemplateId = LevelIdHelper.GetLevelId(npcTemplateId, level);
        battleContext.repositoryFactory.snakeService.AddNpcHeroToNpcSnake(swordBot, battleContext.progress, npcSpawnUnit, 0, npcBehaviourId, battleContext.actionEvents);

        if (withMarker) {
            battleContext.actionEvents.Enqueue(new AddOrRemoveTutorialTargetViewToEntity(swordBot.GetSnakeLeader().heroId, AddOrRemoveTutorialTargetViewToEntity.EntityType.Hero, false));
        }
        return swordBot;
    }

    public ItemTO AddTutorialItem(BattleProcessContext battleContext, LongPosition position, string itemTemplateId, bool withMarker = true) {
        ItemTemplate itemTemplate = battleContext.repositoryFactory.battleConfigHandler.config.GetItemTemplate(itemTemplateId);
        ItemTO itemTO = itemTemplate.CreateItemInProgressTO(battleContext);
        itemTO.position = position.Clone();
        itemTO.Activate(battleContext);

        if (withMarker) {
            battleContext.actionEvents.Enqueue(new AddOrRemoveTutorialTargetViewToEntity(itemTO.id, AddOrRemoveTutorialTargetViewToEntity.EntityType.Item, false));
        }
        return itemTO;
    }
    /*ALL UTILITY*/
    public bool IsTutorialNpcStillAlive(List<SnakeTO> snakes, int tutorialNpcSNakeId) {
        // True only when a snake with that id is in the list and still has heroes; a listed snake
        // with no heroes counts as dead.
        for (int i = 0; i < snakes.Count; i++) {
            if (snakes[i].snakeId == tutorialNpcSNakeId && snakes[i].heroes.Count > 0) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Tries the four points at the given distance in a fixed order (up, down, left, right) and
    /// returns the first whose check box is free in both repositories. If none is free it returns
    /// the original position without checking it, so the result can still be blocked.
    /// </summary>
    public LongPosition GetFreePositionAroundPosition(LongPosition position, int distance, CollisionRepository staticCollisionRepository, NGCollisionRepository attackBlockingCollisionRepository) {
        LongPosition upCoordinates = position + LongPosition.Up() * distance;
        if (IsMapPositionFree(upCoordinates, staticCollisionRepository ,attackBlockingCollisionRepository)) {
            return upCoordinates;
        }

        LongPosition downCoordinates = position + LongPosition.Down() * distance;
        if (IsMapPositionFree(downCoordinates, staticCollisionRepository, attackBlockingCollisionRepository)) {
            return downCoordinates;
        }

        LongPosition leftCoordinates = position + LongPosition.Left() * distance;
        if (IsMapPositionFree(leftCoordinates, staticCollisionRepository, attackBlockingCollisionRepository)) {
            return leftCoordinates;
        }

        LongPosition rightCoordinates = position + LongPosition.Right() * distance;
        if (IsMapPositionFree(rightCoordinates, staticCollisionRepository, attackBlockingCollisionRepository)) {
            return rightCoordinates;
        }

        return position;
    }

    private bool IsMapPositionFree(LongPosition positionToCheck, CollisionRepository staticCollisionRepository, NGCollisionRepository attackBlockingCollisionRepository) {
        // A spot counts as free only when the box built from the point and 1000L hits nothing in
        // the static repository and nothing in the attack-blocking one.
        BoundingBoxTO checkBoundingBox = new BoundingBoxTO(positionToCheck, 1000L);
        List<Collidable> staticCollidables = staticCollisionRepository.FindCollisions(checkBoundingBox);
        bool isFreeCheck1 = staticCollidables.Count == 0;
        List<NGQuadTreeItem> attackBlockingCollidables = attackBlockingCollisionRepository.FindCollisions(checkBoundingBox);
        bool isFreeCheck2 = attackBlockingCollidables.Count == 0;
        return isFreeCheck1 && isFreeCheck2;
    }

    private bool IsMapDirectionFree(LongPosition startPosition, Direction direction, long distance, CollisionRepository staticCollisionRepository, NGCollisionRepository attackBlockingCollisionRepository) {
        BoundingBoxTO fullDirectionBoundingBox = new BoundingBoxTO(startPosition, direction, distance, 1000L);
        List<Collidable> staticCollidables = staticCollisionRepository.FindCollisions(fullDirectionBoundingBox);
        bool isFreeCheck1 = staticCollidables.Count == 0;
        List<NGQuadTreeItem> attackBlockingCollidables = attackBlockingCollisionRepository.FindCollisions(fullDirectionBoundingBox);
        bool isFreeCheck2 = attackBlockingCollidables.Count == 0;
        return isFreeCheck1 && isFreeCheck2;
    }


}
