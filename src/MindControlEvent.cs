/*
 * Shows a hero being taken over by another snake: it spawns effects at the hero and at the
 * receiving snake, then moves the hero view between snakes. Nothing is shown when either the
 * receiving snake or the stolen hero is missing from the model, and DoNext always runs.
 */
using snake.gameconfig;
using snake.model;
using UnityEngine;

public class MindControlEvent : ActionEvent
{
    private int stolenHeroId;
    private int fromSnakeId;
    private int toSnakeId;
    
    public MindControlEvent(int stolenHeroId, int fromSnakeId, int toSnakeId)
    {
        this.stolenHeroId = stolenHeroId;
        this.fromSnakeId = fromSnakeId;
        this.toSnakeId = toSnakeId;
    }
    
    public override void DoView()
    {
        this.Explode();
    }

    private void Explode()
    {
        var vfxService = actionEventServiceRepository.vfxService;
        var viewService = actionEventServiceRepository.battleViewService;
        
        var toSnake = battleModel.LookupSnakeForViewById(this.toSnakeId);
        if (toSnake != null)
        {
            // snakePosition is the fallback when the receiving snake has no heroes; otherwise the
            // last hero in its list marks the spot.
            LongPosition effectPosition = toSnake.snakePosition;
            if (toSnake.heroes.Count > 0)
            {
                var leader = toSnake.heroes[toSnake.heroes.Count - 1];
                effectPosition = leader.position;
            }
            
            var stolenHero = this.battleModel.LookupHeroForViewById(this.stolenHeroId);
            if (stolenHero != null)
            {
                vfxService.SpawnMindControlEffect(stolenHero.position.GetVector(), battleView);
                vfxService.SpawnMindControlEffect(effectPosition.GetVector(), battleView);
                
                // The view switch happens after both effects, and only when the stolen hero
                // exists.
                viewService.SwitchHeroViewToOtherSnake(battleView, this.stolenHeroId, this.fromSnakeId, this.toSnakeId);
            }    
        }
        
        this.DoNext();
    }
}
