/// <summary>
/// Shows a heal on a target hero. Nothing is drawn when the model has no hero with the target id,
/// though DoNext still runs. A healerId of 0 or more plays the healer's attack animation, and a
/// negative id skips it. The target view then takes hp and max health from the model and shows the
/// healed amount. The heal effect spawns only when healthPoints is positive.
/// </summary>
public class HeroHealEvent : ActionEvent
{
    private int healerId;
    private int targetHeroId;
    private int healthPoints;
    
    public HeroHealEvent(int healerId, int targetHeroId, int healthPoints)
    {
        this.healerId = healerId;
        this.targetHeroId = targetHeroId;
        this.healthPoints = healthPoints;
    }
    
    public override void DoView()
    {
        var viewService = this.actionEventServiceRepository.battleViewService;
        var healedHero = this.battleModel.LookupHeroForViewById(this.targetHeroId);
        if (healedHero != null)
        {
            if (healerId >= 0)
            {
                //healer
                var hero3DView = viewService.GetHero3DViewById(battleView, healerId);
                if (hero3DView != null)
                {
                    hero3DView.Attack();
                }    
            }
            
            var healedHero3DView = viewService.GetHero3DViewById(battleView, this.targetHeroId);
            if (healedHero3DView != null)
            {
                healedHero3DView.UpdateHealth(healedHero.hp, this.battleRepositoryFactory.heroService.GetHeroMaxHealth(healedHero));
                healedHero3DView.ApplyHealing(healthPoints);
                if (healthPoints > 0)
                {
                    this.actionEventServiceRepository.vfxService.SpawnHeroHealEffect(healedHero3DView.gameObject.transform, battleView);
                }
                
            }
        }

        this.DoNext();
    }
}
