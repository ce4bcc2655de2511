/*
 * Answers battle-setup queries: whether a mapped player is local or allied, which color a player
 * is shown in, where a player spawns, whether a hero leads its owner's deck, whether a snake may
 * respawn, and where a hero slots into an ordered hero list. GetPlayerColor builds on
 * IsLocalPlayerOrAlly, which relies on the injected BattleModelHelper for team membership.
 */
using snake.gameconfig;
using snake.model;
using System.Collections.Generic;

public class BattleInitSettingsHelper
{
    public readonly BattleConfigHandler battleConfigHandler;
    public readonly BattleModelHelper battleModelHelper;

    public BattleInitSettingsHelper(BattleConfigHandler battleConfigHandler, BattleModelHelper battleModelHelper)
    {
        this.battleConfigHandler = battleConfigHandler;
        this.battleModelHelper = battleModelHelper;
    }

    public bool IsLocalMappedPlayer(BattleModel battleModel, int mappedPlayerId)
    {
        return battleModel.localMappedPlayerId == mappedPlayerId;
    }

    /// <summary>
    /// Only strictly positive ids are valid, so 0 and negatives mean no team.
    /// </summary>
    public bool IsTeamIdValid(int teamId)
    {
        return teamId > 0;
    }

    public string GetPlayerColor(BattleModel battleModel, int mappedPlayerId)
    {
        BattlePlayerInitTO player = battleModel.battle.initSettings.GetPlayer(mappedPlayerId);
        // A mapped id missing from the init settings gets GameConfigConstants.TransparentColor.
        // Known players get one fixed color when local or allied and another otherwise.
        if (player != null)
        {
            return (IsLocalPlayerOrAlly(battleModel, mappedPlayerId) ? "#29ABE2FF" : "#C1272DFF");
        }
        else
        {
            return GameConfigConstants.TransparentColor;
        }
    }

    public bool IsLocalPlayerOrAlly(BattleModel battleModel, int mappedPlayerId)
    {
        BattlePlayerInitTO player = battleModel.battle.initSettings.GetPlayer(mappedPlayerId);
        if (player != null)
        {
            // The local player counts as its own ally even without a team, which is why the id
            // comparison runs before the team lookup.
            return player.mappedPlayerId == battleModel.localMappedPlayerId || battleModelHelper.ArePlayersOnSameTeam(battleModel.battle.progress.teams, battleModel.localMappedPlayerId, player.mappedPlayerId);
        }
        else
        {
            return false;
        }
    }

    public EditorPoint GetRandomPlayerSpawnPoint(BattleProcessContext context, MapTemplate mapTemplate, int playerId)
    {
        List<EditorPoint> availableSpawnPoints = new List<EditorPoint>();
        foreach (EditorPoint point in mapTemplate.GetPlayerSpawnPoints())
        {
            if ((point.data as PlayerSpawnEditorPointData).playerId == playerId)
            {
                availableSpawnPoints.Add(point);
            }
        }

        if (availableSpawnPoints.Count > 0)
        {
            // The draw goes through the repository's random generator together with the battle
            // progress. Any index at or past the end falls back to the first candidate, and with
            // no candidates the method returns null.
            int index = context.repositoryFactory.randomNumberGenerator.GetInRangeWithRecord(context.progress, 0, availableSpawnPoints.Count);
            if (index >= availableSpawnPoints.Count)
            {
                index = 0;
            }

            return availableSpawnPoints[index];
        }

        return null;
    }

    public bool IsHeroDeckLeader(BattleInitTO battleInitSettings, string heroTemplateId, int mappedPlayerId)
    {
        foreach (BattlePlayerInitTO initPlayer in battleInitSettings.players)
        {
            // A matching player with an empty deck is skipped and the search continues; the leader
            // is the hero at deck index 0.
            if (initPlayer.mappedPlayerId == mappedPlayerId && initPlayer.initDeckHeros.Count > 0)
            {
                BattlePlayerInitHeroTO leaderHero = initPlayer.initDeckHeros[0];
                return leaderHero.heroTemplateId == heroTemplateId;
            }
        }

        return false;
    }

    public bool ShouldSnakeRespawn(BattleProcessContext context, SnakeTO snake)
    {
        // An ended battle blocks respawn first, then NPC snakes are excluded, and only then does
        // the win condition decide.
        if (context.tickConstants.mapLevelTemplate.winCondition.IsBattleEnded(context))
        {
            return false;
        }
        if(snake.isNpcSnake)
        {  
            return false;
        }
        return context.tickConstants.mapLevelTemplate.winCondition.ShouldRespawnSnake(context, snake);
    }

    /// <summary>
    /// Finds the index in heroes where heroTemplateId belongs so the list keeps init-deck order.
    /// For initHeros [A, B, C] and heroes [A, C], B has deck index 1; A sets result to 0, C at deck
    /// index 2 returns 1. Heroes absent from the deck are ignored, an empty heroes list yields 0,
    /// and an id not in the deck is placed as if at deck index 0.
    /// </summary>
    public int GetHeroPosition(string heroTemplateId, List<HeroTO> heroes, List<BattlePlayerInitHeroTO> initHeros)
    {
        Dictionary<string, int> heroIndexes = new Dictionary<string, int>();
        int lookedIndex = 0;
        for (int i = 0; i < initHeros.Count; i++)
        {
            BattlePlayerInitHeroTO hero = initHeros[i];
            heroIndexes[hero.heroTemplateId] = i;
            if (hero.heroTemplateId == heroTemplateId)
            {
                lookedIndex = i;
            }
        }

        int result = -1;
        for (int i = 0; i < heroes.Count; i++)
        {
            HeroTO hero = heroes[i];
            if (heroIndexes.ContainsKey(hero.templateId))
            {
                if (heroIndexes[hero.templateId] > lookedIndex)
                {
                    return i;
                }

                result = i;
            }
        }

        // No later deck hero was found, so the slot is just after the last deck hero seen.
        return result + 1;
    }
}
