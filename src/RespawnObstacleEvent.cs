/// <summary>
/// A destroyed obstacle stands again.
/// </summary>
public class RespawnObstacleEvent : ActionEvent
{
    private readonly int obstacleId;

    public RespawnObstacleEvent(int obstacleId)
    {
        this.obstacleId = obstacleId;
    }

    public override void DoView()
    {
        // Only the obstacle id and this battle view go to the view service, which shows that
        // obstacle again.
        actionEventServiceRepository.battleViewService.ShowObstacleView(battleView, obstacleId);
    }
}
