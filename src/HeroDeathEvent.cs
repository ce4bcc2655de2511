/*
 * Removes a dead hero's view and, in one case, refreshes the local player's spell buttons.
 */
using UnityEngine;

public class HeroDeathEvent : ActionEvent
{
    private int heroId;
    private string heroTemplateId;
    private int fromSnakeId;
    private int mappedPlayerId;
    private int lastAttackedFromMappedPlayerId;
    private bool shouldShowDeathInfo;

    public HeroDeathEvent(int heroId, string heroTemplateId, int fromSnakeId, int mappedPlayerId, int lastAttackedFromMappedPlayerId, bool shouldShowDeathInfo)
    {
        this.heroId = heroId;
        this.heroTemplateId = heroTemplateId;
        this.fromSnakeId = fromSnakeId;
        this.mappedPlayerId = mappedPlayerId;
        this.lastAttackedFromMappedPlayerId = lastAttackedFromMappedPlayerId;
        this.shouldShowDeathInfo = shouldShowDeathInfo;
    }
    
    public override void DoView()
    {
        // The view is removed for every death, before any HUD check.
        actionEventServiceRepository.battleViewService.KillHero(battleModel, battleView, heroId, fromSnakeId);

        // The buttons are refreshed only when death info is not shown, the dead hero's owner or
        // its last attacker is the spectated player, and the owner is the local player.
        if (!shouldShowDeathInfo && 
            ((this.mappedPlayerId == battleView.spectatingMappedPlayerId) ||
             (this.lastAttackedFromMappedPlayerId == battleView.spectatingMappedPlayerId)))
        {
            BattleHud battleHud = battleSession.GetBattleHud();
            if (mappedPlayerId == battleModel.localMappedPlayerId)
            {
                battleHud.GetSpellsInventory().RefreshButtons();
            }
        }
    }
}
