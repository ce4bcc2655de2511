/*
 * Draws a timed line effect from a hero to another object. When isHero is set, the target is
 * looked up as a hero and then as a tower; otherwise it is looked up as an item. The resolved ends
 * are kept in fields for CreateLineEffect, the callback that binds them on the spawned object.
 */
using common;
using snake.model;
using UnityEngine;

public class PlayLineConnectEffectEvent : ActionEvent
{
    private string vfxName;
    private int fromHeroId;
    private int toViewId;
    private int durationMS;
    /// <summary>
    /// This flag selects the lookup for toViewId: hero or tower when true, item when false.
    /// </summary>
    private bool isHero;

    /// <summary>
    /// These fields are set in DoView before the spawn and are read by the callback.
    /// </summary>
    private Hero3DView fromHero;
    private Transform toObject;
    
    public PlayLineConnectEffectEvent(string vfxName, int fromHeroId, int toViewId, int durationMS, bool isHero)
    {
        this.vfxName = vfxName;
        this.fromHeroId = fromHeroId;
        this.toViewId = toViewId;
        this.durationMS = durationMS;
        this.isHero = isHero;
    }

    public override void DoView()
    {
        fromHero = actionEventServiceRepository.battleViewService.GetHero3DViewById(battleView, fromHeroId);
        if (this.fromHero == null)
            return;

        // If no target view is found on the chosen path, the event ends without spawning anything.
        if (isHero)
        {
            Hero3DView heroTo = actionEventServiceRepository.battleViewService.GetHero3DViewById(battleView, toViewId);
            if (heroTo != null)
                toObject = heroTo.transform;
            else //If not a hero, then it's a tower
            {
                TowerView towerView =
                    actionEventServiceRepository.battleViewService.GetTowerViewById(battleView, toViewId);
                if (towerView == null)
                    return;

                toObject = towerView.transform;
            }
        }
        else
        {
            ItemView itemView = actionEventServiceRepository.battleViewService.GetItemView(toViewId, battleView);
            if (itemView == null)
                return;

            toObject = itemView.transform;
        }

        // The spawn position is the origin, and the LineFromToEffect positions the line between
        // its two transforms.
        actionEventServiceRepository.vfxService.SpawnBattleParticleEffect(vfxName, Vector2.zero, battleView,
            CreateLineEffect, durationMS);
    }

    private void CreateLineEffect(GameObject go)
    {
        LineFromToEffect lfte = go.GetComponent<LineFromToEffect>();
        // If the prefab has no LineFromToEffect, a warning is logged and the line is left unbound.
        if (lfte == null)
        {
            FPLogger.Warn("missing LightningFromToEffect from " + vfxName + " prefab");
            return;
        }

        lfte.Init(fromHero.transform, toObject);
    }
}
