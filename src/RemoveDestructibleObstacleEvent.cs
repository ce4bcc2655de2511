/*
 * Removes the view of a destructible obstacle from the battle view through the battle view
 * service.
 */
using snake.model;

public class RemoveDestructibleObstacleEvent : ActionEvent
{
    private ObstacleTO obstacleTO;

    public RemoveDestructibleObstacleEvent(ObstacleTO obstacleTO)
    {
        this.obstacleTO = obstacleTO;
    }

    public override void DoView()
    {
        actionEventServiceRepository.battleViewService.RemoveObstacleView(battleView, obstacleTO);
    }
}
