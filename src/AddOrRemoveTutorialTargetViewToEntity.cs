/*
 * Marks a hero, item or obstacle, picked by id and kind, as a tutorial target in the battle view,
 * or removes the mark from a hero. DoView switches on the kind and hands the id to the matching
 * battle view service call.
 */
using snake.model;
using UnityEngine;

public class AddOrRemoveTutorialTargetViewToEntity : ActionEvent
{
    public enum EntityType
    {
        Hero,
        Item,
        Obstacle,
    }
    private bool toRemove;
    private int entityId;
    private EntityType entityType;

    /// <summary>
    /// toRemove defaults to false, so callers that leave it out add a target.
    /// </summary>
    public AddOrRemoveTutorialTargetViewToEntity(int entityId, EntityType entityType, bool toRemove= false)
    {
        this.toRemove = toRemove;
        this.entityId = entityId;
        this.entityType = entityType;
    }

    public override void DoView()
    {
        // toRemove is read only for heroes; item and obstacle targets are always added, and a kind
        // outside the three cases does nothing.
        switch (entityType)
        {
            case EntityType.Hero:
                HandleHeroTarget();
                break;
            case EntityType.Item:
                actionEventServiceRepository.battleViewService.AddTutorialTargetToItem(battleView, entityId);
                break;
            case EntityType.Obstacle:
                actionEventServiceRepository.battleViewService.AddTutorialTargetToObstacle(battleView, entityId);
                break;
        }
    }

    private void HandleHeroTarget()
    {
        if (toRemove)
            actionEventServiceRepository.battleViewService.RemoveTutorialTargetFromHero(battleView, entityId);
        else
            actionEventServiceRepository.battleViewService.AddTutorialTargetToHero(battleView, entityId);
    }
}
