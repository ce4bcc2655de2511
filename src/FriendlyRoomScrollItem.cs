/*
 * Binds a friendly room list entry to a world map node. The entry resolves the node's map level,
 * forwards both IDs to a click callback and hands the node and level to the embedded
 * BattleModeInfo for display. InitDependencies must run before Init, because Init reads the cached
 * game config.
 */
using UnityEngine.UI;
using UnityEngine;
using System;
using TMPro;
using snake.gameconfig;
using snake.game.model;

public class FriendlyRoomScrollItem : MonoBehaviour {

    private GameConfigHandler gameConfigHandler;
    private string worldMapNodeId;
    private string mapLevelId;

    [SerializeField]
    private BattleModeInfo battleModeInfo;

    public SpriteOverrider spriteOverrider;

    [SerializeField]
    private Button m_Button;
    public Button button
    {
        get
        {
            return m_Button;
        }
    }

    /// <summary>
    /// The nested BattleModeInfo gets the same context here, so it is ready before Init passes it
    /// data.
    /// </summary>
    public void InitDependencies(GlobalContext globalContext)
    {
        gameConfigHandler = globalContext.gameConfigHandler;
        battleModeInfo.InitDependencies(globalContext);
    }

    public void Init(string worldMapNodeId, Action<string,string> onMapClicked)
    {
        this.worldMapNodeId = worldMapNodeId;
        WorldMapNode worldMapNode = gameConfigHandler.config.GetWorldMapNodeById(worldMapNodeId);
        // For an unknown node ID, the method returns before any listener is added or
        // BattleModeInfo is filled, so the item stays inert.
        if(worldMapNode == null)
        {
            return;
        }

        mapLevelId = worldMapNode.mapLevelTemplateId;

        MapLevelTemplate mapLevelTemplate = gameConfigHandler.config.GetMapLevelById(mapLevelId);
        
        // The lambda reads the mapLevelId field when clicked, not when it was created. It also
        // adds to any listeners already on the button.
        button.onClick.AddListener(() => {
            onMapClicked(worldMapNodeId, mapLevelId);
        });

        battleModeInfo.Init(worldMapNode, mapLevelTemplate);
    }
}
