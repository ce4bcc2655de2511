/*
 * Collidable for a battle item, found by id in progress.items on each hit. A hit lets the item
 * apply its effect to the snake, frees the item's spawn point, removes this collidable from the
 * quadtree and ends the item, in that order.
 */
using common;
using snake.gameconfig;
using System.Collections.Generic;
using snake.model;
using snake.model.items;

public class ItemNGCollidable : NGCollidable
{
    private readonly int itemId;
    private readonly string templateId;
    private readonly string ngItemId;

    public ItemNGCollidable(int itemId, string templateId, LongPosition position, long boundingRadius)
    {
        this.itemId = itemId;
        this.templateId = templateId;
        ngItemId = "ItemNG:" + itemId;
        boundingBox = new BoundingBoxTO(position, boundingRadius);
        bound = boundingBox.toRectangle();
    }

    public int GetHeroId()
    {
        return itemId;
    }

    public override bool HandleCollision(CollidableContext collidableContext, Queue<ActionEvent> actionEvents)
    {
        // If the item is missing from progress, this logs an error with the template id and
        // returns false without removing this collidable.
        collidableContext.context.progress.items.TryGetValue(itemId, out ItemTO item);
        if (item == null)
        {
            FPLogger.Error(10014, "itemTemplateId: " + templateId);
            return false;
        }


        item.HandleItemCollision(collidableContext.context, collidableContext.snake);

        // Items with a null spawnPointName skip this step, and a name that is not in
        // itemSpawnPoints is ignored.
        if (item.spawnPointName != null)
        {
            collidableContext.context.progress.itemSpawnPoints.TryGetValue(item.spawnPointName, out ItemSpawnPointStateTO state);
            if (state != null)
            {
                state.isUsed = false;
            }
        }

        DestroyFromCollision();
        item.EndItem(collidableContext.context);

        return true;
    }

    public override string GetNGItemId()
    {
        return ngItemId;
    }
}
