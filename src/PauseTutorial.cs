/// <summary>
/// The battle tutorial waits for the player (the HUD pauses the battle).
/// </summary>
public class PauseTutorial : ActionEvent
{
    public PauseTutorial()
    {
    }

    public override void DoView()
    {
        // The view part is a later issue.
    }
}
