/*
 * Creates hero 3D views and keeps them in a snake view's dictionary keyed by hero id. It also
 * forwards blink, collision-warning and dash-ready updates to the heroes of one snake. Creation
 * goes through the HeroViewRepository passed in, and this class also keeps that repository's
 * ViewCreatingService. A hero id that is already in the dictionary is never replaced; the create
 * and add methods return false instead.
 */
using snake.gameconfig;
using snake.model;
using UnityEngine;

public class HeroViewService
{
    public readonly ViewCreatingService viewCreatingService;
    public readonly HeroViewRepository heroViewRepository;

    public HeroViewService(HeroViewRepository heroViewRepository)
    {
        // The creating service is read from the repository, so both fields share one setup.
        viewCreatingService = heroViewRepository.viewCreatingService;
        this.heroViewRepository = heroViewRepository;
    }

    public bool CreateAndAddHero3DView(BattleModel battleModel, Snake3DView snake3DView, HeroTO heroTO, BattleView battleView)
    {
        // The hero's own position from the transfer object becomes the spawn position.
        return CreateAndAddHero3DView(battleModel, snake3DView, heroTO, heroTO.position, battleView);
    }

    public bool CreateAndAddHero3DView(BattleModel battleModel, Snake3DView snake3DView, HeroTO heroTO, LongPosition position, BattleView battleView)
    {
        // A view is created only when the hero id is absent; otherwise nothing is built and the
        // method returns false.
        if (!snake3DView.hero3DView.ContainsKey(heroTO.heroId))
        {
            Hero3DView hero3DView = null;
            hero3DView = heroViewRepository.CreateHeroView(battleModel, battleView, heroTO, position);
            snake3DView.hero3DView[hero3DView.heroId] = hero3DView;

            // Invisible heroes are hidden right after creation. Hide is told whether the hero
            // belongs to the local player by comparing mapped player ids.
            if (heroTO.combinedStats != null && heroTO.combinedStats.isInvisible)
            {
                bool isMyself = battleModel.localMappedPlayerId == heroTO.mappedPlayerId;
                hero3DView.Hide(isMyself);
            }

            return true;
        }

        return false;
    }

    public bool AddHero3DViewToSnake(Snake3DView snake3DView, Hero3DView hero3DView)
    {
        if (!snake3DView.hero3DView.ContainsKey(hero3DView.heroId))
        {
            snake3DView.hero3DView[hero3DView.heroId] = hero3DView;
            return true;
        }

        return false;
    }

    public void PlayBlinkingAnimation(Snake3DView snake3DView, int heroId, int durationMS)
    {
        // Unknown hero ids are ignored, so a blink on a hero without a view does nothing.
        if (snake3DView.hero3DView.ContainsKey(heroId))
        {
            Hero3DView hero3DView = snake3DView.hero3DView[heroId];
            hero3DView.PlayBlinkAnimation(durationMS);
        }
    }

    public void UpdateCollisionWarningState(Snake3DView snake3DView, bool state)
    {
        // The same state is applied to every hero view of the snake at once.
        foreach (var hero in snake3DView.hero3DView.Values)
        {
            hero.UpdateCollisionWarningState(state);
        }
    }

    public void UpdateDashReadyState(Snake3DView snake3DView, bool state)
    {
        foreach (var hero in snake3DView.hero3DView.Values)
        {
            hero.UpdateDashReadyState(state);
        }
    }
}
