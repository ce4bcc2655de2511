/// <summary>
/// Hides the tutorial hint.
/// </summary>
public class HideTutorialPrefab : ActionEvent
{
    public HideTutorialPrefab()
    {
    }

    public override void DoView()
    {
        battleSession.GetBattleHud().tutorialBattleHud.HideUIPrefab();
    }
}
