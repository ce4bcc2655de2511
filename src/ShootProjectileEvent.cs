/// <summary>
/// A projectile was added to the progress and flies from now on.
/// </summary>
public class ShootProjectileEvent : ActionEvent
{
    private readonly int projectileId;
    private readonly bool hasBoom;

    public ShootProjectileEvent(int projectileId, bool hasBoom)
    {
        this.projectileId = projectileId;
        this.hasBoom = hasBoom;
    }

    public override void DoView()
    {
        // The projectile is found by id in the current progress; if none matches, neither a view
        // nor a sound is made.
        var projectile = battleModel.battle.progress.projectiles.Find(p => p.projectileId == projectileId);
        if (projectile == null) return;
        var viewService = actionEventServiceRepository.battleViewService;
        // hasBoom reaches only the view creation; the sound call gets the battle model and the
        // projectile instead.
        viewService.CreateProjectileView(battleView, projectile, hasBoom);
        viewService.PlayProjectileSound(battleView, battleModel, projectile);
    }
}
