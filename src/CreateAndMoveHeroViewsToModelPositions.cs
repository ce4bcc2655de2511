/*
 * Creates any missing hero views for a snake at the position of one anchor hero, glides them each
 * frame toward their model positions, then hands them back to model-driven movement. Only one
 * glide runs per snake. battleView.snakeViewCoroutines holds its coroutine and the static
 * runningGlideHeroIds holds the hero ids it moves, both keyed by snake id. A new event for the
 * same snake stops the old glide and releases the old glide's heroes that the new one does not
 * take over.
 */
using System.Collections;
using System.Collections.Generic;
using snake.model;
using UnityEngine;

public class CreateAndMoveHeroViewsToModelPositions : ActionEvent
{
    private List<HeroTO> heroesToMove;
    private int fromHeroId;
    private int snakeId;
    private int durationMS;
    private int noCollisionDurationMS;

    // Hero ids of the glide currently running for each snake.
    private static readonly Dictionary<int, List<int>> runningGlideHeroIds = new Dictionary<int, List<int>>();

    public CreateAndMoveHeroViewsToModelPositions(List<HeroTO> heroesToMove, int snakeId, int fromHeroId, int durationMS, int noCollisionDurationMS)
    {
        this.heroesToMove = heroesToMove;
        this.fromHeroId = fromHeroId;
        this.snakeId = snakeId;
        this.durationMS = durationMS;
        this.noCollisionDurationMS = noCollisionDurationMS;
    }
    
    public override void DoView()
    {
        // A glide already running for this snake is stopped before a new one starts, so two
        // coroutines never write the same transforms.
        if (battleView.snakeViewCoroutines.ContainsKey(this.snakeId))
        {
            var coroutine = battleView.snakeViewCoroutines[this.snakeId];
            if (coroutine != null)
                actionEventServiceRepository.coroutineRepository.StopCoroutine(coroutine);
            battleView.snakeViewCoroutines.Remove(this.snakeId);

            List<int> earlierHeroIds;
            if (runningGlideHeroIds.TryGetValue(this.snakeId, out earlierHeroIds))
            {
                runningGlideHeroIds.Remove(this.snakeId);
                // Heroes that the new glide also moves stay under its control. Only the rest are
                // handed back now, because the stopped coroutine never reaches its own release
                // step.
                earlierHeroIds.RemoveAll(id => this.heroesToMove.Exists(h => h.heroId == id));
                this.ReturnViewControlByModel(this.snakeId, earlierHeroIds);
            }
        }

        // Without a snake view there is nothing to glide; heroes of the earlier glide were already
        // released above.
        if (!battleView.snake3DViews.ContainsKey(this.snakeId)) return;

        var snake3DView = battleView.snake3DViews[this.snakeId];
        // New views appear at the anchor hero's current view position, or at the origin when that
        // hero has no view.
        var startPosition = GetStartingPostion(snake3DView, this.fromHeroId);

        var heroesToRelease = new List<int>(this.heroesToMove.Count);

        for (int i = 0; i < this.heroesToMove.Count; i++)
        {
            var heroToMove = this.heroesToMove[i];
            
            // The anchor hero is created if needed but is not added to the glide, so this event
            // never moves or releases it.
            if (heroToMove.heroId != this.fromHeroId) heroesToRelease.Add(heroToMove.heroId);

            if (!snake3DView.hero3DView.ContainsKey(heroToMove.heroId))
                actionEventServiceRepository.heroViewService.CreateAndAddHero3DView(battleModel, snake3DView, heroToMove, new snake.gameconfig.LongPosition(startPosition), battleView);
            
            var hero3DView = actionEventServiceRepository.battleViewService.GetHero3DViewById(battleView, heroToMove.heroId);
            // The fade-in plays only for timed glides, and it lasts noCollisionDurationMS rather
            // than the glide duration.
            if (hero3DView != null && durationMS > 0)
                hero3DView.PlayFadeInAnimation(this.noCollisionDurationMS);
        }

        // The list is stored before the coroutine starts, so a later event or ForgetGlide can find
        // it by snake id.
        runningGlideHeroIds[this.snakeId] = heroesToRelease;
        var coroutineToReturnControl = actionEventServiceRepository.coroutineRepository.StartCoroutine(this.MoveTowardsModel(this.snakeId, heroesToRelease, this.durationMS));
        battleView.snakeViewCoroutines[this.snakeId] = coroutineToReturnControl;
    }

    private Vector2 GetStartingPostion(Snake3DView snake3DView, int fromHero)
    {
        if (snake3DView.hero3DView.ContainsKey(fromHero))
        {
            var hero3D = snake3DView.hero3DView[fromHero];
            return hero3D.transform.position;
        }

        return Vector2.zero;
    }
    
    /// <summary>
    /// Each frame, every hero still present in both the model and the view moves a fraction t of
    /// the remaining way to its model position, and t grows by the frame time over the duration.
    /// With 500 ms and a 16 ms frame, t rises by 0.032 per frame, so the loop ends after about 32
    /// frames. A duration of 0 makes the step infinite, so the loop ends after one pass at t = 0.
    /// </summary>
    private IEnumerator MoveTowardsModel(int snakeId, List<int> heroIds, int durationInMS)
    {
        float t = 0;
        while (t <= 1)
        {
            // ReturnViewControlByModel would find no snake view here, so only the glide's record
            // is dropped.
            if (!battleView.snake3DViews.ContainsKey(snakeId))
            {
                ForgetGlide(snakeId, heroIds);
                yield break;
            }

            var snake3DView = battleView.snake3DViews[snakeId];
            for (int i = 0; i < heroIds.Count; i++)
            {
                var heroId = heroIds[i];
                if (battleModel.heroLookup.ContainsKey(heroId) && snake3DView.hero3DView.ContainsKey(heroId))
                {
                    var hero = snake3DView.hero3DView[heroId];
                    var nextHeroPosition = battleModel.heroLookup[heroId];
                    // Lerping from the hero's current position rather than a fixed start compounds
                    // frame by frame, so the motion slows as a hero nears its target and still
                    // follows a model position that keeps moving.
                    var targetPosition = Vector2.Lerp(hero.transform.position, nextHeroPosition.position.GetVector(), t);
                    hero.transform.position = targetPosition;
                }
            }

            t += Time.deltaTime * 1000 / durationInMS;

            yield return null;
        }

        ForgetGlide(snakeId, heroIds);
        this.ReturnViewControlByModel(snakeId, heroIds);
    }

    /// <summary>
    /// Removes the record only when it is still this glide's list, compared by reference, so a
    /// finishing glide never erases the record of a newer glide for the same snake.
    /// </summary>
    private static void ForgetGlide(int snakeId, List<int> heroIds)
    {
        List<int> current;
        if (runningGlideHeroIds.TryGetValue(snakeId, out current) && current == heroIds)
            runningGlideHeroIds.Remove(snakeId);
    }

    /// <summary>
    /// Setting IsControlledByModel hands each listed hero back to model-driven movement; ids with
    /// no view are skipped.
    /// </summary>
    private void ReturnViewControlByModel(int snakeId, List<int> heroIds)
    {
        if (battleView.snake3DViews.ContainsKey(snakeId))
        {
            var snake3DView = battleView.snake3DViews[snakeId];
            for (int i = 0; i < heroIds.Count; i++)
            {
                var heroId = heroIds[i];
                if (snake3DView.hero3DView.ContainsKey(heroId))
                {
                    var hero3D = snake3DView.hero3DView[heroId];
                    hero3D.IsControlledByModel = true;
                }
            }
        }
    }
}
