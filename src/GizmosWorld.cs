/*
 * Draws editor gizmos over a running battle so its simulation state can be seen in the scene view.
 * OnDrawGizmos is the single entry point: it does nothing until both battleModel and battleView
 * are set, then runs each Draw method whose flag is on. Shapes come from battle progress data
 * (snakes, projectiles, bases, towers, tiles, obstacles) and from the two collision repositories,
 * with services on battleRepositoryFactory deriving directions, speeds, attacking areas and
 * bounding boxes. Model lengths are divided by 1000 before drawing, so 2000 model units become 2
 * world units.
 */
using snake.gameconfig;
using snake.model;
using snake.model.tiles;
using UnityEngine;

public class GizmosWorld : MonoBehaviour
{

	/// <summary>
	/// None of these three references are assigned here, so OnDrawGizmos stays a no-op until
	/// battleModel is set from outside.
	/// </summary>
	protected BattleRepositoryFactory battleRepositoryFactory;
	protected BattleViewService       battleViewService;
	protected BattleModel             battleModel;

	public BattleView battleView;

	/// <summary>
	/// The flags have no setters, so these defaults decide what is drawn: spawned boxes and
	/// non-movable collidables are off, the rest are on.
	/// </summary>
	private bool shouldDrawSpawingBoxBB                   = false;
	private bool shouldDrawNonMovableCollidableObjectsBB  = false;

	private bool shouldDrawSnakeTurninPointsPath    = true;
	private bool shouldDrawSnakeBB                  = true;
	private bool shouldDrawHeroAttackingBB          = true;
	private bool shouldDrawTurningIndicator         = true;
	private bool shouldDrawNpcSnakeGizmos           = true;
	private bool shouldDrawProjectilesGizmos        = true;
	private bool shouldDrawBaseGizmos               = true;
	private bool shouldDrawTowerGizmos              = true;
	private bool shouldDrawSpecialTileGizmos        = true;
	private bool shouldDrawSnakePathPointsGizmos    = true;
	private bool shouldDrawCollidableObjectsBB      = true;
	private bool shouldDrawDestructibleObstacles    = true;

	/// <summary>
	/// The early returns matter because every Draw method dereferences battleModel without its own
	/// null check.
	/// </summary>
	private void OnDrawGizmos()
	{
		if ( battleModel == null )
			return;

		if ( battleView == null )
			return;

		if (shouldDrawSnakeTurninPointsPath)
			DrawSnakeTurninPointsPath();

		if (shouldDrawSnakeBB)
			DrawSnakeBoundingBoxes();

		if (shouldDrawCollidableObjectsBB)
			DrawStaticCollidableObjectsBoundingBoxes();

		if (shouldDrawNonMovableCollidableObjectsBB)
			DrawNonMovableCollidableObjectsBoundingBoxes();

		if (shouldDrawSpawingBoxBB)
			DrawSpawningBoxBoundingBoxes();

		if (shouldDrawHeroAttackingBB)
			DrawHeroAttackingBoundingBoxes();

		if (shouldDrawTurningIndicator)
			DrawTurningIndicator();

		if (shouldDrawNpcSnakeGizmos)
			DrawNpcSnakeGizmos();

		if (shouldDrawProjectilesGizmos)
			DrawProjectilesGizmos();

		if (shouldDrawBaseGizmos)
			DrawBaseGizmos();

		if (shouldDrawTowerGizmos)
			DrawTowerGizmos();

		if (shouldDrawSpecialTileGizmos)
			DrawSpecialTilesGizmos();

		if (shouldDrawSnakePathPointsGizmos)
			DrawSnakePathPoints();

		if (shouldDrawDestructibleObstacles)
			DrawDestructibleObstacles();
	}

	

	/// <summary>
	/// Draws only the local player's snake: a marker at the snake position, each hero with its
	/// forward (green), left-rotated (cyan) and right-rotated (magenta) direction, then its turning
	/// points joined in order.
	/// </summary>
	private void DrawSnakeTurninPointsPath()
	{
		SnakeTO snake = battleModel.GetSnakeForPlayer(battleModel.localMappedPlayerId);
		
		if (snake != null)
		{
			//  eye on snake
			Gizmos.color = Color.black;
			Gizmos.DrawWireSphere(snake.snakePosition.GetVector(), 1f);

			foreach(HeroTO hero in snake.heroes) 
			{
				//  eye on heroes
				Gizmos.color = Color.red;
				Gizmos.DrawWireSphere(hero.position.GetVector(), 0.5f);

				//  draw direction
				LongPosition heroDirecton = battleRepositoryFactory.directionService.ConvertDirectionToPosition(hero.direction);
				
                Gizmos.color = Color.green;
				Gizmos.DrawLine(hero.position.GetVector(), hero.position.GetVector() + heroDirecton.GetVector());

                Gizmos.color = Color.cyan;
                Gizmos.DrawLine(hero.position.GetVector(), hero.position.GetVector() + heroDirecton.RotateLeft().GetVector());

                Gizmos.color = Color.magenta;
                Gizmos.DrawLine(hero.position.GetVector(), hero.position.GetVector() + heroDirecton.RotateRight().GetVector());
            }

			//  draw turning points
			for( int i=0; i<snake.turningPoints.Count-1; i++) 
			{
				//  eye on turning points
				Gizmos.color = snake.turningPoints[i].turnType == TurningPointType.Normal ? Color.blue : Color.red;
				Gizmos.DrawSphere(snake.turningPoints[i].position.GetVector(), 0.5f);

				Gizmos.DrawLine(snake.turningPoints[i].position.GetVector(), snake.turningPoints[i+1].position.GetVector());
				Gizmos.DrawWireCube(snake.turningPoints[i].position.GetVector(), Vector2.one * 0.25f);
				Gizmos.DrawWireCube(snake.turningPoints[i+1].position.GetVector(), Vector2.one * 0.25f);
			}

			if (snake.turningPoints.Count > 0)
			{
				// No color is set here, so this sphere keeps the last color set above; with a
				// single turning point that is the hero loop's red, or black if there are no
				// heroes.
				Gizmos.DrawSphere(snake.turningPoints[snake.turningPoints.Count - 1].position.GetVector(), 0.5f);
			}
		}
	}

	/// <summary>
	/// For every snake, draws its overall bound in yellow, each hero's box from its template's
	/// bounding radius in filled green, and the area ahead of the leader in filled cyan when the
	/// snake service returns one.
	/// </summary>
	private void DrawSnakeBoundingBoxes()
	{
		foreach (var snake in battleModel.battle.progress.snakes)
		{
			DrawBoundingBox(snake.bound);

            foreach (var hero in snake.heroes)
            {
                HeroTemplate heroTemplate = battleRepositoryFactory.battleConfigHandler.config.HeroById(hero.templateId);
                var heroBoundingBox = new BoundingBoxTO(hero.position, heroTemplate.boundingRadius);
                
                DrawBoundingBox(heroBoundingBox, Color.green, true);
            }

            var infrontOfSnakeLeaderBoundingBox = battleRepositoryFactory.snakeService.GetInfrontOfSnakeLeaderBoundingBox(snake);
            if (infrontOfSnakeLeaderBoundingBox != null)
            {
                DrawBoundingBox(infrontOfSnakeLeaderBoundingBox, Color.cyan, true);
            }
        }
    }

    /// <summary>
    /// Draws the outline, then the same color at alpha 0.5 as a fill; yellow when no color is
    /// given. A width of 1500 model units becomes a 1.5-unit cube edge.
    /// </summary>
    private void DrawBoundingBox(BoundingBoxTO boundingBox, Color? color = null, bool fill = false)
    {
        Vector2 center = boundingBox.GetCenter();
        float width = boundingBox.GetWidth() / 1000f;
        float height = boundingBox.GetHeight() / 1000f;
        Vector2 size = new Vector2(width, height);

        Gizmos.color = color.HasValue ? color.Value : Color.yellow;
        Gizmos.DrawWireCube(center, size);

        if (fill)
        {
            Gizmos.color = new Color(Gizmos.color.r, Gizmos.color.g, Gizmos.color.b, 0.5f);
            Gizmos.DrawCube(center, size);
        }
    }

    /// <summary>
    /// Same outline-then-translucent-fill scheme as DrawBoundingBox, using a sphere whose radius is
    /// scaled down by 1000.
    /// </summary>
    private void DrawBoundingCircle(BoundingCircleTO boundingCircle, Color? color = null, bool fill = false)
    {
        Vector2 center = boundingCircle.center.GetVector();
        float radius = boundingCircle.radius / 1000f;

        Gizmos.color = color.HasValue ? color.Value : Color.yellow;
        Gizmos.DrawWireSphere(center, radius);

        if (fill)
        {
            Gizmos.color = new Color(Gizmos.color.r, Gizmos.color.g, Gizmos.color.b, 0.5f);
            Gizmos.DrawSphere(center, radius);
        }
    }

    private void DrawSpawningBoxBoundingBoxes()
    {
        foreach (SpawnedBoxTO box in battleModel.battle.progress.spawnedBoxes)
        {
            // Boxes carry only a position, so the drawn bound is built around it with the fixed
            // value 500.
            BoundingBoxTO boxBoundingBox = new BoundingBoxTO(box.position, 500L);
            DrawBoundingBox(boxBoundingBox);
        }
    }
	
	/// <summary>
	/// Draws each hero's attacking area in red and, for a leader with a spell, a blue circle for
	/// the spell's reach.
	/// </summary>
	private void DrawHeroAttackingBoundingBoxes()
	{
		foreach (var snake in battleModel.battle.progress.snakes)
		{
			foreach(var heroTO in snake.heroes)
			{
			    BoundingBoxTO attackingBoundingBox = battleRepositoryFactory.attackingAreaService.GenerateAttackingAreas(heroTO);
			    DrawBoundingBox(attackingBoundingBox, Color.red);
			}
		
			var snakeLeader = snake.GetSnakeLeader();
			if (snakeLeader != null && snakeLeader.spellTemplateId != null) 
			{
			    var spellTemplate = battleRepositoryFactory.battleConfigHandler.config.GetSpellTemplate(snakeLeader.spellTemplateId);
                // The circle covers the larger side of the spell's affect area: width 3000 and
                // height 2000 give radius 1500, drawn as 1.5 units.
                int radius = System.Math.Max(spellTemplate.affectAreaWidth, spellTemplate.affectAreaHeight) / 2;
                var spellBoundingCircle = new BoundingCircleTO(snakeLeader.position, radius);

                DrawBoundingCircle(spellBoundingCircle, Color.blue);
            }
		}
		
	}


	/// <summary>
	/// Draws a cyan line from each snake's first hero to where it would be one batch later, plus
	/// the turn indicator point taken from the snake's 3D view.
	/// </summary>
	private void DrawTurningIndicator()
	{
		foreach(SnakeTO snake in battleModel.battle.progress.snakes)
		{
			if (snake.heroes.Count > 0) 
			{
				var snakeLeader = snake.heroes[0];
				// Dividing by 1000 turns the direction into a per-tick step; a direction of (1000,
				// 0) becomes (1, 0).
				var snakeDirection = battleRepositoryFactory.directionService.ConvertDirectionToPosition(snakeLeader.direction) / 1000;
				var snakeSpeed = battleRepositoryFactory.heroService.GetHeroSpeed(snakeLeader, snake.speed);

				// Offset is step times ticks per batch times speed: with 10 ticks and speed 50, a
				// (1, 0) step moves the end point 500 model units ahead of the leader.
				LongPosition snakeProgress = ( snakeDirection * (battleRepositoryFactory.battleConfigHandler.config.root.battleConfig.battleTicksPerBatch * snakeSpeed) ) + snakeLeader.position;

				Gizmos.color = Color.cyan;
				Vector2 startPos = snakeLeader.position.GetVector();
				Vector2 endPos = snakeProgress.GetVector();
				Gizmos.DrawLine(startPos, endPos);

				
				//  attach to view
				var snakeView = battleViewService.GetSnake3DView(battleView, snake.snakeId);
				// A snake may have no 3D view, in which case only the predicted line is drawn.
				if (snakeView != null) 
				{
					Gizmos.color = Color.black;
					Gizmos.DrawSphere( snakeView.turnIndicatorPosition, 0.1f);
				}
			}
		}
	}

	/// <summary>
	/// For NPC snakes only: a leader with a path and both start and target positions gets a marker
	/// at its target, while one whose path is empty gets the area ahead of it drawn in filled cyan.
	/// </summary>
	private void DrawNpcSnakeGizmos()
	{
		foreach (var snake in battleModel.battle.progress.snakes)
        {
            if (battleRepositoryFactory.snakeService.IsSnakeNPC(snake))
            {
                var snakeHead = snake.GetSnakeLeader();
                if (snakeHead != null && snakeHead.behaviourState != null && snakeHead.behaviourState.path != null &&
                    snakeHead.behaviourState.startingPosition != null && snakeHead.behaviourState.targetPosition != null)
                {
                    DrawNpcTarget(snakeHead.behaviourState);
                }
                else if (snakeHead != null && snakeHead.behaviourState != null && snakeHead.behaviourState.path != null &&
                    snakeHead.behaviourState.path.Count == 0)
                {
                    var infrontOfSnakeLeaderBoundingBox = battleRepositoryFactory.snakeService.GetInfrontOfSnakeLeaderBoundingBox(snake);
                    DrawBoundingBox(infrontOfSnakeLeaderBoundingBox, Color.cyan, true);
                }
            }
        }
	}

    /// <summary>
    /// Sets no color, so the sphere uses whatever color was last set.
    /// </summary>
    private void DrawNpcTarget(BehaviourStateTO state)
    {
        var targetPosition    = state.targetPosition.GetVector();
        Gizmos.DrawSphere(targetPosition, 0.3f);
    }

    /// <summary>
    /// Each projectile's box comes from the projectile service and its template; splash projectiles
    /// also get a red sphere for their damage radius.
    /// </summary>
    private void DrawProjectilesGizmos()
    {
        foreach (var projectile in battleModel.battle.progress.projectiles)
        {
            var projectileTemplate = battleRepositoryFactory.battleConfigHandler.config.ProjectileById(projectile.templateId);
            var projectileBoundingBox = battleRepositoryFactory.projectileService.GetProjectileBoundingBox(projectile, projectileTemplate);

            DrawBoundingBox(projectileBoundingBox, Color.cyan);

            if (projectile.projectileType == ProjectileType.SPLASH)
            {
                Gizmos.color = Color.red;
                Gizmos.DrawWireSphere(projectile.position.GetVector(), projectileTemplate.damageRadius / 1000);
            }
        }
    }

    /// <summary>
    /// Bases are sized from the hero template matching their templateId, through battleModel's own
    /// config handler.
    /// </summary>
    private void DrawBaseGizmos()
    {
        Gizmos.color = Color.green;

        foreach (var @base in battleModel.battle.progress.bases)
        {
            HeroTemplate template = battleModel.battleConfigHandler.config.HeroById(@base.templateId);
            Gizmos.DrawWireSphere(@base.position.GetVector3(), template.boundingRadius / 1000);
        }
    }

    /// <summary>
    /// Towers use the same hero-template radius lookup as bases.
    /// </summary>
    private void DrawTowerGizmos()
    {
        Gizmos.color = Color.green;

        foreach (var tower in battleModel.battle.progress.towers)
        {
            HeroTemplate template = battleModel.battleConfigHandler.config.HeroById(tower.templateId);
            Gizmos.DrawWireSphere(tower.position.GetVector3(), template.boundingRadius / 1000);
        }
    }

    /// <summary>
    /// DrawBoundingBox is called without a color, so it sets yellow itself as well.
    /// </summary>
    private void DrawSpecialTilesGizmos()
    {
        foreach (var tile in battleModel.battle.progress.activeTiles)
        {
            Gizmos.color = Color.yellow;
            DrawBoundingBox(tile.bound);
        }
    }

    /// <summary>
    /// Queries the static collision repository with a rectangle covering the whole map, so every
    /// static collidable is drawn.
    /// </summary>
    private void DrawStaticCollidableObjectsBoundingBoxes()
    {        
        var mapTemplate = battleModel.mapTemplate;
        
        // The map is centered on the origin: width 40000 puts the left edge at -20000. Integer
        // division drops the remainder, so width 40001 gives the same edge.
        long mapLeftTopX = -(mapTemplate.width / 2);
        long mapLeftTopY = -(mapTemplate.height / 2);

        common.Rectangle bounds = new common.Rectangle(mapLeftTopX, mapLeftTopY, mapTemplate.width, mapTemplate.height);
        var forBoundingBox = new BoundingBoxTO(bounds);

        var foundCollisions = battleModel.staticCollisionRepository.FindCollisions(forBoundingBox);
        foreach (var foundCollision in foundCollisions)
        {
            DrawBoundingBox(foundCollision.GetBoundingBox());
        }
    }

    /// <summary>
    /// Same whole-map query as the static version, but against non-movable collidables, wrapping
    /// each found bound in a new BoundingBoxTO.
    /// </summary>
    private void DrawNonMovableCollidableObjectsBoundingBoxes()
    {   
        var mapTemplate = battleModel.mapTemplate;

        long mapLeftTopX = -(mapTemplate.width / 2);
        long mapLeftTopY = -(mapTemplate.height / 2);

        common.Rectangle bounds = new common.Rectangle(mapLeftTopX, mapLeftTopY, mapTemplate.width, mapTemplate.height);
        var forBoundingBox = new BoundingBoxTO(bounds);

        var foundCollisions = battleModel.nonMovableCollisionRepository.FindCollisions(forBoundingBox);
        foreach (var foundCollision in foundCollisions)
        {
            DrawBoundingBox(new BoundingBoxTO(foundCollision.bound));
        }
    }

    private void DrawDestructibleObstacles()
    {
        // Destroyed obstacles are skipped, so only standing ones are drawn, as filled blue boxes
        // built with the fixed value 500.
        foreach(var obstacle in battleModel.battle.progress.destructableObstacles)
        {
            if (obstacle.isDestroyed)
                continue;

            BoundingBoxTO obstacleBB = new BoundingBoxTO(obstacle.position, 500L);
            DrawBoundingBox(obstacleBB, Color.blue, true);
        }
    }

    /// <summary>
    /// Draws the same snake and hero markers as the turning-points view, but for every snake whose
    /// player progress is marked simulated, followed by that snake's path points.
    /// </summary>
    private void DrawSnakePathPoints()
    {
        for (int i = 0; i < battleModel.battle.progress.snakes.Count; i++)
        {
            var snake    = battleModel.battle.progress.snakes[i];
            
            // Skips empty slots and snakes without heroes, leaving nothing to draw for them.
            if (snake == null || snake.heroes.Count <= 0)
                continue;

            var snakePlayer = battleModel.battle.progress.GetPlayerProgress(snake.mappedPlayerId);
            if (snakePlayer == null || !snakePlayer.isSimulated)
                continue;

            //  eye on snake
            Gizmos.color = Color.black;
            Gizmos.DrawWireSphere(snake.snakePosition.GetVector(), 1f);

            foreach (var hero in snake.heroes)
            {
                //  eye on heroes
                Gizmos.color = Color.red;
                Gizmos.DrawWireSphere(hero.position.GetVector(), 0.5f);

                //  draw direction
                LongPosition heroDirecton = battleRepositoryFactory.directionService.ConvertDirectionToPosition(hero.direction);

                Gizmos.color = Color.green;
                Gizmos.DrawLine(hero.position.GetVector(), hero.position.GetVector() + heroDirecton.GetVector());

                Gizmos.color = Color.cyan;
                Gizmos.DrawLine(hero.position.GetVector(), hero.position.GetVector() + heroDirecton.RotateLeft().GetVector());

                Gizmos.color = Color.magenta;
                Gizmos.DrawLine(hero.position.GetVector(), hero.position.GetVector() + heroDirecton.RotateRight().GetVector());
            }

            //  draw path points
            Gizmos.color = Color.black;

            // Joins consecutive points as in the turning-points loop; the final point gets its
            // sphere after the loop.
            for (int j = 0; j < snake.pathPoints.Count - 1; j++) 
            {
                //  eye on path point
                Gizmos.DrawSphere(snake.pathPoints[j].GetVector(), 0.35f);

                Gizmos.DrawLine(snake.pathPoints[j].GetVector(), snake.pathPoints[j + 1].GetVector());
                
            }

            if (snake.pathPoints.Count > 0)
            {
                Gizmos.DrawSphere(snake.pathPoints[snake.pathPoints.Count - 1].GetVector(), 0.35f);

                // The index is checked against Count so a finished path, whose index has reached
                // the end, draws no red current-point marker.
                if (snake.currentPathPointIdx < snake.pathPoints.Count) 
                {
                    Gizmos.color = Color.red;
                    Gizmos.DrawSphere(snake.pathPoints[snake.currentPathPointIdx].GetVector(), 0.35f);
                }
            }
        }
    }

}
