/*
 * A callout for a leaderboard entry with buttons to view a player profile or a clan profile. Open
 * shows the base callout text, fills both button labels from localisation keys, and moves the
 * callout under the given parent at its local origin. InitDependencies must supply the repository
 * before Open is called.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class LeaderboardEntryCallout : Callout
{
    private LocalisationRepository localisationRepository;

    [SerializeField]
    private Button playerInfoButton;
    [SerializeField]
    private Button clanInfoButton;

    public void InitDependencies(LocalisationRepository localisationRepository)
    {
        this.localisationRepository = localisationRepository;
    }

    public void Open(string text, Transform parent, System.Action OnPlayerInfoClicked, System.Action OnClanInfoclicked)
    {
        Open(text);

        // A button without a TextMeshProUGUI child simply keeps its existing label.
        TextMeshProUGUI playerInfoButtonText = playerInfoButton.GetComponentInChildren<TextMeshProUGUI>();
        if (playerInfoButtonText != null)
        {
            playerInfoButtonText.text = localisationRepository.GetTranslation("View_Player_Profile");
        }

        TextMeshProUGUI clanInfoButtonText  = clanInfoButton.GetComponentInChildren<TextMeshProUGUI>();
        if (clanInfoButtonText != null)
        {
            clanInfoButtonText.text = localisationRepository.GetTranslation("View_Clan_Profile");
        }

        // Passing false makes the callout take on the parent's space, and zeroing localPosition
        // then places it on the parent's pivot.
        transform.SetParent(parent, false);
        transform.localPosition = Vector3.zero;
    }
}
