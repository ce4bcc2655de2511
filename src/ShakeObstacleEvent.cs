/// <summary>
/// A destructible obstacle was hit and stands.
/// </summary>
public class ShakeObstacleEvent : ActionEvent
{
    private readonly int obstacleId;

    public ShakeObstacleEvent(int obstacleId)
    {
        this.obstacleId = obstacleId;
    }

    public override void DoView()
    {
        actionEventServiceRepository.battleViewService.ShakeObstacleView(battleView, obstacleId);
    }
}
