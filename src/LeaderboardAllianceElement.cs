/*
 * One row of the alliance leaderboard. The AllianceSearchResultItem draws the alliance and is
 * handed a callback that refreshes the clan panel's alliance tabs. This component adds a medal for
 * places 1 to 3, or shows the position object for other places. InitDependencies must be called
 * before Init, since Init and the callback read the prefab pool and the root UI from the stored
 * context.
 */
using snake.game.model;
using UnityEngine;
using UnityEngine.UI;

public class LeaderboardAllianceElement : MonoBehaviour
{
    private GlobalContext globalContext;

    [SerializeField]
    private AllianceSearchResultItem allianceSearchResultItem;
    [SerializeField]
    private GameObject positionObject;
    [SerializeField]
    private Image positionBackgroundImage;
    [SerializeField]
    private RectTransform medalParent;
    private RectTransform currentMedal;

    public void InitDependencies(GlobalContext globalContext)
    {
        this.globalContext = globalContext;
    }

    /// <summary>
    /// Each call destroys the medal from the previous call first, so a reused row never holds more
    /// than one.
    /// </summary>
    public void Init(AllianceSearchInfo allianceSearchInfo, int position, string parentPopupID)
    {
        allianceSearchResultItem.SetAllianceInfo(globalContext, allianceSearchInfo, position, parentPopupID, SwitchToAndUpdateAlliancePanel);
        if (currentMedal != null)
        {
            Destroy(currentMedal.gameObject);
            currentMedal = null;
        }

        // Positions of 3 or less hide the position object; zero or negative values also land here
        // but get no medal because the prefab name is empty.
        if (position <= 3)
        {
            if (positionBackgroundImage != null)
            {
                positionBackgroundImage.enabled = false;
            }

            if (positionObject != null)
            {
                positionObject.SetActive(false);
            }

            // Medals are added on every call; the previous one is destroyed above.
            string medalPrefabName = GetMedalPrefabName(position);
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
            // The position background is disabled in both branches; only the position object
            // changes visibility with the rank.
            if (positionBackgroundImage != null)
            {
                positionBackgroundImage.enabled = false;
            }

            if (positionObject != null)
            {
                positionObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// The main dialog is looked up by name each time the callback fires; if it has no MainDialog
    /// component, nothing is refreshed.
    /// </summary>
    private void SwitchToAndUpdateAlliancePanel()
    {
        MainDialog mainDialog = globalContext.GetRootUI().GetDialog("MainDialog").GetComponent<MainDialog>();
        if (mainDialog != null)
        {
            AlliancePanel alliancePanel = mainDialog.GetPanel(MainDialog.PanelType.Clan) as AlliancePanel;
            alliancePanel.UpdateAllianceTabs();
        }
    }

    /// <summary>
    /// Same mapping as the player row: 1, 2 and 3 give the medal paths, and any other value gives
    /// an empty string.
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
}
