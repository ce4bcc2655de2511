/*
 * Freezes every hero view of a snake for the given time, with one battle view service call per
 * hero. A missing or destroyed snake view, caught by the Equals(null) test, does nothing.
 */
using System;

public class FreezeSnakeEvent : ActionEvent
{
    private int snakeId;
    private int freezeTimeMs;

    public FreezeSnakeEvent(int snakeId, int freezeTimeMs)
    {
        this.snakeId = snakeId;
        this.freezeTimeMs = freezeTimeMs;
    }

    public override void DoView()
    {
        var viewService = actionEventServiceRepository.battleViewService;
        var snake3DView = viewService.GetSnake3DView(battleView, snakeId);
        if (snake3DView == null || snake3DView.Equals(null)) return;
        
        foreach (var hero in snake3DView.hero3DView.Values)
        {
            viewService.FreezeHero(battleView, hero, freezeTimeMs);
        }
    }
}
