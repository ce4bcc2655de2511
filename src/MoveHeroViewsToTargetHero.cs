/*
 * Animates a group of a snake's hero views sliding onto one target hero, then removes the moved
 * views from the snake. DoView keeps at most one such coroutine per snake in
 * battleView.snakeViewCoroutines and stops the running one before it starts the next. The
 * coroutine looks up every id first, then blends positions frame by frame until a progress value
 * passes 1, and finally hands each moved view to the hero view repository.
 */
using System.Collections;
using System.Collections.Generic;
using snake.gameconfig;
using UnityEngine;

public class MoveHeroViewsToTargetHero : ActionEvent
{
    private List<int> heroesToMove;
    private int targetHeroId;
    private int snakeId;
    private int durationMS;
    
    public MoveHeroViewsToTargetHero(List<int> heroesToMove, int snakeId, int targetHeroId, int durationMS)
    {
        this.heroesToMove = heroesToMove;
        this.targetHeroId = targetHeroId;
        this.snakeId = snakeId;
        this.durationMS = durationMS;
    }
    
    public override void DoView()
    {
        Coroutine currentCoroutine;
        // A move already running for this snake is stopped, so its heroes stay where they were and
        // that move never removes them.
        if (battleView.snakeViewCoroutines.ContainsKey(snakeId))
        {
            currentCoroutine = battleView.snakeViewCoroutines[snakeId];
            actionEventServiceRepository.coroutineRepository.StopCoroutine(currentCoroutine);
            battleView.snakeViewCoroutines.Remove(snakeId);
        }
        currentCoroutine = actionEventServiceRepository.coroutineRepository.StartCoroutine(MoveTowardsTarget(snakeId, targetHeroId, heroesToMove, durationMS));
        battleView.snakeViewCoroutines[snakeId] = currentCoroutine;
    }
    
    private IEnumerator MoveTowardsTarget(int snakeId, int targetHeroId, List<int> heroIds, int durationInMS)
    {
        HeroViewRepository heroViewRepository = actionEventServiceRepository.heroViewService.heroViewRepository;
        Snake3DView snake3DView = null;
        Hero3DView targetHeroView = null;
        List<Hero3DView> heroViewsToMove = new List<Hero3DView>(heroIds.Count);
        
        if (battleView.snake3DViews.ContainsKey(snakeId))
        {
            snake3DView = battleView.snake3DViews[snakeId];
            // If any hero id or the target is missing from the snake view, the coroutine ends
            // before anything moves or is removed.
            for (int i = 0; i < heroIds.Count; i++)
            {
                int heroId = heroIds[i];
                if (snake3DView.hero3DView.ContainsKey(heroId))
                {
                    Hero3DView hero3DView = snake3DView.hero3DView[heroId];
                    heroViewsToMove.Add(hero3DView);
                }
                else
                {
                    yield break;
                }
            }
            
            if (snake3DView.hero3DView.ContainsKey(targetHeroId))
            {
                targetHeroView = snake3DView.hero3DView[targetHeroId];
            }
            else
            {
                yield break;
            }
        }
        else
        {
            yield break;
        }
        float currentVal = 0;
        while(currentVal <= 1)
        {
            for(int i = 0; i < heroViewsToMove.Count; i++)
            {
                Hero3DView heroView = heroViewsToMove[i];
                // Equals(null) also catches Unity views that were destroyed while the move was
                // running.
                if (heroView != null && !heroView.Equals(null) && targetHeroView != null && !targetHeroView.Equals(null))
                {
                    // The start point is the hero's current position on each frame, so the motion
                    // eases toward the target instead of moving at a constant speed.
                    Vector2 movementIteration = Vector2.Lerp(heroView.transform.position, targetHeroView.transform.position, currentVal);
                    heroView.transform.position = movementIteration;
                }
            }

            // Progress grows by elapsed seconds divided by duration seconds. For example, 500 ms
            // at 0.016 s per frame adds 0.032 each frame, which takes about 32 frames.
            currentVal += Time.deltaTime * 1000 / durationInMS;
            yield return null;
        }

        for(int i = 0; i < heroIds.Count; i++)
        {
            int heroId = heroIds[i];
            // The key is checked again because the dictionary may have changed during the frames
            // of the move.
            if (snake3DView.hero3DView.ContainsKey(heroId))
            {
                Hero3DView removeHeroView = snake3DView.hero3DView[heroId];
                heroViewRepository.RemoveHeroView(removeHeroView, (GameObject)null);
                snake3DView.hero3DView.Remove(heroId);
            }
        }
    }
}
