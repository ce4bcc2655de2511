/*
 * Renders a destructible obstacle by asking the battle view service to build and add its view from
 * the obstacle transfer object.
 */
using snake.gameconfig;
using snake.model;

public class AddDestructibleObstacleEvent : ActionEvent
{
    private ObstacleTO obstacleTO;
    
    public AddDestructibleObstacleEvent(ObstacleTO obstacleTO)
    {
        this.obstacleTO = obstacleTO;        
    }
    
    public override void DoView()
    {
        actionEventServiceRepository.battleViewService.CreateAndAddObstacleView(battleView, obstacleTO);
    }
}
