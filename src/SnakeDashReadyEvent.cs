/// <summary>
/// A snake's dash spell became available or unavailable.
/// </summary>
public class SnakeDashReadyEvent : ActionEvent
{
    private readonly int snakeId;
    private readonly bool spellAvailable;

    public SnakeDashReadyEvent(int snakeId, bool spellAvailable)
    {
        this.snakeId = snakeId;
        this.spellAvailable = spellAvailable;
    }

    public override void DoView()
    {
        var snake3DView = actionEventServiceRepository.battleViewService.GetSnake3DView(battleView, snakeId);
        // With no 3D view for this snake id, the dash state is not shown.
        if (snake3DView == null) return;
        // The flag goes to the hero view service both when the dash becomes ready and when it
        // stops being ready.
        actionEventServiceRepository.heroViewService.UpdateDashReadyState(snake3DView, spellAvailable);
    }
}
