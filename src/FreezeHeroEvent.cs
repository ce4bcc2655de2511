/*
 * Freezes one hero's view for freezeTimeMs by passing the hero id to the battle view service.
 */
using DG.Tweening;
using UnityEngine;

public class FreezeHeroEvent : ActionEvent
{
    private int heroId;
    private int freezeTimeMs;
    
    public FreezeHeroEvent(int heroId, int freezeTimeMs)
    {
        this.heroId = heroId;
        this.freezeTimeMs = freezeTimeMs;
    }

    public override void DoView()
    {
        actionEventServiceRepository.battleViewService.FreezeHero(battleView, heroId, freezeTimeMs);
    }
}
