/// <summary>
/// Shows or hides the tutorial arrow at a spell button.
/// </summary>
public class ShowOrHideSpellButtonTutorialArrow : ActionEvent
{
    private readonly bool show;
    private readonly int spellIndex;

    public ShowOrHideSpellButtonTutorialArrow(bool show, int spellIndex)
    {
        this.show = show;
        this.spellIndex = spellIndex;
    }

    public override void DoView()
    {
        // Expects a battle HUD to exist: unlike RespawnSnakeEvent, there is no null check here.
        SpellInventoryUI spellInventory = battleSession.GetBattleHud().GetSpellsInventory();
        // The same spell index reaches both calls; the flag only picks show or hide.
        if (show)
        {
            spellInventory.ShowTutorialArrowOnButtons(spellIndex);
        }
        else
        {
            spellInventory.HideTutorialArrowOnButtons(spellIndex);
        }
    }
}
