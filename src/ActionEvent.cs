/*
 * Base for view-side battle actions that form a singly linked chain through next. Each event plays
 * its view in DoView, and DoNext hands its own model, view, session and service repository to the
 * following event before running that event's DoView. The first event of a chain must get
 * InitDependencies from outside, because battleRepositoryFactory is taken from the repository
 * there. The helpers resolve whose point of view is shown: the replay's spectated player during
 * replays, the local player otherwise.
 */
using common.dependency;

public abstract class ActionEvent
{
    public long tickNum;

    protected BattleModel battleModel;
    protected BattleView battleView;
    protected BattleSession battleSession;
    protected BattleRepositoryFactory battleRepositoryFactory;
    protected ActionEventServiceRepository actionEventServiceRepository;

    public ActionEvent next;
    
    protected ActionEvent() { }

    public void InitDependencies(BattleModel battleModel, BattleView battleView, BattleSession battleSession,
        ActionEventServiceRepository actionEventServiceRepository)
    {
        this.battleModel = battleModel;
        this.battleView = battleView;
        this.battleSession = battleSession;
        this.actionEventServiceRepository = actionEventServiceRepository;
        this.battleRepositoryFactory = actionEventServiceRepository.battleRepositoryFactory;
    }

    public abstract void DoView();

    /// <summary>
    /// Does nothing on the last event; the dependency copy must come before DoView, since the next
    /// event's fields stay unset until then.
    /// </summary>
    public void DoNext()
    {
        if (next != null)
        {
            next.InitDependencies(battleModel, battleView, battleSession, actionEventServiceRepository);
            next.DoView();
        }
    }
    
    /// <summary>
    /// True for the spectated player itself as well as any teammate; the identity check comes
    /// first, so the team lookup is skipped in that case.
    /// </summary>
    protected bool IsSameTeamWithSpectatingMappedPlayer(int mappedPlayerId)
    {
        int spectatingMappedPlayerId = GetSpectatingMappedPlayerId();
        return spectatingMappedPlayerId == mappedPlayerId || battleRepositoryFactory.battleModelHelper.ArePlayersOnSameTeam(battleModel.battle.progress.teams, mappedPlayerId, spectatingMappedPlayerId);
    }
    protected int GetSpectatingMappedPlayerId()
    {
        int spectatingMappedPlayerId = battleModel.localMappedPlayerId;
        if (battleSession is BattleReplayManager)
        {
            BattleReplayManager battleReplayManager = (BattleReplayManager)battleSession;
            spectatingMappedPlayerId = battleReplayManager.spectatingMappedPlayerId;
        }
        return spectatingMappedPlayerId;
    }
}
