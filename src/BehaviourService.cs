/*
 * Finds the nearest targets for a behaving snake by scanning the battle's current progress and
 * comparing Magnitude of the offset from the snake's position. The enemy search filters snakes by
 * owner, team, life and kind. The structure search merges towers and bases into one list. Both
 * return null when no candidate qualifies.
 */
using System;
using System.Collections.Generic;
using snake.model;
using snake.gameconfig;

public class BehaviourService {
    public BehaviourService() {
    }

    public SnakeTO GetClosestEnemySnake(BehaviourContext context) {
        BattleModelHelper battleModelHelper = context.battleProcessContext.repositoryFactory.battleModelHelper;
        SnakeService snakeService = context.battleProcessContext.repositoryFactory.snakeService;
        BattleOngoingTO progress = context.battleProcessContext.progress;

        SnakeTO closestEnemySnake = null;
        // Starting at the largest long makes the first qualifying candidate the closest. The
        // strict less-than below keeps the earlier list entry when two distances tie.
        long closestEnemyDistance = Int64.MaxValue;
        for (int i = 0; i < progress.snakes.Count; i++) {
            SnakeTO enemyCandidateSnake = progress.snakes[i];
            if (enemyCandidateSnake == null) continue;
            // Skips the snake itself and teammates, then skips snakes that are not alive.
            if (enemyCandidateSnake.mappedPlayerId == context.snake.mappedPlayerId) continue;
            if (battleModelHelper.ArePlayersOnSameTeam(progress.teams, enemyCandidateSnake.mappedPlayerId, context.snake.mappedPlayerId)) continue;
            if (!snakeService.IsSnakeAlive(enemyCandidateSnake)) continue;
            // A snake with no player progress counts only if it is an NPC or boss snake.
            if (!(progress.GetPlayerProgress(enemyCandidateSnake.mappedPlayerId) != null || enemyCandidateSnake.isNpcSnake || enemyCandidateSnake.isBossSnake)) {
                continue;
            }

            LongPosition distToEnemy = enemyCandidateSnake.snakePosition - context.snake.snakePosition;
            long enemyDistance = distToEnemy.Magnitude();
            if (enemyDistance < closestEnemyDistance) {
                closestEnemySnake = enemyCandidateSnake;
                closestEnemyDistance = enemyDistance;
            }
        }

        return closestEnemySnake;
    }

    public HeroTO GetClosestTower(BehaviourContext context) {
        BattleOngoingTO progress = context.battleProcessContext.progress;
        HeroTO closestTower = null;
        long closestTowerDistance = Int64.MaxValue;
        // Towers are added before bases, so a tower wins over a base at equal distance.
        List<HeroTO> allStructures = new List<HeroTO>(progress.towers.Count + progress.bases.Count);
        allStructures.AddRange(progress.towers);
        allStructures.AddRange(progress.bases);
        foreach (HeroTO tower in allStructures) {
            if (tower == null) continue;
            // Null entries are skipped, and liveness is judged at the current tick number.
            if (!tower.IsAlive(progress.tickNum)) continue;

            LongPosition distToTower = tower.position - context.snake.snakePosition;
            long towerDistance = distToTower.Magnitude();
            if (towerDistance < closestTowerDistance) {
                closestTower = tower;
                closestTowerDistance = towerDistance;
            }
        }

        return closestTower;
    }
}
