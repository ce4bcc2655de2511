/*
 * Builds the view for a hero that joined a snake, creating the snake view if it does not exist
 * yet. The hero is placed at an optional creation position or at its own position. A spawn effect
 * and an optional fade-in follow, and the local player's spell buttons are refreshed.
 */
using snake.gameconfig;
using snake.model;
using UnityEngine;

public class NewHeroAddedEvent : ActionEvent
{
    private HeroTO hero;
    private SnakeTO snake;
    private LongPosition creationPosition;
    private int noCollisionMs;

    public NewHeroAddedEvent(HeroTO hero, SnakeTO snake, int noCollisionMs, LongPosition creationPosition = null)
    {
        this.hero = hero;
        this.snake = snake;
        this.noCollisionMs = noCollisionMs;
        this.creationPosition = creationPosition;
    }

    public override void DoView()
    {
        // A null hero makes the event do nothing.
        if(this.hero != null)
        {
            HeroViewService heroViewService = actionEventServiceRepository.heroViewService;
            Snake3DView snake3DView = battleView.GetOrCreateSnake3DView(this.snake.snakeId);

            LongPosition position = creationPosition ?? hero.position;
            heroViewService.CreateAndAddHero3DView(battleModel, snake3DView, hero, position, battleView);
            
            // The view is fetched again by id after creation. The effects run only if that lookup
            // finds it.
            Hero3DView heroView = actionEventServiceRepository.battleViewService.GetHero3DViewById(battleView, hero.heroId);
            if(heroView != null)
            {
                actionEventServiceRepository.vfxService.SpawnHeroAddedEffect(heroView.transform, battleView);
                if(noCollisionMs > 0)
                {
                    heroView.PlayFadeInAnimation(noCollisionMs);
                }
            }

            // Only heroes mapped to the local player refresh that player's spell inventory
            // buttons.
            if(hero.mappedPlayerId == battleModel.localMappedPlayerId)
            {
                battleSession.GetBattleHud().GetSpellsInventory().RefreshButtons();
            }
        }
    }
}
