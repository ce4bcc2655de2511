/*
 * Represents a PvE world map node in a scroll list. On Init it collects the map levels from the
 * node's easy, hard and hell tiers. It skips the tutorial level once the tutorial has ended, and
 * records the highest tier whose levels are all completed. Completion stars are set from that
 * tier. The item counts as unlocked if any collected level is unlocked. ContainsMapLevel searches
 * the same collected list, so it depends on StoreMapLevels having run.
 */
using snake.gameconfig;
using UnityEngine.UI;
using UnityEngine;
using System;
using TMPro;
using System.Collections.Generic;
using snake.game.model;

public class PVEMapNodeScrollItem : WorldMapNodeScrollItem {

    /// <summary>
    /// Holds the levels of all three tiers in easy, hard, hell order. Null until StoreMapLevels
    /// runs.
    /// </summary>
    List<MapLevelTemplate> vsEnvironmentMapLevelTemplates;
    /// <summary>
    /// Ranges from 0 to 3 and is the highest tier index with every level completed, not a count of
    /// tiers. For example, if easy is incomplete but hard is all done, the value is 2.
    /// </summary>
    int highestCompletedStage;

    [SerializeField]
    Toggle[] completionStars;
    
    public override void Init(string worldMapNodeId, Action<string> onMapClicked) {
        base.Init(worldMapNodeId, onMapClicked);
        
        mapNameText.text = localisationRepository.GetWorldMapNodeName(worldMapNodeId);
        mapInfoText.text = string.Empty;
        // StoreMapLevels must come before SetLocked, because IsUnlocked reads the list it fills.
        StoreMapLevels();
        SetLocked(!IsUnlocked());
    }

    /// <summary>
    /// One unlocked level in any tier unlocks the whole node. A node with no collected levels stays
    /// locked.
    /// </summary>
    protected override bool IsUnlocked() {
        if(vsEnvironmentMapLevelTemplates == null) {
            return false;
        }

        for(int i = 0; i < vsEnvironmentMapLevelTemplates.Count; ++i) {
            if(globalContext.playerBattleProgressService.IsMapLevelUnlocked(localPlayer.player.battleProgress, vsEnvironmentMapLevelTemplates[i])) {
                return true;
            }
        }

        return false;
    }

    protected void StoreMapLevels() {
        int mapLevelsCount = worldMapNode.easyMapLevels.Count + worldMapNode.hardMapLevels.Count + worldMapNode.hellMapLevels.Count;
        if(mapLevelsCount > 0) {
            highestCompletedStage = 0;
            string tutorialMapLevelId = this.gameConfigHandler.config.root.tutorialConfig.tutorialMapLevelId;
            vsEnvironmentMapLevelTemplates = new List<MapLevelTemplate>(mapLevelsCount);
            // The flag starts true only for a non-empty tier, so an empty tier never counts as
            // completed.
            bool isCompletedSummary = worldMapNode.easyMapLevels.Count > 0;
            MapLevelTemplate mapLevelTemplate;
            for (int i = 0; i < worldMapNode.easyMapLevels.Count; ++i) {
                // After the tutorial ends, the tutorial level is neither listed nor able to block
                // the easy tier from counting as complete.
                if (tutorialMapLevelId == worldMapNode.easyMapLevels[i] &&
                    localPlayer.player.battleProgress.lastCompletedTutorialStage == snake.model.tutorial.TutorialStage.End) {
                    continue;
                }
                
                mapLevelTemplate = this.gameConfigHandler.config.GetMapLevelById(worldMapNode.easyMapLevels[i]);
                if(isCompletedSummary && !globalContext.playerBattleProgressService.IsMapLevelCompleted(localPlayer.player.battleProgress, mapLevelTemplate)) {
                    isCompletedSummary = false;
                }
                vsEnvironmentMapLevelTemplates.Add(mapLevelTemplate);
            }
            if(isCompletedSummary) {
                highestCompletedStage = Mathf.Max(highestCompletedStage, 1);
            }

            isCompletedSummary = worldMapNode.hardMapLevels.Count > 0;
            for (int i = 0; i < worldMapNode.hardMapLevels.Count; ++i) {
                mapLevelTemplate = this.gameConfigHandler.config.GetMapLevelById(worldMapNode.hardMapLevels[i]);
                if(isCompletedSummary && !globalContext.playerBattleProgressService.IsMapLevelCompleted(localPlayer.player.battleProgress, mapLevelTemplate)) {
                    isCompletedSummary = false;
                }
                vsEnvironmentMapLevelTemplates.Add(mapLevelTemplate);
            }
            if(isCompletedSummary) {
                highestCompletedStage = Mathf.Max(highestCompletedStage, 2);
            }

            isCompletedSummary = worldMapNode.hellMapLevels.Count > 0;
            for (int i = 0; i < worldMapNode.hellMapLevels.Count; ++i) {
                mapLevelTemplate = this.gameConfigHandler.config.GetMapLevelById(worldMapNode.hellMapLevels[i]);
                if(isCompletedSummary && !globalContext.playerBattleProgressService.IsMapLevelCompleted(localPlayer.player.battleProgress, mapLevelTemplate)) {
                    isCompletedSummary = false;
                }
                vsEnvironmentMapLevelTemplates.Add(mapLevelTemplate);
            }
            if(isCompletedSummary) {
                highestCompletedStage = Mathf.Max(highestCompletedStage, 3);
            }

            // The first highestCompletedStage stars are switched on, and their target graphic is
            // hidden. For example, a value of 2 with three stars gives on, on, off.
            for(int i = 0; i < completionStars.Length; ++i) {
                completionStars[i].isOn = i < highestCompletedStage;
                completionStars[i].targetGraphic.enabled = !completionStars[i].isOn;
            }
        }
        else {
            // With no levels, the list is empty and the stars and highestCompletedStage keep their
            // earlier values.
            vsEnvironmentMapLevelTemplates = new List<MapLevelTemplate>();
        }
    }

    /// <summary>
    /// Maps the tier value to a zero-based difficulty. 0 gives -1 for none, 1 gives 0 for easy, 2
    /// gives 1 for hard and 3 gives 2 for hell.
    /// </summary>
    public int GetHighestCompletedDifficulty() {
        return highestCompletedStage - 1;
    }

    /// <summary>
    /// A linear search by levelId over the collected list, so a skipped tutorial level is reported
    /// as absent.
    /// </summary>
    public override bool ContainsMapLevel(string mapLevelTemplateId) {
        for(int i = 0; i < vsEnvironmentMapLevelTemplates.Count; ++i) {
            if(vsEnvironmentMapLevelTemplates[i].levelId == mapLevelTemplateId) {
                return true;
            }
        }
        return false;
    }
}
