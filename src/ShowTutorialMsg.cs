/// <summary>
/// Shows a tutorial message with a hero image; closed by a tap when asked, then the callback runs.
/// </summary>
public class ShowTutorialMsg : ActionEvent
{
    private readonly string translationId;
    private readonly string heroImageName;
    private readonly bool shouldCloseMsgAfterTap;
    private readonly System.Action callbackWhenClosed;

    public ShowTutorialMsg(string translationId, string heroImageName, bool shouldCloseMsgAfterTap = false, System.Action callbackWhenClosed = null)
    {
        this.translationId = translationId;
        this.heroImageName = heroImageName;
        this.shouldCloseMsgAfterTap = shouldCloseMsgAfterTap;
        this.callbackWhenClosed = callbackWhenClosed;
    }

    public override void DoView()
    {
        battleSession.GetBattleHud().tutorialBattleHud.ShowMessage(translationId, heroImageName, shouldCloseMsgAfterTap, callbackWhenClosed);
    }
}
