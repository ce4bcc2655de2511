/// <summary>
/// A snake stopped or started moving.
/// </summary>
public class TriggerSnakeMovementEvent : ActionEvent
{
    private readonly int snakeId;
    private readonly bool moving;

    public TriggerSnakeMovementEvent(int snakeId, bool moving)
    {
        this.snakeId = snakeId;
        this.moving = moving;
    }

    public override void DoView()
    {
        // A snake with no view in the current battle view is skipped, so the event changes
        // nothing.
        var snake3DView = actionEventServiceRepository.battleViewService.GetSnake3DView(battleView, snakeId);
        if (snake3DView == null) return;
        // Each hero view of the snake gets the same flag, so the whole snake starts or stops
        // together.
        foreach (var hero in snake3DView.hero3DView.Values)
        {
            hero.SetMoving(moving);
        }
    }
}
