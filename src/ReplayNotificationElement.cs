/*
 * An alliance notification that embeds a replay item, picking the prefab by the map's maximum
 * players per team. The replay's map level is looked up in the game config, then its map. The item
 * is rebuilt only when the replay id changes. The new item's preferred sizes are copied to this
 * element's LayoutElement and the item's own LayoutElement is destroyed, so the notification takes
 * the item's size.
 */
using UnityEngine.UI;
using snake.game.model;
using UnityEngine;
using snake.gameconfig;

public class ReplayNotificationElement : AllianceNotificationElement {
    private GlobalContext globalContext;
    private GameRpcService gameRpcService;
    private AllianceReplayNotificationTO replayNote;

    [SerializeField]
    private ReplayScrollItem twoPlayerScrollItemPrefab;
    [SerializeField]
    private ReplayScrollItem fourPlayerScrollItemPrefab;
    [SerializeField]
    private ReplayScrollItem sixPlayerScrollItemPrefab;
    [SerializeField]
    private LayoutElement layoutElement;
    private string displayedReplayId;
    private ReplayScrollItem scrollItem;

    public override void InitDependencies (GlobalContext globalContext) {
        base.InitDependencies (globalContext);
        this.globalContext = globalContext;
        this.gameRpcService = globalContext.GetGameRpcService ();
    }

    public override void RefreshInfo (AllianceNotificationTO allianceNotification) {
        base.RefreshInfo (allianceNotification);
        replayNote = allianceNotification.allianceReplayNotificationTO;
        MapLevelTemplate mapLevelTemplate = globalContext.gameConfigHandler.config.GetMapLevelById (replayNote.replayInfo.mapLevelTemplateId);
        MapTemplate mapTemplate = gameConfigHandler.config.MapById (mapLevelTemplate.mapId);
        ReplayScrollItem itemtoInstantiate;
        // One player per team uses the two-player prefab and two uses the four-player one; any
        // other count, 3 or more included, uses the six-player prefab.
        switch (mapTemplate.GetMaxPlayerNumPerTeam ()) {
            case 1:
                itemtoInstantiate = twoPlayerScrollItemPrefab;
                break;
            case 2:
                itemtoInstantiate = fourPlayerScrollItemPrefab;
                break;
            default:
                itemtoInstantiate = sixPlayerScrollItemPrefab;
                break;
        }
        // Refreshing with the same replay id keeps the existing item; a new id destroys the old
        // item before its replacement is created.
        if (string.IsNullOrEmpty(displayedReplayId) || displayedReplayId != replayNote.replayInfo.replayId) {
            if(scrollItem != null) {
                print("Destroying scroll item");
                Destroy(scrollItem.gameObject);
            }
            print("Creating replay element");
            scrollItem = Instantiate (itemtoInstantiate);
            scrollItem.transform.SetParent (transform, false);
            scrollItem.GetComponent<RectTransform>().anchorMax = Vector2.one;
            scrollItem.InitDependencies (globalContext);
            scrollItem.Init (replayNote.replayInfo);
            LayoutElement layout = scrollItem.GetComponent<LayoutElement> ();
            // The item's size is moved onto this element, so only one LayoutElement drives the
            // notification's size.
            layoutElement.preferredHeight = layout.preferredHeight;
            layoutElement.preferredWidth = layout.preferredWidth;
            Destroy (layout);
            displayedReplayId = replayNote.replayInfo.replayId;
        }



    }
}
