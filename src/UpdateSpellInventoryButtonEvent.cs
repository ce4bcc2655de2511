/// <summary>
/// A spell slot of a player changed.
/// </summary>
public class UpdateSpellInventoryButtonEvent : ActionEvent
{
    private readonly int spellIndex;
    private readonly int mappedPlayerId;

    public UpdateSpellInventoryButtonEvent(int spellIndex, int mappedPlayerId)
    {
        this.spellIndex = spellIndex;
        this.mappedPlayerId = mappedPlayerId;
    }

    public override void DoView()
    {
        // Only the spectated player's spell buttons are on screen.
        if (mappedPlayerId == GetSpectatingMappedPlayerId() && battleSession.GetBattleHud() != null)
        {
            battleSession.GetBattleHud().GetSpellsInventory().RefreshButtons();
        }
    }
}
