/*
 * Shared collision outcomes for the collidables: using up a leader's shield or killing the leader,
 * killing heroes at or behind a hit point, damaging heroes behind a hit point, and the common
 * pause-or-dizzy reaction. Each one works through the services on the battle's repository factory
 * and reports its changes by enqueuing events on context.actionEvents. The snake in the
 * CollidableContext is the one doing the colliding, and collidedSnake is the one being hit.
 */
using snake.gameconfig;
using snake.model;

public static class CollisionHelper
{
    public static void HandleCollideToDeath(CollidableContext collidableContext)
    {    
        // A protected leader survives: the snake reverses, the leader's shield is switched off and
        // a shield-off event is sent.
        if (collidableContext.context.repositoryFactory.snakeService.IsLeaderProtected(collidableContext.snake))
        {
            //Check if the snake item is protective shield
            collidableContext.repositoryFactory.snakeService.TurnOppositeDirection(collidableContext.snake);

            HeroTO luminaryHeroTO = collidableContext.snake.GetSnakeLeader();
            collidableContext.repositoryFactory.heroService.DisableHeroShield(luminaryHeroTO);

            collidableContext.context.actionEvents.Enqueue(new TriggerHeroShieldEvent(luminaryHeroTO.heroId, false));
        }
        else
        {
            //Head of line kills itself
            KillCollidedSnakeLeader(collidableContext.context, collidableContext.snake);
        }
    }

    /// <summary>
    /// Kills heroes[0] as the leader, so the list must hold at least one entry; this method sends
    /// no death event itself. When a second hero exists, it is slowed until tickNum plus the
    /// configured snakeCollision durationInTick. For example, tick 100 with a duration of 30 gives
    /// recovery at tick 130.
    /// </summary>
    public static void KillCollidedSnakeLeader(BattleProcessContext context, SnakeTO snakeTO)
    {
        HeroService heroService = context.repositoryFactory.heroService;
        HeroTO snakeHero = snakeTO.heroes[0];

        if (snakeHero != null)
        {
            heroService.KillHero(snakeHero);

            if (snakeTO.heroes.Count > 1)
            {
                int recoverIfSnakeIsPushedUntilTickNum = context.progress.tickNum + context.repositoryFactory.battleConfigHandler.config.root.battleConfig.snakeCollision.durationInTick;
                heroService.ReduceSpeedDueToCollision(context, snakeTO.snakeId, snakeTO.heroes[1], recoverIfSnakeIsPushedUntilTickNum);
            }
        }
    }

    public static void KillHeroAtCollisionPoint(CollidableContext collidableContext, SnakeTO collidedSnake, HeroTO heroCollidedWith)
    {
        HeroService heroService = collidableContext.context.repositoryFactory.heroService;

        // The loop does not stop at the first match, so every hero with heroCollidedWith's id is
        // killed. Each death event names the colliding snake and its player as the killer, and
        // flags mirror or summon heroes.
        for (int i = 0; i < collidedSnake.heroes.Count; i++)
        {
            HeroTO hero = collidedSnake.heroes[i];
            if (hero.heroId == heroCollidedWith.heroId)
            {
                heroService.KillHero(hero);

                HeroDeathEvent heroDeathEvent = new HeroDeathEvent(hero.heroId, hero.templateId, collidableContext.snake.snakeId, hero.mappedPlayerId, collidableContext.snake.mappedPlayerId, hero.isMirror || hero.isSummon);  
                collidableContext.context.actionEvents.Enqueue(heroDeathEvent);
            }
        }
    }

    public static void KillHeroAfterCollisionPoint(CollidableContext collidableContext, SnakeTO collidedSnake, HeroTO heroCollidedWith)
    {
        HeroService heroService = collidableContext.context.repositoryFactory.heroService;

        // Once the hit hero is reached, it and every hero after it die. For heroes A, B, C, D hit
        // at B, this kills B, C and D; with no matching id, no hero dies.
        bool heroTouched = false;
        for (int i = 0; i < collidedSnake.heroes.Count; i++)
        {
            HeroTO hero = collidedSnake.heroes[i];
            if (hero.heroId == heroCollidedWith.heroId)
            {
                heroTouched = true;
            }

            if (heroTouched)
            {
                heroService.KillHero(hero);

                HeroDeathEvent heroDeathEvent = new HeroDeathEvent(hero.heroId, hero.templateId, collidableContext.snake.snakeId, hero.mappedPlayerId, collidableContext.snake.mappedPlayerId, hero.isMirror || hero.isSummon);
                collidableContext.context.actionEvents.Enqueue(heroDeathEvent);
            }
        }
    }

    public static void DamageHeroesAfterCollisionPoint(CollidableContext collidableContext, SnakeTO collidedSnake, HeroTO heroCollidedWith)
    {
        HeroService heroService = collidableContext.context.repositoryFactory.heroService;
        SnakeCollisionConfig snakeCollisionConfig = collidableContext.repositoryFactory.battleConfigHandler.config.root.battleConfig.snakeCollision;

        // Nothing happens without a snakeCollision config, or when the percentage is zero or less.
        if (snakeCollisionConfig == null) {
            return;
        }

        bool heroTouched = false;
        if (snakeCollisionConfig.snakeCollisionDamagePercentage > 0)
        {
            for (int i = 0; i < collidedSnake.heroes.Count; i++)
            {
                HeroTO hero = collidedSnake.heroes[i];
                if(hero.heroId == heroCollidedWith.heroId)
                {
                    heroTouched = true;
                }

                if (heroTouched)
                {
                    // Damage is a percentage of each hero's max health in integer math: 250 max
                    // health at 20 gives 50, and 10 at 33 gives 3. It is passed with
                    // InvalidMappedPlayerId, and the event reports the damageApplied that
                    // DamageHero returns rather than the computed amount.
                    int damage = collidableContext.context.repositoryFactory.heroService.GetHeroMaxHealth(hero) * snakeCollisionConfig.snakeCollisionDamagePercentage / 100;
                    int damageApplied = heroService.DamageHero(collidableContext.context, hero, damage, GameConfigConstants.InvalidMappedPlayerId);

                    collidableContext.context.actionEvents.Enqueue(new DamageHeroesEvent(hero.heroId, damageApplied));
                }
            }
        }
    }

    /// <summary>
    /// A boss leader counts as paused by a shield without losing anything. Otherwise a protected
    /// leader has its shield disabled and a shield-off event is sent. In every case
    /// CollideDizzySnake then receives the snake and that flag.
    /// </summary>
    public static void HandleV2Collision(CollidableContext collidableContext)
    {
        SnakeService snakeService = collidableContext.repositoryFactory.snakeService;
        SnakeTO snakeTO = collidableContext.snake;
        HeroTO snakeLeader = snakeTO.GetSnakeLeader();

        bool snakeIsPausedByShield = false;
        if(snakeLeader.isBossHero)
        {
            snakeIsPausedByShield = true;
        }
        else if (collidableContext.context.repositoryFactory.snakeService.IsLeaderProtected(snakeTO))
        {
            //Check if the snake item is protective shield
            collidableContext.repositoryFactory.heroService.DisableHeroShield(snakeLeader);
            collidableContext.context.actionEvents.Enqueue(new TriggerHeroShieldEvent(snakeLeader.heroId, false));
            snakeIsPausedByShield = true;
        }

        snakeService.CollideDizzySnake(collidableContext.context, snakeTO, snakeIsPausedByShield);
    }
}
