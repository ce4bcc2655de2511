/// <summary>
/// A snake's freeze ended.
/// </summary>
public class UnfreezeSnakeEvent : ActionEvent
{
    private readonly int snakeId;
    private readonly bool movable;

    public UnfreezeSnakeEvent(int snakeId, bool movable)
    {
        this.snakeId = snakeId;
        this.movable = movable;
    }

    public override void DoView()
    {
        // The view part is a later issue.
    }
}
