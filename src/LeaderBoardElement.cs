/*
 * One row of a player leaderboard: it shows a player through the required PlayerElement, marks
 * places 1 to 3 with a medal and other places with a number, highlights the local player's row,
 * and opens that player's profile popup on click. InitDependencies must run before Init, because
 * Init and the click handler use the services it caches, and it records the background's starting
 * sprite. Init can be called again on the same row, as when rows are reused; each call replaces
 * the click listener and destroys the medal left by the previous call.
 */
using snake.game.model;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(PlayerElement))]
public class LeaderBoardElement : MonoBehaviour
{
    protected GlobalContext globalContext;
    protected UIHelper uiHelper;
    protected LocalisationRepository localisationRepository;
    protected UserProfile localPlayer;
    protected GameConfigHandler gameConfigHandler;
    protected RootUI rootUI;

    [SerializeField]
    private Button button;
    [SerializeField]
    private PlayerElement playerDisplay;
    [SerializeField]
    private Image background;
    [SerializeField]
    private Image positionBackgroundImage;
    /// <summary>
    /// Captured once in InitDependencies so Init can restore it on rows that do not belong to the
    /// local player.
    /// </summary>
    private Sprite defaultBackgroundSprite;
    [SerializeField]
    private RectTransform medalParent;

    [SerializeField]
    private TMPro.TextMeshProUGUI positionText;

    private string parentPopupID;
    private RectTransform currentMedal;

    public string playerId { get { return playerDisplay.playerId; } }

    public void InitDependencies(GlobalContext globalContext)
    {
        this.globalContext = globalContext;
        uiHelper = globalContext.uiHelper;
        localPlayer = globalContext.GetLocalPlayer();
        gameConfigHandler = globalContext.gameConfigHandler;
        localisationRepository = globalContext.localisationRepository;
        rootUI = globalContext.GetRootUI();

        playerDisplay.InitDependencies(globalContext);
        defaultBackgroundSprite = background.sprite;
    }

    public void Init(PlayerInfoTO playerInfo, int position, string parentPopupID)
    {
        this.parentPopupID = parentPopupID;
        playerDisplay.Init(playerInfo);
        // Clearing first stops repeated Init calls from stacking listeners, so one click opens one
        // popup.
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(OnClicked);

        if (currentMedal != null)
        {
            Destroy(currentMedal.gameObject);
            currentMedal = null;
        }

        // Zero and negative positions also take this branch; they get no medal because
        // GetMedalPrefabName returns an empty string, and the position background stays hidden.
        if (position <= 3)
        {
            string medalPrefabName = GetMedalPrefabName(position);
            if (positionBackgroundImage != null)
            {
                positionBackgroundImage.enabled = false;
            }

            // Medals are instantiated each call; the previous one is destroyed above.
            if (!string.IsNullOrEmpty(medalPrefabName))
            {
                GameObject medalPrefab = globalContext.prefabPool.LoadPrefab(medalPrefabName);
                RectTransform medal = Instantiate(medalPrefab).GetComponent<RectTransform>();
                medal.SetParent(medalParent, false);
                currentMedal = medal;
            }
        }
        else
        {
            if (positionBackgroundImage != null)
            {
                positionBackgroundImage.enabled = true;
            }

            if (positionText != null)
            {
                // For example, position 12 enables the position background and shows "12".
                positionText.text = position.ToString();
            }
        }
        
        // Player ids are compared as strings against the local player cached in InitDependencies.
        if (playerInfo.playerId == localPlayer.playerId)
        {
            uiHelper.HighlightListItem(background);
        }
        else
        {
            background.sprite = defaultBackgroundSprite;
        }
    }

    /// <summary>
    /// Maps 1, 2 and 3 to the gold, silver and bronze prefab paths; any other value gives an empty
    /// string, which Init treats as no medal.
    /// </summary>
    private string GetMedalPrefabName(int position)
    {
        switch (position)
        {
            case 1:
                return "UI/Leaderboard/LeaderboardGoldMedal";
            case 2:
                return "UI/Leaderboard/LeaderboardSilverMedal";
            case 3:
                return "UI/Leaderboard/LeaderboardBronzeMedal";
            default:
                return string.Empty;
        }
    }
    private void OnClicked()
    {
        // The popup opens as a child of the popup id stored by Init, and playerId is read when the
        // popup initialises, so it is the player from the latest Init call.
        rootUI.ShowPopupAsChild<PlayerProfilePopup>(parentPopupID, "UI/PlayerProfile/PlayerProfilePopup", false, p =>
        {
            p.Init(playerId);
        }, "UI/PopupDialog");
    }
}
