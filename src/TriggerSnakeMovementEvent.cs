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
        // The view part is a later issue.
    }
}
