/// <summary>
/// Plays a particle effect at a position for the given time, on a hero or on its own.
/// </summary>
public class VFXPlayEvent : ActionEvent
{
    private readonly string prefabName;
    private readonly snake.gameconfig.LongPosition position;
    private readonly System.Action<UnityEngine.GameObject> onCreated;
    private readonly int durationMs;
    private readonly int heroId;
    private readonly bool followHero;

    public VFXPlayEvent(string prefabName, snake.gameconfig.LongPosition position, System.Action<UnityEngine.GameObject> onCreated, int durationMs, int heroId, bool followHero)
    {
        this.prefabName = prefabName;
        this.position = position;
        this.onCreated = onCreated;
        this.durationMs = durationMs;
        this.heroId = heroId;
        this.followHero = followHero;
    }

    public override void DoView()
    {
        actionEventServiceRepository.vfxService.SpawnBattleParticleEffect(prefabName, position.GetVector(), battleView, onCreated, durationMs);
    }
}
