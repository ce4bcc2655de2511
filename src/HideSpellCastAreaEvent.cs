/// <summary>
/// Hides a snake hero's spell cast area view, but only when removeSpellAreaPlayerId is the local
/// player; for any other player the event does nothing.
/// </summary>
public class HideSpellCastAreaEvent : ActionEvent
{
    private int removeSpellAreaPlayerId;
    private int heroId;
    private int snakeId;

    public HideSpellCastAreaEvent(int removeSpellAreaPlayerId, int heroId, int snakeId)
    {
        this.removeSpellAreaPlayerId = removeSpellAreaPlayerId;
        this.heroId = heroId;
        this.snakeId = snakeId;
    }

    public override void DoView()
    {
        var battleViewService = actionEventServiceRepository.battleViewService;
        if (this.removeSpellAreaPlayerId == battleModel.localMappedPlayerId)
            battleViewService.HideSpellCastAreaView(battleView, snakeId, this.heroId);
    }
}
