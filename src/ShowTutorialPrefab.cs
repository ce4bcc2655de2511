/// <summary>
/// Shows a tutorial hint (a swiping hand); closed by a tap when asked, then the callback runs.
/// </summary>
public class ShowTutorialPrefab : ActionEvent
{
    private readonly TutorialAdditionalInfo additionalInfo;
    private readonly bool shouldCloseAfterTap;
    private readonly System.Action callbackWhenClosed;

    public ShowTutorialPrefab(TutorialAdditionalInfo additionalInfo, bool shouldCloseAfterTap = false, System.Action callbackWhenClosed = null)
    {
        this.additionalInfo = additionalInfo;
        this.shouldCloseAfterTap = shouldCloseAfterTap;
        this.callbackWhenClosed = callbackWhenClosed;
    }

    public override void DoView()
    {
        battleSession.GetBattleHud().tutorialBattleHud.ShowAdditionalUI(additionalInfo, shouldCloseAfterTap, callbackWhenClosed);
    }
}
