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
        actionEventServiceRepository.battleTimeMultiplier.Pause();
    }
}
