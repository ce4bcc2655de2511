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
        ProjectileView projectileView;
        if (!battleView.projectileViews.TryGetValue(projectileId, out projectileView)) return;
        battleView.projectileViews.Remove(projectileId);
        if (projectileView == null || projectileView.Equals(null)) return;
        // Damage radius is in thousandths of a world unit.
        var relation = actionEventServiceRepository.viewCreatingService.GetViewPlayerRelation(battleModel.battle.progress.teams, mappedPlayerId, GetSpectatingMappedPlayerId());
        actionEventServiceRepository.vfxService.SpawnExplosionEffect(explosionPrefab, projectileView.transform.position, battleView, damageRadius / 1000f, relation);
        projectileView.gameObject.SetActive(false);
    }
}
