/*
 * Switches a snake's collision warning display on or off. Because GetOrCreateSnake3DView is used,
 * a snake without a view gets one before the state is set.
 */
using UnityEngine;

public class HeroCollisionWarningEvent : ActionEvent
{
    private int snakeId;
    private bool on;

    public HeroCollisionWarningEvent(int snakeId, bool on)
    {
        this.snakeId = snakeId;
        this.on = on;
    }
    
    public override void DoView()
    {
        var heroViewService = this.actionEventServiceRepository.heroViewService;
        var snake3DView = this.battleView.GetOrCreateSnake3DView(this.snakeId);
        
        heroViewService.UpdateCollisionWarningState(snake3DView, on);
    }
}
