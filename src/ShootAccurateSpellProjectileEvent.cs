/// <summary>
/// A spell projectile flies from a caster hero to its target hero over the given time.
/// </summary>
public class ShootAccurateSpellProjectileEvent : ActionEvent
{
    private readonly int casterHeroId;
    private readonly int targetHeroId;
    private readonly string projectileTemplateId;
    private readonly int damage;
    private readonly int durationMs;

    public ShootAccurateSpellProjectileEvent(int casterHeroId, int targetHeroId, string projectileTemplateId, int damage, int durationMs)
    {
        this.casterHeroId = casterHeroId;
        this.targetHeroId = targetHeroId;
        this.projectileTemplateId = projectileTemplateId;
        this.damage = damage;
        this.durationMs = durationMs;
    }

    public override void DoView()
    {
        var viewService = actionEventServiceRepository.battleViewService;
        Hero3DView casterView = viewService.GetHero3DViewById(battleView, casterHeroId);
        Hero3DView targetView = viewService.GetHero3DViewById(battleView, targetHeroId);
        // If either hero has no view, nothing is shown: no projectile and no damage number.
        if (casterView == null || targetView == null) return;

        var projectileTemplate = battleRepositoryFactory.battleConfigHandler.config.ProjectileById(projectileTemplateId);
        var caster = battleModel.LookupHeroForViewById(casterHeroId);
        // A caster no longer found in the model gets ViewPlayerRelation.None; otherwise the
        // relation comes from the teams, between the caster's mapped player and the spectated one.
        var relation = caster == null ? ViewPlayerRelation.None : actionEventServiceRepository.viewCreatingService.GetViewPlayerRelation(battleModel.battle.progress.teams, caster.mappedPlayerId, GetSpectatingMappedPlayerId());
        // The target's damage number shows when the projectile lands. Scale factor and radius are
        // in thousandths.
        var listener = new ProjectileShootListener(casterView.transform, targetView.transform, projectileTemplate.projectileScaleFactor / 1000f);
        // The listener carries both transforms into the weapon view service, and its isTravelling
        // flag is what the coroutine below polls.
        actionEventServiceRepository.weaponViewService.ShootAccurateProjectile(battleView, durationMs, projectileTemplate.prefabName, projectileTemplate.explosionPrefab,
            listener, relation, projectileTemplate.damageRadius / 1000f);
        // Runs on the coroutine repository, so the wait carries on after DoView has returned.
        actionEventServiceRepository.coroutineRepository.StartCoroutine(ShowDamageOnLanding(listener, targetView));
    }

    private System.Collections.IEnumerator ShowDamageOnLanding(ProjectileShootListener listener, Hero3DView targetView)
    {
        // Checked once a frame; the damage number waits until the listener stops reporting travel.
        while (listener.isTravelling)
        {
            yield return null;
        }
        // The target may be destroyed during the flight; Unity's null check then skips the damage
        // number.
        if (targetView != null)
        {
            actionEventServiceRepository.vfxService.SpawnDamageNumber(targetView.transform, battleView, damage, null, null);
        }
    }
}
