/// <summary>
/// A hero's view changes to another prefab (for example while rolling), with the next event to run after the given time.
/// </summary>
public class SwapHeroViewPrefabEvent : ActionEvent
{
    private readonly int heroId;
    private readonly string prefabPath;
    private readonly string heroTemplateId;
    private readonly float scaleFactor;
    private readonly int mappedPlayerId;
    private readonly int delayMs;
    private readonly ActionEvent nextEvent;
    private readonly int durationMs;

    public SwapHeroViewPrefabEvent(int heroId, string prefabPath, string heroTemplateId, float scaleFactor, int mappedPlayerId, int delayMs, ActionEvent nextEvent, int durationMs)
    {
        this.heroId = heroId;
        this.prefabPath = prefabPath;
        this.heroTemplateId = heroTemplateId;
        this.scaleFactor = scaleFactor;
        this.mappedPlayerId = mappedPlayerId;
        this.delayMs = delayMs;
        this.nextEvent = nextEvent;
        this.durationMs = durationMs;
    }

    public override void DoView()
    {
        actionEventServiceRepository.coroutineRepository.StartCoroutine(SwapHeroModel());
    }

    /// <summary>
    /// After delayMs the hero wears the other prefab; durationMs later the next event runs (e.g.
    /// the swap back).
    /// </summary>
    private System.Collections.IEnumerator SwapHeroModel()
    {
        yield return new UnityEngine.WaitForSeconds(delayMs / 1000f);
        Hero3DView heroView = actionEventServiceRepository.battleViewService.GetHero3DViewById(battleView, heroId);
        if (heroView == null)
        {
            yield break;
        }
        var viewCreatingService = actionEventServiceRepository.viewCreatingService;
        var heroModel = viewCreatingService.CreateHero3DGameObject(prefabPath, scaleFactor);
        viewCreatingService.AddHero3DObjectToHero3DView(battleModel.battle.progress.teams, battleView, heroView, heroModel, mappedPlayerId, heroTemplateId);
        if (nextEvent != null)
        {
            yield return new UnityEngine.WaitForSeconds(durationMs / 1000f);
            next = nextEvent;
            DoNext();
        }
    }
}
