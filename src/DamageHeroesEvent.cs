/*
 * Shows damage on heroes or towers listed by id, with the damages given in a parallel array. For
 * each entry it looks up the model hero and skips missing or shielded ones. It then refreshes
 * health from the model and plays damage feedback on the hero view, or on a tower view with the
 * same id when no hero view exists. DoNext runs once, after the whole list.
 */
using UnityEngine;

public class DamageHeroesEvent : ActionEvent
{
    private int[] heroIds;
    private int[] damages;

    /// <summary>
    /// damages[i] belongs to heroIds[i], so damages needs at least as many entries as heroIds.
    /// </summary>
    public DamageHeroesEvent(int[] heroIds, int[] damages)
    {
        this.heroIds = heroIds;
        this.damages = damages;
    }
    
    /// <summary>
    /// Wraps a single hit in one-element arrays so the same loop handles it.
    /// </summary>
    public DamageHeroesEvent(int heroId, int damage)
    {
        this.heroIds = new []{heroId};
        this.damages = new []{damage};
    }
    
    public override void DoView()
    {
        DealDamage();
    }

    private void DealDamage()
    {
        var viewService = actionEventServiceRepository.battleViewService;
        for (int i = 0; i < this.heroIds.Length; i++)
        {
            var heroId = this.heroIds[i];
            var damage = this.damages[i];
            
            var hero = this.battleModel.LookupHeroForViewById(heroId);
            // Heroes do not get damage when they are shielded
            if (hero == null || this.battleRepositoryFactory.heroService.IsHeroShielded(hero)) continue;

            var hero3DView = viewService.GetHero3DViewById(battleView, heroId);
            if (hero3DView != null)
            {
                // The health bar takes the model's current hp; the damage value only drives the
                // hit display.
                hero3DView.UpdateHealth(hero.hp, this.battleRepositoryFactory.heroService.GetHeroMaxHealth(hero));
                hero3DView.ApplyDamage(damage);
                hero3DView.ShowDamageBlinking();
            }
            else
            {
                var towerView = viewService.GetTowerViewById(battleView, heroId);
                if (towerView != null)
                {
                    towerView.UpdateHealth(hero.hp, this.battleRepositoryFactory.heroService.GetHeroMaxHealth(hero));
                    viewService.vfxService.SpawnDamageNumber(towerView.transform, battleView, damage, null, null);
                    towerView.ShowDamaging(battleView);
                }
            }
        }

        this.DoNext();
    }
}
