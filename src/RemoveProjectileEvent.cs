/// <summary>
/// A projectile left the battle; a projectile with an explosion prefab blasts over its damage radius.
/// </summary>
public class RemoveProjectileEvent : ActionEvent
{
    private readonly int mappedPlayerId;
    private readonly int projectileId;
    private readonly string explosionPrefab;
    private readonly int damageRadius;

    public RemoveProjectileEvent(int mappedPlayerId, int projectileId, string explosionPrefab, int damageRadius)
    {
        this.mappedPlayerId = mappedPlayerId;
        this.projectileId = projectileId;
        this.explosionPrefab = explosionPrefab;
        this.damageRadius = damageRadius;
    }

    public override void DoView()
    {
        // The view part is a later issue.
    }
}
