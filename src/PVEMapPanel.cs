/*
 * Single-player version of the map panel: it shows only nodes without a mapLevelTemplateId, builds
 * items from the prefab as PVEMapNodeScrollItem, and opens a SinglePlayerMapMenu whose choice goes
 * straight to OnMapSelected.
 */
using UnityEngine;

public class PVEMapPanel : MapPanel
{ 
    protected override WorldMapNodeScrollItem CreateWorldMapNodeScrollItem()
    {
        var worldMapNodeItemPvE = worldMapNodeItemPrefab as PVEMapNodeScrollItem;
        var scrollItem = Instantiate(worldMapNodeItemPvE);
        // Passing false keeps the prefab's local layout under the parent instead of preserving its
        // world position.
        scrollItem.transform.SetParent(worldMapNodeItemParent, false);
        scrollItem.InitDependencies(globalContext);
        return scrollItem;
    }

    protected override void InitWorldMapNodeScrollItem(WorldMapNodeScrollItem scrollItem, string battleSlotId, string worldMapNodeId)
    {
        var pveMapScrollItem = scrollItem as PVEMapNodeScrollItem;
        if (pveMapScrollItem == null) return;
        pveMapScrollItem.Init(worldMapNodeId, OnMapItemClicked);
    }

    protected override void OpenMenu(WorldMapNodeScrollItem node)
    {
        var selectedNode = node as PVEMapNodeScrollItem;
        if (ShouldBlockOpenMenu(selectedNode))
        {
            return;
        }
        
        SinglePlayerMapMenu popup;
        // Players still in the tutorial get the tutorial variant of the same popup prefab.
        if (!localPlayer.HasFinishedTutorial())
        {
            popup = rootUI
                .ShowTutorialPopupImmediate<SinglePlayerMapMenu>("UI/MapPanel/PVEBattlePopup");
        }
        else
        {
            popup = rootUI
                .ShowPopupImmediate<SinglePlayerMapMenu>("UI/MapPanel/PVEBattlePopup");
           
        }
        
        // The menu is given the node's highest completed difficulty.
        popup.Init(selectedNode.worldMapNodeId, OnMapSelected, selectedNode.GetHighestCompletedDifficulty()
           );

        // Kept so OnMapSelected can close this popup once a level is chosen.
        selectedNodeMenu = popup;
    }

    protected override bool IsNodeInRightMode(snake.gameconfig.WorldMapNode node)
    {
        return string.IsNullOrEmpty(node.mapLevelTemplateId);
    }
}
