/*
 * Draws a bomb explosion as a plus-shaped pattern of effects centred on the bomb. Explode spawns
 * one effect at each 1200-unit step along the y axis, then again along the x axis. Every effect
 * uses the relation between the bomb owner and the spectated player. DoView then calls DoNext.
 */
using snake.gameconfig;
using UnityEngine;

public class BombermanBombItemExplosionEvent : ActionEvent
{
   private snake.gameconfig.LongPosition position;
   private int explosionLength;
   private int explosionWidth;
   private string prefabName;
   private int durationMs;
   private int ownerMappedPlayerId;

   public BombermanBombItemExplosionEvent(int ownerMappedPlayerId, LongPosition position, int explosionLength, int explosionWidth, string prefabName, int durationMs)
   {
      this.ownerMappedPlayerId = ownerMappedPlayerId;
      this.position = position;
      this.explosionLength = explosionLength;
      this.explosionWidth = explosionWidth;
      this.prefabName = prefabName;
      this.durationMs = durationMs;
   }

   public override void DoView()
   {
      Explode();
      DoNext();
   }

   private void Explode()
   {
      var vfxService = actionEventServiceRepository.vfxService;
      var viewPlayerRelation = actionEventServiceRepository.viewCreatingService.GetViewPlayerRelation(battleModel.battle.progress.teams, ownerMappedPlayerId,
         battleView.spectatingMappedPlayerId);
      var currentPosition = position.Clone();
      // Integer division gives the number of steps on each side of the centre. A length of 6000
      // gives 6000 / 1200 = 5, then 5 / 2 = 2, so 5 cells per axis. Any length below 2400 gives 0,
      // which leaves only the centre cell.
      var mapHalfLength = explosionLength / 1200 / 2;
      for (int i = -mapHalfLength; i <= mapHalfLength; i++)
      {
         currentPosition.y = position.y + 1200 * i;
         vfxService.SpawnExplosionEffect(prefabName, currentPosition.GetVector(), battleView, 1, viewPlayerRelation);
      }

      // Resetting y puts the horizontal pass on the bomb's row, because the vertical loop left y
      // at its last offset.
      currentPosition.y = position.y;
      for (int i = -mapHalfLength; i <= mapHalfLength; i++)
      {
         // The vertical pass already spawned the centre cell, so skipping i = 0 avoids a second
         // effect there. A length of 6000 yields 5 + 4 = 9 effects.
         if (i == 0) continue;

         currentPosition.x = position.x + 1200 * i;
         vfxService.SpawnExplosionEffect(prefabName, currentPosition.GetVector(), battleView, 1, viewPlayerRelation);
      }
   }
}
