/*
 * Hides or shows a hero's view for invisibility. A missing model hero or view skips the change,
 * and DoNext always runs.
 */
using UnityEngine;

public class HeroInvisibilityEvent : ActionEvent
{
    private int heroId;
    private bool isInvisible;

    public HeroInvisibilityEvent(int heroId, bool isInvisible)
    {
        this.heroId = heroId;
        this.isInvisible = isInvisible;
    }
    
    public override void DoView()
    {
        var viewService = this.actionEventServiceRepository.battleViewService;
        var hero = this.battleModel.LookupHeroForViewById(this.heroId);
        if (hero != null)
        {
            var hero3DView = viewService.GetHero3DViewById(battleView, heroId);
            if (hero3DView != null)
            {
                // Both Hide and Show receive whether the hero's owner shares a team with the
                // spectated player, as reported by IsSameTeamWithSpectatingMappedPlayer.
                bool isSameTeam = this.IsSameTeamWithSpectatingMappedPlayer(hero.mappedPlayerId);
                if (this.isInvisible)
                {
                    hero3DView.Hide(isSameTeam);
                }
                else
                {
                    // Reappearing passes the shield state at the current tick and the snake's
                    // dizzy state, so effects that were active while hidden show again.
                    var snakeTO = this.battleModel.LookupSnakeForViewById(hero.belongsTOSnakeId);
                    hero3DView.Show(isSameTeam, hero.HasShield(this.battleModel.battle.progress.tickNum), snakeTO.isDizzy);                    
                }
            }
        }
        this.DoNext();
    }
}
