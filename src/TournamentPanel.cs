/*
 * A dialog panel whose InitPanel override does no work.
 */
using snake.game.model;
using snake.gameconfig;
using UnityEngine;

internal class TournamentPanel : UIDialogCanvasPanel
{


    protected override void InitPanel()
    {

    }

  
}
