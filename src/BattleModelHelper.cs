/*
 * Stateless helpers over the battle model. They check team membership, filter free hero spawn
 * points, group scheduled actions by start tick, build player input events, and rebuild the id
 * lookups from battle progress. Each method reads or changes only its arguments and keeps nothing
 * between calls. BattleProcessContext calls both Repopulate methods when it is constructed, and
 * FirstEnemyHeroPredicate uses ArePlayersOnSameTeam to skip allies.
 */
using System;
using System.Collections.Generic;
using common;
using snake.gameconfig;
using snake.model;
using snake.model.action;
using snake.model.effects;
using snake.model.events;

public class BattleModelHelper
{
    /// <summary>
    /// Looks up both players' teamId. A player missing from teams gets a sentinel, -1 for the first
    /// and -2 for the second, so two unknown players compare unequal. Example: players 3 and 7 both
    /// on team 2 give true; if 7 is absent the test becomes 2 == -2, which is false.
    /// </summary>
    public bool ArePlayersOnSameTeam(Dictionary<int, PlayerTeamTO> teams, int mappedPlayerId1, int mappedPLayerId2)
    {
        int teamId1 = -1;
        int teamId2 = -2;

        if (teams.ContainsKey(mappedPlayerId1))
        {
            teamId1 = teams[mappedPlayerId1].teamId;
        }
        if (teams.ContainsKey(mappedPLayerId2))
        {
            teamId2 = teams[mappedPLayerId2].teamId;
        }

        return teamId1 == teamId2;
    }

    /// <summary>
    /// Returns -1 when the player has no entry in teams, the same sentinel ArePlayersOnSameTeam
    /// uses for the first player.
    /// </summary>
    public int GetTeamId(int mappedPlayerId, Dictionary<int, PlayerTeamTO> teams)
    {
        int teamId = -1;
        if (teams.ContainsKey(mappedPlayerId))
        {
            teamId = teams[mappedPlayerId].teamId;
        }
        return teamId;
    }

    /// <summary>
    /// Builds a new list of the points whose isTaken is false, in their original order. The input
    /// list is not changed, and an empty input gives an empty list.
    /// </summary>
    public List<HeroSpawnPointTO> GetAvailableSpawnBoxes(List<HeroSpawnPointTO> spawnPoints)
    {
        List<HeroSpawnPointTO> availableSpawnPoints = new List<HeroSpawnPointTO>(spawnPoints.Count);
        for (int i = 0; i < spawnPoints.Count; i++)
        {
            HeroSpawnPointTO point = spawnPoints[i];
            if (!point.isTaken) availableSpawnPoints.Add(point);
        }

        return availableSpawnPoints;
    }

    // actions

    public void ScheduleActionInProgress(BattleOngoingTO progress, int startTickNum, ScheduledActionTO action)
    {
        // Actions are bucketed by start tick. A bucket is created the first time a tick is seen,
        // with startingTickNum set, so all actions due on the same tick share one
        // ScheduledActionsTO in the order they were scheduled.
        ScheduledActionsTO scheduledActions;
        if (!progress.scheduledActions.ContainsKey(startTickNum))
        {
            scheduledActions = new ScheduledActionsTO();
            scheduledActions.startingTickNum = startTickNum;
            progress.scheduledActions[startTickNum] = scheduledActions;
        }
        else
        {
            scheduledActions = progress.scheduledActions[startTickNum];
        }

        scheduledActions.actions.Add(action);
    }

    // events

    public ChangeDirectionEvent CreateLocalChangheDirectionEvent(int mappedPlayerId, Direction direction)
    {
        // Only the player key and the direction are filled in. No tick number is set, unlike the
        // speed and spell events below.
        ChangeDirectionEvent changeDirectionEvent = new ChangeDirectionEvent();
        changeDirectionEvent.eventKey = new EventKey();
        changeDirectionEvent.eventKey.mappedPlayerId = mappedPlayerId;
        changeDirectionEvent.direction = direction;

        return changeDirectionEvent;
    }

    public ChangeSpeedEvent CreateChangeSpeedEvent(int playerId, int heroId, int currentTick, int delayedTicks, int speed)
    {
        // The event fires after the delay, e.g. currentTick 120 and delayedTicks 5 give tickNum
        // 125. The playerId argument becomes the event key's mappedPlayerId.
        int eventTickNum = currentTick + delayedTicks;
        ChangeSpeedEvent changeSpeedEvent = new ChangeSpeedEvent();
        changeSpeedEvent.tickNum = eventTickNum;
        changeSpeedEvent.speed = speed;
        changeSpeedEvent.heroId = heroId;
        changeSpeedEvent.eventKey = new EventKey();
        changeSpeedEvent.eventKey.mappedPlayerId = playerId;

        return changeSpeedEvent;
    }
    public ApplySpellEvent CreateLocalApplySpellEvent(int mappedPlayerId, string spellTemplateId, int heroId, int spellIndex, int tickNum, LongPosition aimPosition)
    {
        // Every field is copied from the arguments. tickNum is taken as given, with no delay added
        // as in CreateChangeSpeedEvent, and aimPosition is stored unchanged.
        ApplySpellEvent applySpellEvent = new ApplySpellEvent();
        applySpellEvent.eventKey = new EventKey();
        applySpellEvent.eventKey.mappedPlayerId = mappedPlayerId;
        applySpellEvent.spellTemplateId = spellTemplateId;
        applySpellEvent.heroId = heroId;
        applySpellEvent.spellIndex = spellIndex;
        applySpellEvent.tickNum = tickNum;
        applySpellEvent.aimPosition = aimPosition;

        return applySpellEvent;
    }

    public ApplySnakeSpellEvent CreateLocalApplySnakeSpellEvent(int mappedPlayerId, string spellTemplateId, int snakeId, int tickNum)
    {
        // Targets a snake by snakeId rather than a hero, and carries no spell index or aim
        // position.
        ApplySnakeSpellEvent event_ = new ApplySnakeSpellEvent();
        event_.tickNum = tickNum;
        event_.eventKey = new EventKey();
        event_.eventKey.mappedPlayerId = mappedPlayerId;
        event_.spellTemplateId = spellTemplateId;
        event_.snakeId = snakeId;

        return event_;
    }

    // helpers

    public void RepopulateObstaclesLookup(Dictionary<int, ObstacleTO> obstacleLookup, BattleOngoingTO progress) 
    {
        // Clearing first makes the lookup reflect only the current destructable obstacles. With a
        // duplicate id, the first obstacle in the list is kept and later ones are skipped
        // silently.
        obstacleLookup.Clear();
        for (int i = 0; i < progress.destructableObstacles.Count; i++)
        {
            ObstacleTO obstacle = progress.destructableObstacles[i];
            if (!obstacleLookup.ContainsKey(obstacle.id))
            {
                obstacleLookup.Add(obstacle.id, obstacle);
            }
        }
    }

    public void RepopulateHeroLookup(Dictionary<int, HeroTO> heroLookup, Dictionary<int, SnakeTO> snakeLookup, BattleOngoingTO progress)
    {
        // Both dictionaries are cleared and rebuilt together. Heroes come from four sources in a
        // fixed order: each snake's active heroes, then its inactive heroes, then bases, then
        // towers.
        heroLookup.Clear();
        snakeLookup.Clear();
        for (int i = 0; i < progress.snakes.Count; i++)
        {
            SnakeTO snake = progress.snakes[i];
            if (!snakeLookup.ContainsKey(snake.snakeId))
            {
                snakeLookup.Add(snake.snakeId, snake);
            }
            else
            {
                // A duplicate snake id keeps the first snake, but its heroes are still walked and
                // added below.
                FPLogger.Warn("snake has already been added with id " + snake.snakeId);
            }
            // Duplicate active heroes are logged and keep the first entry. Inactive heroes, bases
            // and towers skip duplicates silently, so whichever source comes first in this order
            // owns a shared hero id.
            for (int j = 0; j < snake.heroes.Count; j++)
            {
                HeroTO hero = snake.heroes[j];
                if (!heroLookup.ContainsKey(hero.heroId))
                {
                    heroLookup.Add(hero.heroId, hero);
                }
                else
                {
                    FPLogger.Warn("hero has already been added with id " + hero.heroId);
                }
            }
            for (int j = 0; j < snake.inactiveHeroes.Count; j++) {
                HeroTO hero = snake.inactiveHeroes[j];
                if (!heroLookup.ContainsKey(hero.heroId)) {
                    heroLookup.Add(hero.heroId, hero);
                }
            }
        }
        for (int i = 0; i < progress.bases.Count; i++)
        {
            HeroTO hero = progress.bases[i];
            if (!heroLookup.ContainsKey(hero.heroId))
            {
                heroLookup.Add(hero.heroId, hero);
            }
        }
        for (int i = 0; i < progress.towers.Count; i++)
        {
            HeroTO hero = progress.towers[i];
            if (!heroLookup.ContainsKey(hero.heroId))
            {
                heroLookup.Add(hero.heroId, hero);
            }
        }
    }

    public void ReplaceHeroInEffects(BattleOngoingTO progress, int fromHeroId, int toHeroId)
    {
        // Delegates to every periodic effect in progress. What changes inside each effect is
        // defined by PeriodicEffect.
        foreach (PeriodicEffect effect in progress.periodicEffects.Values)
        {
            effect.ReplaceEffectedHero(fromHeroId, toHeroId);
        }
    }

    public void PropagateHeroInEffects(BattleOngoingTO progress, int fromHeroId, int toHeroId)
    {
        foreach (PeriodicEffect effect in progress.periodicEffects.Values)
        {
            effect.PropagateEffectedHero(fromHeroId, toHeroId);
        }
    }
}
