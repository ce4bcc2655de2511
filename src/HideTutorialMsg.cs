/// <summary>
/// Hides the tutorial message.
/// </summary>
public class HideTutorialMsg : ActionEvent
{
    public HideTutorialMsg()
    {
    }

    public override void DoView()
    {
        battleSession.GetBattleHud().tutorialBattleHud.HideMessageDialog();
    }
}
