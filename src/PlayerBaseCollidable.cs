/*
 * Collidable placed at a base tower, with a square box around its position; HandleCollision takes
 * no action. CollideWithPlayerBase trades the snake's leader for tower health. The tower loses the
 * leader's hp, and the leader is removed and killed with the tower's player credited. The snake is
 * then refreshed after losing its head.
 */
using System.Collections.Generic;
using snake.gameconfig;
using snake.model;

public class PlayerBaseCollidable : Collidable
{
    private int towerId;

    public PlayerBaseCollidable(int towerId, LongPosition position, long boundingRadius)
    {
        this.towerId = towerId;
        boundingBox = new BoundingBoxTO(position, boundingRadius);
        bound = boundingBox.toRectangle();
    }

    public int GetHeroId()
    {
        return towerId;
    }

    public override void HandleCollision(CollidableContext collidableContext)
    {
    }

    private void CollideWithPlayerBase(SnakeTO snake, BattleOngoingTO progress,
        SnakeService snakeService, Queue<ActionEvent> actionEvents)
    {
        HeroTO tower = snakeService.GetTowerById(towerId, progress.bases, progress.towers);
        HeroTO luminaryHeroTO = snake.GetSnakeLeader();
        // Tower hp stops at zero: 300 minus 120 gives 180, and 100 minus 120 gives 0. The damage
        // event still reports the leader's full hp, 120 in both cases.
        int remainingHealth = tower.hp - luminaryHeroTO.hp;
        tower.hp = remainingHealth < 0 ? 0 : remainingHealth;
        tower.lastAttackedFromMappedPlayerId = luminaryHeroTO.mappedPlayerId;
        actionEvents.Enqueue(new DamageHeroesEvent(tower.heroId, luminaryHeroTO.hp));

        snakeService.RemoveAndKillHero(snake,
            luminaryHeroTO, tower.mappedPlayerId);

        actionEvents.Enqueue(new HeroDeathEvent(luminaryHeroTO.heroId, luminaryHeroTO.templateId,
            luminaryHeroTO.belongsTOSnakeId, luminaryHeroTO.mappedPlayerId,
            luminaryHeroTO.lastAttackedFromMappedPlayerId, luminaryHeroTO.isMirror || luminaryHeroTO.isSummon));

        snakeService.RefreshSnakeAfterLeadDied(snake);
    }
}
