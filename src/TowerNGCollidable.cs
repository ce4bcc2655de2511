/*
 * Collidable for a tower, looked up by id among the progress bases and towers on each hit. A
 * missing or dead tower removes this collidable from the quadtree and lets the snake through. A
 * living tower gives the shared HandleV2Collision response. As an AttackableHeroTarget it resolves
 * the tower's HeroTO through the battle context.
 */
using System.Collections.Generic;
using snake.gameconfig;
using snake.model;

public class TowerNGCollidable : NGCollidable, AttackableHeroTarget
{
    private readonly int towerId;
    private readonly string ngItemId;

    public TowerNGCollidable(int towerId, LongPosition position, long boundingRadius)
    {
        this.towerId = towerId;
        ngItemId = "TowerNG:" + towerId;
        boundingBox = new BoundingBoxTO(position, boundingRadius);
        bound = boundingBox.toRectangle();
    }

    public int GetHeroId()
    {
        return towerId;
    }

    public HeroTO GetHeroTO(BattleProcessContext context)
    {
        return context.LookupHeroById(towerId);
    }

    public override bool HandleCollision(CollidableContext collidableContext, Queue<ActionEvent> actionEvents)
    {
        HeroTO tower = collidableContext.repositoryFactory.snakeService.GetTowerById(towerId,
                collidableContext.progress.bases, collidableContext.progress.towers);
        
        if (tower == null || tower.hp <= 0)
        {
            DestroyFromCollision();
            return false;
        }

        CollisionHelper.HandleV2Collision(collidableContext);
        return true;
    }

    public override string GetNGItemId()
    {
        return ngItemId;
    }
}
