/*
 * Removes an obstacle's view and, when the model still knows the obstacle, plays an explosion
 * effect at its position.
 */
using snake.model;
using UnityEngine;

public class DestroyObstacleEvent : ActionEvent
{
    private int obstacleId;
    
    public DestroyObstacleEvent(int obstacleId)
    {
        this.obstacleId = obstacleId;
    }
    
    public override void DoView()
    {
        ObstacleTO obstacleTO = null;
        // Hiding the view does not depend on this lookup, so an unknown id still hides the view
        // but skips the effect.
        this.battleModel.obstacleLookup.TryGetValue(this.obstacleId, out obstacleTO);
        
        this.actionEventServiceRepository.battleViewService.HideObstacleView(this.battleView, this.obstacleId);
        
        if (obstacleTO != null)
        {
            this.actionEventServiceRepository.vfxService.SpawnDestructibleObstacleExplosionEffect(obstacleTO.position.GetVector(), this.battleView);
        }
    }
}
