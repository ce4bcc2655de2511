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
        // The view part is a later issue.
    }
}
