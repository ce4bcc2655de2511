/*
 * Draws a timed line effect from one hero to another hero or to a tower. DoView resolves both ends
 * and stores them in fields. It then spawns the named effect, and the spawned object is passed to
 * CreateLightningEffect, which binds the two ends.
 */
using common;
using snake.gameconfig;
using snake.model;
using UnityEngine;

public class PlayLightningEvent : ActionEvent
{
    private string vfxName;
    private int fromHeroId;
    private int toHeroId;
    private int durationMS;

    /// <summary>
    /// These fields are filled in DoView and read later in the spawn callback, so they must be set
    /// before the effect is spawned.
    /// </summary>
    private Hero3DView fromHero;
    private Transform toHero;
    

    public PlayLightningEvent(string vfxName, int fromHeroId, int toHeroId, int durationMS)
    {
        this.vfxName = vfxName;
        this.fromHeroId = fromHeroId;
        this.toHeroId = toHeroId;
        this.durationMS = durationMS;
    }

    public override void DoView()
    {
        fromHero = actionEventServiceRepository.battleViewService.GetHero3DViewById(battleView, fromHeroId);
        if (fromHero == null)
        {
            return;
        }

        Hero3DView heroTo = actionEventServiceRepository.battleViewService.GetHero3DViewById(battleView, toHeroId);
        if (heroTo != null)
            toHero = heroTo.transform;
        else //If not a hero, then it's a tower
        {
            TowerView towerView =
                actionEventServiceRepository.battleViewService.GetTowerViewById(battleView, toHeroId);
            if (towerView == null)
                return;

            toHero = towerView.transform;
        }

        // The effect is spawned at the origin because its LineFromToEffect places the line between
        // the two transforms.
        actionEventServiceRepository.vfxService.SpawnBattleParticleEffect(vfxName, Vector2.zero, battleView,
            CreateLightningEffect, durationMS);
    }

    private void CreateLightningEffect(GameObject go)
    {
        LineFromToEffect lfte = go.GetComponent<LineFromToEffect>();
        // A prefab without a LineFromToEffect only logs a warning and stays unbound.
        if (lfte == null)
        {
            FPLogger.Warn("missing LightningFromToEffect from " + vfxName + " prefab");
            return;
        }

        lfte.Init(fromHero.transform, toHero.transform);
    }
}
