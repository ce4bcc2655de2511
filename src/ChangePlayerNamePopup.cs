/*
 * Lets the local player change their name. InitDependencies pulls services from the global
 * context. Init then fills the title, shows the current name as both placeholder and input text,
 * limits the length from config, and wires the OK button. Pressing OK either rejects an empty name
 * with an error popup or sends a rename command to the server and disables OK. The response
 * handler then writes the new name and sequence id into the local profile, or shows a failure
 * popup, and closes the popup either way.
 */
using snake.game.proto;
using snake.gameconfig;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ChangePlayerNamePopup : UIPopup
{
    private GlobalContext globalContext;

    protected RootUI rootUI;
    private LocalisationRepository localisationRepository;
    private UIHelper uiHelper;
    private UserProfile localPlayer;
    private GameRpcService gameRpcService;

    private RootConfig rootConfig;

    [SerializeField]
    private TextMeshProUGUI titleText;

    [Header("Input fields")]
    [SerializeField]
    private TMP_InputField playerNameInput;

    [Header("Buttons")]
    [SerializeField]
    private Button okButton;

    /// <summary>
    /// Must run before Init, which reads the localisation repository, profile, config and RPC
    /// service cached here.
    /// </summary>
    public override void InitDependencies(GlobalContext globalContext)
    {
        this.globalContext = globalContext;
        this.localisationRepository = globalContext.localisationRepository;
        this.uiHelper = globalContext.uiHelper;
        this.localPlayer = globalContext.GetLocalPlayer();
        this.gameRpcService = globalContext.GetGameRpcService();
        this.rootConfig = globalContext.gameConfigHandler.config.root;
        this.rootUI = globalContext.GetRootUI();
    }

    public void Init()
    {
        titleText.text = localisationRepository.GetTranslation("ChangePlayerName_PlayerProfile");

        // The placeholder holds the current name, so it still shows as a hint if the player clears
        // the field.
        var text = playerNameInput.placeholder as TextMeshProUGUI;
        text.text = localPlayer.player.coreInfo.playerName;

        playerNameInput.characterLimit = rootConfig.maxNameSize;

        uiHelper.SetControlLabel(okButton.gameObject, "Ok_CreateCoopTeam", localisationRepository);

        okButton.onClick.AddListener(OnOKPressed);

        AutoFillValues();
    }

    private void OnOKPressed()
    {
        if (playerNameInput.text.Length == 0)
        {
            var invalidNameErrorTitle = localisationRepository.GetTranslation("InvalidPlayerName_Title");
            var invalidNameErrorMessage = localisationRepository.GetTranslation("InvalidPlayerName_EmptyMessage");

            var errorPopup = rootUI.ShowConfirmationPopup();
            errorPopup.InitOKMessage(invalidNameErrorTitle, invalidNameErrorMessage, null);

            Close();
        }
        else
        {
            var changePlayerNameCmd = new ChangePlayerNameCommand(localPlayer.player.coreInfo.playerName, playerNameInput.text);
            changePlayerNameCmd.OnResponded = OnChangePlayerNameResponded;
            gameRpcService.ExecuteCmd(changePlayerNameCmd);
            // Blocks repeat submissions while the request is pending; the popup closes on the
            // response rather than re-enabling the button.
            okButton.interactable = false;
        }
    }

    private void OnChangePlayerNameResponded(RespChangePlayerName resp)
    {
        const int SUCCESS = 0;

        // Only status 0 counts as success, and a null response is handled like any failure, so the
        // local name changes only after the server accepts it.
        if (resp != null && (int)resp.status == SUCCESS)
        {
            localPlayer.player.coreInfo.playerName = playerNameInput.text;
            localPlayer.player.coreInfo.nameSeqId = resp.newSeqId;
        }
        else
        {
            var failureTitle = globalContext.localisationRepository.GetTranslation("ChangeName_FailureTitle");
            var failureMessage = globalContext.localisationRepository.GetTranslation("ChangeName_FailureMessage");
            ConfirmationPopup errorPopup = rootUI.ShowConfirmationPopup();
            errorPopup.InitOKMessage(failureTitle, failureMessage, null);
        }

        Close();
    }

    private void AutoFillValues()
    {
        playerNameInput.text = localPlayer.player.coreInfo.playerName;
    }
}
