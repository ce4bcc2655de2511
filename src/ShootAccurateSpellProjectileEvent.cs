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
        // The view part is a later issue.
    }
}
