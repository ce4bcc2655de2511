/*
 * Collidable for an enemy hero, with bounds fixed from the hero's position at construction. A hit
 * by a snake triggers the shield-or-dizzy reaction unless one of several guards filters it out. As
 * an AttackableHeroTarget it holds the HeroTO directly.
 */
using System.Collections.Generic;
using snake.model;
using snake.gameconfig;

public class HeroNGCollidable : NGCollidable, AttackableHeroTarget
{
    private readonly HeroTO heroTO;
    private readonly string ngItemId;

    public HeroNGCollidable(HeroTO heroTO, long boundingRadius)
    {
        this.heroTO = heroTO;
        ngItemId = "HeroNG:" + heroTO.heroId;
        boundingBox = new BoundingBoxTO(heroTO.position, boundingRadius);
        bound = boundingBox.toRectangle();
    }

    public HeroTO GetHeroTO()
    {
        return heroTO;
    }

    public override bool HandleCollision(CollidableContext collidableContext, System.Collections.Generic.Queue<ActionEvent> actionEvents)
    {
        // Each guard returns false and changes nothing. The guards cover: no snake (as in
        // projectile contexts), no leader, no stored hero, a hero of the same player or team, or
        // an active no-collision window on either side.
        SnakeTO snakeTO = collidableContext.snake;
        if (snakeTO == null)
        {
            return false;
        }

        HeroTO snakeLeader = snakeTO.GetSnakeLeader();
        if (snakeLeader == null)
        {
            return false;
        }

        if (heroTO == null)
        {
            return false;
        }

        if (snakeTO.mappedPlayerId == heroTO.mappedPlayerId)
        {
            return false;
        }

        // The window is active while noCollisionUntilTick is greater than tickNum: with 50 stored,
        // tick 49 is ignored and tick 50 collides.
        if (heroTO.noCollisionUntilTick > collidableContext.context.progress.tickNum)
        {
            return false;
        }

        bool areOnSameTeam = collidableContext.repositoryFactory.battleModelHelper.ArePlayersOnSameTeam(collidableContext.context.progress.teams, heroTO.mappedPlayerId, collidableContext.snake.mappedPlayerId);
        if (areOnSameTeam)
        {
            return false;
        }

        if (snakeLeader.noCollisionUntilTick > collidableContext.context.progress.tickNum)
        {
            return false;
        }

        bool snakeIsPausedByShield = false;
        //Check if the snake item is protected
        if (collidableContext.context.repositoryFactory.snakeService.IsLeaderProtected(snakeTO))
        {
            collidableContext.repositoryFactory.heroService.DisableHeroShield(snakeLeader);

            collidableContext.context.actionEvents.Enqueue(new TriggerHeroShieldEvent(snakeLeader.heroId, false));
            snakeIsPausedByShield = true;
        }
        else if (collidableContext.snake.GetSnakeLeader().isBossHero)
        {
            snakeIsPausedByShield = true;
        }

        collidableContext.context.repositoryFactory.snakeService.CollideDizzySnake(collidableContext.context, snakeTO, snakeIsPausedByShield);

        return true;
    }

    public override string GetNGItemId()
    {
        return ngItemId;
    }

    /// <summary>
    /// Returns the hero stored at construction; the context is not used.
    /// </summary>
    public HeroTO GetHeroTO(BattleProcessContext context)
    {
        return heroTO;
    }
}
