/*
 * Drives one slot of a matchmaking room list, showing either a participant or an empty "Waiting"
 * placeholder. InitDependencies must run before Init, ShowPlayer or SetReadyState, because they
 * use the localisation and UI helpers it caches. ShowPlayer and ShowEmpty switch two GameObject
 * groups and set playerId, and isEmpty is derived from playerId. Clicking the slot toggles a kick
 * area, but only for a leader viewing someone else's occupied slot before the game starts. After
 * SetGameStartState nothing in this class turns that area back on.
 */
using common;
using common.unity;
using System;
using snake.game.model;
using snake.gameconfig;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MatchmakingRoomPlayer : MonoBehaviour
{

    protected GlobalContext globalContext;
    protected LocalisationRepository localisationRepository;
    protected UIHelper uiHelper;
    protected GameConfigHandler gameConfigHandler;
    protected UserProfile localPlayer;

    [SerializeField]
    private GameObject localPlayerObject;
    [SerializeField]
    private Image playerHeroImage;
    [SerializeField]
    private PlayerElement playerDisplay;
    [SerializeField]
    private TextMeshProUGUI readyStateText;
    [SerializeField]
    private TextMeshProUGUI emptyText;

    [SerializeField]
    private GameObject[] hideWhenEmpty;
    [SerializeField]
    private GameObject[] showWhenEmpty;

    [Header("Buttons")]
    [SerializeField]
    private Button button;
    [SerializeField]
    private Button kickPlayerButton;
    [SerializeField]
    private TextMeshProUGUI kickPlayerLabel;
    [SerializeField]
    private GameObject buttonArea;

    /// <summary>
    /// An empty string, not null, marks a free slot; isEmpty treats null and empty alike.
    /// </summary>
    private string m_PlayerId = string.Empty;
    public string playerId
    {
        get
        {
            return this.m_PlayerId;
        }
        private set
        {
            this.m_PlayerId = value;
        }
    }

    private bool gameStarted;

    private string m_LeaderPlayerId;
    public string leaderPlayerId
    {
        get
        {
            return this.m_LeaderPlayerId;
        }
        set
        {
            this.m_LeaderPlayerId = value;
        }
    }

    private bool m_IsRoomLeader;
    public bool isRoomLeader
    {
        get
        {
            return this.m_IsRoomLeader;
        }
        // The setter has a side effect: it shows or hides localPlayerObject along with storing the
        // flag.
        set
        {
            localPlayerObject.SetActive(value);
            this.m_IsRoomLeader = value;
        }
    }
    protected bool localPlayerIsLeader
    {
        get
        {
            // True only when the local player's id matches the leader id stored by ShowPlayer;
            // false before InitDependencies has set localPlayer.
            return localPlayer != null && localPlayer.playerId == leaderPlayerId;
        }
    }

    public bool isEmpty
    {
        get
        {
            return string.IsNullOrEmpty(playerId);
        }
    }

    void Start()
    {
        // One click listener is added for the slot's lifetime, and the kick area starts hidden.
        button.onClick.AddListener(this.ToggleButtons);
        this.HideButtons();
    }

    public void InitDependencies(GlobalContext globalContext)
    {
        this.globalContext = globalContext;
        localisationRepository = globalContext.localisationRepository;
        uiHelper = globalContext.uiHelper;
        gameConfigHandler = globalContext.gameConfigHandler;
        localPlayer = globalContext.GetLocalPlayer();

        playerDisplay.InitDependencies(globalContext);

        this.emptyText.text = localisationRepository.GetTranslation("Waiting");

        // Reassigns the stored flag through the setter, so localPlayerObject matches any value set
        // before dependencies arrived.
        isRoomLeader = m_IsRoomLeader;
    }

    public void Init(Action<string> onKickClicked)
    {
        uiHelper.SetControlLabel(kickPlayerButton.gameObject, "KickPlayer_MatchmakingLobbyDialog", localisationRepository);
        this.kickPlayerLabel.text = localisationRepository.GetTranslation("KickPlayerLabel_MatchmakingLobbyDialog");

        // Clearing first keeps repeated Init calls from stacking handlers. The lambda reads
        // playerId at click time, so it reports whoever holds the slot then.
        kickPlayerButton.onClick.RemoveAllListeners();
        if (onKickClicked != null)
        {
            kickPlayerButton.onClick.AddListener(() => { onKickClicked(playerId); });
        }
    }

    public virtual void ShowPlayer(BattleParticipantTO participant, string leaderPlayerId)
    {
        this.leaderPlayerId = leaderPlayerId;

        for (int i = 0; i < hideWhenEmpty.Length; i++)
        {
            hideWhenEmpty[i].SetActive(true);
        }

        for (int i = 0; i < showWhenEmpty.Length; i++)
        {
            showWhenEmpty[i].SetActive(false);
        }

        // Ready text is reset only when a different player takes the slot; the same player keeps
        // the ready state shown earlier.
        if (participant.playerId != playerId)
        {
            SetReadyState(false);
        }

        m_LeaderPlayerId = leaderPlayerId;
        this.playerId = participant.playerId;

        // The leader's own slot gets a disabled kick button.
        kickPlayerButton.interactable = !isRoomLeader;

        playerDisplay.Init(participant.playerInfo);
    }

    public virtual void ShowEmpty()
    {
        playerDisplay.ShowEmpty();
        this.playerId = string.Empty;

        for (int i = 0; i < hideWhenEmpty.Length; i++)
        {
            // Equals(null) also catches Unity objects that were destroyed but whose C# reference
            // is still non-null.
            if (hideWhenEmpty[i] != null && !hideWhenEmpty[i].Equals(null))
            {
                hideWhenEmpty[i].SetActive(false);
            }
        }

        for (int i = 0; i < showWhenEmpty.Length; i++)
        {
            if (showWhenEmpty[i] != null && !showWhenEmpty[i].Equals(null))
            {
                showWhenEmpty[i].SetActive(true);
            }
        }

        readyStateText.text = string.Empty;

        this.HideButtons();
    }

    public void SetReadyState(bool ready)
    {
        if (ready)
        {
            readyStateText.text = localisationRepository.GetTranslation("Ready_MatchmakingRoomDialog");
            readyStateText.color = ColorX.FromHex(GameConfigConstants.GreenColor);
        }
        else
        {
            readyStateText.text = localisationRepository.GetTranslation("NotReady_MatchmakingRoomDialog");
            readyStateText.color = Color.white;
        }
    }

    public void HideButtons()
    {
        buttonArea.SetActive(false);
    }

    public void ToggleButtons()
    {
        // All four conditions must hold: no game started, an occupied slot, a leader as local
        // player, and a slot that is not the leader's own.
        if (!gameStarted && !isEmpty && localPlayerIsLeader && !isRoomLeader)
        {
            buttonArea.SetActive(!buttonArea.activeSelf);
        }
    }

    public void SetGameStartState()
    {
        // gameStarted is never reset here, so from now on ToggleButtons does nothing.
        gameStarted = true;
        HideButtons();
    }
}
