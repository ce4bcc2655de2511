/// <summary>
/// Shows where a hero's spell will land, but only to the local player who is aiming it; the
/// spell's index picks the area's colour.
/// </summary>
public class ShowSpellCastAreaEvent : ActionEvent
{
    private int showSpellAreaPlayerId;
    private int heroId;
    private int snakeId;
    private string spellTemplateId;
    private int spellIndex;

    public ShowSpellCastAreaEvent(int showSpellAreaPlayerId, int heroId, int snakeId, string spellTemplateId, int spellIndex)
    {
        this.showSpellAreaPlayerId = showSpellAreaPlayerId;
        this.heroId = heroId;
        this.snakeId = snakeId;
        this.spellTemplateId = spellTemplateId;
        this.spellIndex = spellIndex;
    }

    public override void DoView()
    {
        if (this.showSpellAreaPlayerId == battleModel.localMappedPlayerId)
            actionEventServiceRepository.battleViewService.ShowSpellCastAreaView(battleView, snakeId, heroId, spellIndex);
    }
}
