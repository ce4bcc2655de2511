/*
 * Settings screen that edits the player's settings object in place. Init takes it from the local
 * profile, or creates one when absent, fills the selectors and toggles from it, and subscribes
 * handlers that write each change back. Closing runs SaveSettings, which stores the object on the
 * profile, queues an audit change and logs analytics. The popup also opens a child messages popup,
 * external pages and a support mail. Coroutines run on the global context link the account to
 * Facebook or Google Play and switch the link buttons' label and interactivity around the result.
 * InitDependencies must run before Init.
 */
using FyberPlugin;
using snake.game.model;
using snake.game.proto;
using System;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SettingsPopup : UIPopup {

    private GlobalContext globalContext;
    private LocalisationRepository localisationRepository;
    private UIHelper uiHelper;
    private UserProfile localPlayer;

    [SerializeField]
    private TextMeshProUGUI titleText;

    [Header("Messages")]
    [SerializeField]
    private Button messagesButton;
    [SerializeField]
    private TextMeshProUGUI messagesLabel;
    [SerializeField]
    private TextMeshProUGUI messagesPresentText;
    [SerializeField]
    private TextMeshProUGUI messageCountText;
    [SerializeField]
    private Graphic newMessageNotification;

    [Header("Controls")]
    [SerializeField]
    private TextSpinner controlPositionSelector;
    [SerializeField]
    private TextMeshProUGUI controlPositionTitle;
    [SerializeField]
    private TextSpinner controlTypeSelector;
    [SerializeField]
    private TextMeshProUGUI controlTypeTitle;
    [SerializeField]
    private Image controlTypeImage;
    [SerializeField]
    private TextMeshProUGUI controlTypeDescriptionText;

    [Header("Toggles")]
    [SerializeField]
    private ToggleButton soundEffectsToggle;
    [SerializeField]
    private ToggleButton musicToggle;
    [SerializeField]
    private TextMeshProUGUI soundEffectsLabel;
    [SerializeField]
    private TextMeshProUGUI musicLabel;
    [SerializeField]
    private TextMeshProUGUI clientVersionLabel;

    [Header("Buttons")]
    [SerializeField]
    private Button communityButton;
    [SerializeField]
    private Button supportButton;
    [SerializeField]
    private Button privacyPolicy;
    [SerializeField]
    private Button linkFacebookButton;
    [SerializeField]
    private Button linkAccountButton;

    /// <summary>
    /// Either the profile's own settings object or a new one; handlers mutate it directly, so an
    /// existing profile object changes before SaveSettings runs.
    /// </summary>
    private PlayerSettingsTO settingsTO;

    /// <summary>
    /// Set in the ShowPopupAsChild callback; OpenMessagesPopup uses it to decide between closing
    /// the child and opening a new one.
    /// </summary>
    private MessagesPopup messagesPopup;

    /// <summary>
    /// These getters dereference settingsTO, so they are only usable after Init.
    /// </summary>
    public bool soundEffectsOn { get { return settingsTO.soundEffectsOn; } }
    public bool musicOn { get { return settingsTO.musicOn; } }
    public ControlLayout controlLayout { get { return settingsTO.controlLayout; } }
    public ControlType controlType { get { return settingsTO.controlType; } }

    public override void InitDependencies(GlobalContext globalContext)
    {
        this.globalContext = globalContext;
        this.localisationRepository = globalContext.localisationRepository;
        this.uiHelper = globalContext.uiHelper;
        this.localPlayer = globalContext.GetLocalPlayer();
    }

    public void Init()
    {
        // Only a null settings object is handled; player and additionalInfo are dereferenced
        // without checks.
        this.settingsTO = localPlayer.player.additionalInfo.settings;
        if (settingsTO == null)
        {
            settingsTO = new PlayerSettingsTO();
        }
        string onText = localisationRepository.GetTranslation("On_Settings");
        string offText = localisationRepository.GetTranslation("Off_Settings");
        clientVersionLabel.text = localisationRepository.GetTranslation("Version") + ": " + globalContext.buildConfig.clientVersion;
        titleText.text = localisationRepository.GetTranslation("Title_Settings");
        messagesButton.onClick.AddListener(OpenMessagesPopup);
        messagesLabel.text = localisationRepository.GetTranslation("MessageTitle_Settings");
        RefreshMessageDisplay();
        controlPositionTitle.text = localisationRepository.GetTranslation("ControlPositionLabel_Settings");
        // Enum.GetNames returns names in ascending value order and they are localised in place.
        // Spinner index i therefore matches the cast (ControlLayout)i only while the enum values
        // run 0, 1, 2 and so on.
        string[] controlLayouts = Enum.GetNames(typeof(ControlLayout));
        for (int i = 0; i < controlLayouts.Length; i++)
        {
            controlLayouts[i] = localisationRepository.GetEnum(controlLayouts[i]);
        }
        controlPositionSelector.onValueChanged.AddListener(OnControlPositionChanged);
        controlPositionSelector.SetStringValues(controlLayouts);
        // Calling the handler directly applies the stored layout to settingsTO before the spinner
        // is moved to the matching index.
        OnControlPositionChanged((int)settingsTO.controlLayout);
        controlPositionSelector.SetValue((int)settingsTO.controlLayout, false);
        controlTypeTitle.text = localisationRepository.GetTranslation("ControlTypeLabel_Settings");
        // Enum.GetValues returns the same value order as GetNames, so the same index-to-value rule
        // holds for control types.
        ControlType[] controlTypes = (ControlType[])Enum.GetValues(typeof(ControlType));
        string[] controlTypesText = new string[controlTypes.Length];
        for (int i = 0; i < controlTypes.Length; i++)
        {
            controlTypesText[i] = localisationRepository.GetTypedEnum(controlTypes[i]);
        }
        controlTypeSelector.onValueChanged.AddListener(OnControlTypeChanged);
        controlTypeSelector.SetStringValues(controlTypesText);
        // Besides storing the type, the direct call fills the description text and image for the
        // stored control type.
        OnControlTypeChanged((int)settingsTO.controlType);
        controlTypeSelector.SetValue((int)settingsTO.controlType, false);
        // Each initial state is set before its listener is attached, so whatever setting isOn
        // raises cannot reach the handlers.
        soundEffectsToggle.isOn = settingsTO.soundEffectsOn;
        soundEffectsToggle.onValueChanged.AddListener(OnSoundEffectsChanged);
        musicToggle.isOn = settingsTO.musicOn;
        musicToggle.onValueChanged.AddListener(OnMusicChanged);
        soundEffectsToggle.SetLabels(onText, offText);
        musicToggle.SetLabels(onText, offText);

        soundEffectsLabel.text = localisationRepository.GetTranslation("SoundEffects_Settings");
        musicLabel.text = localisationRepository.GetTranslation("Music_Settings");

        uiHelper.SetControlLabel(communityButton.gameObject, "Community_Settings", localisationRepository);
        communityButton.onClick.AddListener(() => onCommunityButtonClicked());
        uiHelper.SetControlLabel(supportButton.gameObject, "Support_Settings", localisationRepository);
        supportButton.onClick.AddListener(() => onSupportButtonClicked());
        uiHelper.SetControlLabel(privacyPolicy.gameObject, "PrivacyPolicy_Settings", localisationRepository);
        privacyPolicy.onClick.AddListener(() => onPrivacyButtonClicked());

        // A null linkedAccounts record counts as already linked and disables the button. Linking
        // is offered only when the record exists and the id is null or empty, which the link
        // coroutines need because they write into that record.
        if(localPlayer.player.linkedAccounts == null || (localPlayer.player.linkedAccounts.linkedFacebookId != null
             && localPlayer.player.linkedAccounts.linkedFacebookId != string.Empty))
        {
            uiHelper.SetControlLabel(linkFacebookButton.gameObject, "Facebook_AlreadyLinked", localisationRepository);
            linkFacebookButton.interactable = false;
        }
        else
        {
            uiHelper.SetControlLabel(linkFacebookButton.gameObject, "Facebook_LinkAccount", localisationRepository);
            linkFacebookButton.interactable = true;
        }
        // This listener is attached in both branches; while the button is disabled it simply does
        // not fire.
        linkFacebookButton.onClick.AddListener(() => OnFacebookButtonClicked());

        // Unlike Facebook, the Google Play listener is attached only when linking is possible when
        // the popup opens.
        linkAccountButton.gameObject.SetActive(true);
        if(localPlayer.player.linkedAccounts == null || (localPlayer.player.linkedAccounts.linkedGooglePlayId != null
             && localPlayer.player.linkedAccounts.linkedGooglePlayId != string.Empty))
        {
            uiHelper.SetControlLabel(linkAccountButton.gameObject, "GooglePlay_AlreadyLinked", localisationRepository);
            linkAccountButton.interactable = false;
        }
        else
        {
            uiHelper.SetControlLabel(linkAccountButton.gameObject, "GooglePlay_LinkAccount", localisationRepository);
            linkAccountButton.interactable = true;
            linkAccountButton.onClick.AddListener(() => OnGooglePlayButtonClicked());
        }

        // No change handler contacts the server; everything is persisted once, when the popup
        // closes.
        this.AddCloseAction(SaveSettings);
    }

    public void RefreshMessageDisplay()
    {
        // A count of 3 shows "3", the "messages present" text and an enabled button; zero shows
        // the "no messages" text and disables the button.
        int messageCount = localPlayer.messageNotificationCount;
        messagesPresentText.text = (messageCount == 0 ? localisationRepository.GetTranslation("NoMessagesPresent_Settings")
            : localisationRepository.GetTranslation("MessagesPresent_Settings"));
        messageCountText.text = messageCount.ToString();
        messagesButton.interactable = messageCount > 0;
        // The new-message marker is hidden whatever the count.
        newMessageNotification.enabled = false;
    }

    public void OpenMessagesPopup()
    {
        // Works as a toggle: a live child popup is closed, otherwise a new one is opened. The
        // checks make a destroyed Unity object count as absent.
        if (messagesPopup != null && messagesPopup.gameObject != null && !messagesPopup.gameObject.Equals(null))
        {
            messagesPopup.Close();
        }
        else
        {
            // The button stays disabled until the close action registered below re-enables it.
            this.messagesButton.interactable = false;
            globalContext.GetRootUI().ShowPopupAsChild<MessagesPopup>(GetPopupID(), "UI/MessageUI/MessagesPopup", false,
                m =>
                {
                    messagesPopup = m;
                    // The first callback opens the global chat with a localised title and the
                    // configured room id; the second is InitMessages.
                    messagesPopup.Init(() => messagesPopup.InitChat(localisationRepository.GetTranslation(UILabelConstants.MainDialog_GlobalChat), GameConfigConstants.GlobalChatRoomId), messagesPopup.InitMessages);

                    // Init the list of messages
                    messagesPopup.InitMessages();

                    // Make sure to enable Messages button when player closes popup
                    messagesPopup.AddCloseAction(() => { messagesButton.interactable = true; });
                }, "UI/PopupDialog");
        }
    }

    private void onCommunityButtonClicked()
    {
        // Opens an external page through the platform's URL handler.
        Application.OpenURL("https://community.example/game/community");
    }

    private void onSupportButtonClicked()
    {
        string email = "support@helpdesk.example";
        string subject = MyEscapeURL(localisationRepository.GetTranslation("SupportEamilSubject"));
        // The localised body format receives the player id as {0} and the player name as {1}.
        // Subject and body are escaped before being joined into the mailto link.
        string body = MyEscapeURL(string.Format(localisationRepository.GetTranslation("SupportEamilBody"), localPlayer.player.playerId, localPlayer.player.coreInfo.playerName));
        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
    }

    private string MyEscapeURL(string url)
    {
        // EscapeURL turns spaces into "+", which a mailto query does not read as a space, so "Help
        // me" ends up as "Help%20me". A literal "+" in the input is already escaped as "%2B" and
        // is unaffected.
        return WWW.EscapeURL(url).Replace("+", "%20");
    }

    private void onPrivacyButtonClicked()
    {
        Application.OpenURL("http://www.studio.example/legal/privacy");
    }

    /// <summary>
    /// The coroutine runs on the global context, so its lifetime is tied to that object rather than
    /// to this popup.
    /// </summary>
    private void OnFacebookButtonClicked()
    {
        globalContext.StartCoroutine(LinkWithFacebook());
    }

    private void OnGooglePlayButtonClicked()
    {
        globalContext.StartCoroutine(LinkWithGooglePlay());
    }

    private IEnumerator LinkWithGooglePlay()
    {
        // The button is switched to "already linked" and disabled before the attempt; every path
        // that does not attach restores the "link" label and re-enables it.
        uiHelper.SetControlLabel(linkAccountButton.gameObject, "GooglePlay_AlreadyLinked", localisationRepository);
        linkAccountButton.interactable = false;

        GooglePlayComponent gpComponent = globalContext.googlePlayComponent;
        if (gpComponent != null)
        {
            bool finished = false;
            // The login callback sets finished, and the loop below polls it every 0.2 s. The
            // coroutine ends once login answers, not when the server's attach response arrives
            // later through OnResponded.
            gpComponent.GooglePlayLogin((success) =>
            {
                if (success)
                {
                    // After a successful login, the signed-in local user's id is the one sent to
                    // the server.
                    AttachGooglePlayCommand attachCmd = new AttachGooglePlayCommand(Social.localUser.id);
                    attachCmd.OnResponded = (attachResp) =>
                    {
                        if (attachResp.attachStatus == AttachGooglePlayStatus.Attached)
                        {
                            // Succeeded, need to update player information!
                            string googlePlayId = Social.localUser.id;
                            // Secure storage is written only when its stored id is absent or
                            // differs; the profile record is updated in every attached case.
                            if (globalContext.secureStorage.GetGooglePlayId() == null || globalContext.secureStorage.GetGooglePlayId() != googlePlayId)
                            {
                                // The values mismatch!
                                globalContext.secureStorage.SetGooglePlayId(googlePlayId);
                            }
                            localPlayer.player.linkedAccounts.linkedGooglePlayId = googlePlayId;
                        }
                        else if (attachResp.attachStatus == AttachGooglePlayStatus.GameAccountAlreadyUsed)
                        {
                            // Display dialog and sign out of google play
                            string title = localisationRepository.GetTranslation("GooglePlay_CouldNotLinkTitle");
                            string message = localisationRepository.GetTranslation("GooglePlay_GameAccountAlreadyLinked");
                            ConfirmationPopup confirmationDialog =
                                globalContext.GetRootUI().ShowConfirmationPopup(GetPopupID());
                            confirmationDialog.InitOKMessage(title, message, null, null);
                            // For each rejection status, the user sees an OK popup with a
                            // status-specific message, the Play Games session is signed out and
                            // the button is restored for another try.
                            GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
                            uiHelper.SetControlLabel(linkAccountButton.gameObject, "GooglePlay_LinkAccount", localisationRepository);
                            linkAccountButton.interactable = true;
                        }
                        else if (attachResp.attachStatus == AttachGooglePlayStatus.GooglePlayAccountAlreadyUsed)
                        {
                            // Display dialog and sign out of google play
                            string title = localisationRepository.GetTranslation("GooglePlay_CouldNotLinkTitle");
                            string message = localisationRepository.GetTranslation("GooglePlay_GooglePlayAccountAlreadyLinked");
                            ConfirmationPopup confirmationDialog =
                                globalContext.GetRootUI().ShowConfirmationPopup(GetPopupID());
                            confirmationDialog.InitOKMessage(title, message, null, null);
                            GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
                            uiHelper.SetControlLabel(linkAccountButton.gameObject, "GooglePlay_LinkAccount", localisationRepository);
                            linkAccountButton.interactable = true;
                        }
                        else
                        {
                            // Display dialog and sign out of google play
                            string title = localisationRepository.GetTranslation("GooglePlay_CouldNotLinkTitle");
                            string message = localisationRepository.GetTranslation("GooglePlay_FailedToLink");
                            ConfirmationPopup confirmationDialog =
                                globalContext.GetRootUI().ShowConfirmationPopup(GetPopupID());
                            confirmationDialog.InitOKMessage(title, message, null, null);
                            GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
                            uiHelper.SetControlLabel(linkAccountButton.gameObject, "GooglePlay_LinkAccount", localisationRepository);
                            linkAccountButton.interactable = true;
                        }
                    };
                    globalContext.GetGameRpcService().ExecuteCmd(attachCmd, false);
                }
                else
                {
                    // Action failed
                    uiHelper.SetControlLabel(linkAccountButton.gameObject, "GooglePlay_LinkAccount", localisationRepository);
                    linkAccountButton.interactable = true;
                }
                finished = true;
            });
            // If the login callback never runs, this loop never ends.
            while (!finished)
            {
                yield return new WaitForSeconds(.2f);
            }
        }
        else
        {
            // Without a Google Play component, the button is restored at once.
            uiHelper.SetControlLabel(linkAccountButton.gameObject, "GooglePlay_LinkAccount", localisationRepository);
            linkAccountButton.interactable = true;
        }
    }

    private IEnumerator LinkWithFacebook()
    {
        uiHelper.SetControlLabel(linkFacebookButton.gameObject, "Facebook_AlreadyLinked", localisationRepository);
        linkFacebookButton.interactable = false;

        // Login is attempted only when not already logged in. FBLogin's callback carries no
        // result, so the IsLoggedIn check below decides the outcome. A missing component, a failed
        // login or a cancelled login all fall to the else branch.
        if (!Facebook.Unity.FB.IsLoggedIn)
        {
            FacebookComponent fbComponent = globalContext.facebookComponent;
            if (fbComponent != null)
            {
                bool finished = false;
                fbComponent.FBLogin(() =>
                {
                    finished = true;
                });
                while (!finished)
                {
                    yield return new WaitForSeconds(.2f);
                }
            }
        }

        if (Facebook.Unity.FB.IsLoggedIn)
        {
            // The current access token's user id is sent here and read again when the response
            // arrives.
            AttachFacebookCommand attachCmd = new AttachFacebookCommand(Facebook.Unity.AccessToken.CurrentAccessToken.UserId);
            attachCmd.OnResponded = (attachResp) =>
            {
                if (attachResp.attachStatus == AttachFacebookStatus.Attached)
                {
                    // Succeeded, need to update player information!
                    string facebookId = Facebook.Unity.AccessToken.CurrentAccessToken.UserId;
                    // As with Google Play, storage is rewritten only on a missing or different id,
                    // and the profile record always gets the new id.
                    if (globalContext.secureStorage.GetFacebookId() == null || globalContext.secureStorage.GetFacebookId() != facebookId)
                    {
                        // The values mismatch!
                        globalContext.secureStorage.SetFacebookId(facebookId);
                    }
                    localPlayer.player.linkedAccounts.linkedFacebookId = facebookId;
                }
                else if (attachResp.attachStatus == AttachFacebookStatus.GameAccountAlreadyUsed)
                {
                    // Display dialog and sign out of Facebook
                    string title = localisationRepository.GetTranslation("Facebook_CouldNotLinkTitle");
                    string message = localisationRepository.GetTranslation("Facebook_GameAccountAlreadyLinked");
                    ConfirmationPopup confirmationDialog =
                        globalContext.GetRootUI().ShowConfirmationPopup(GetPopupID());
                    confirmationDialog.InitOKMessage(title, message, null, null);
                    // Each rejection logs out of Facebook, so a later attempt starts with a fresh
                    // login.
                    Facebook.Unity.FB.LogOut();
                    uiHelper.SetControlLabel(linkFacebookButton.gameObject, "Facebook_LinkAccount", localisationRepository);
                    linkFacebookButton.interactable = true;
                }
                else if (attachResp.attachStatus == AttachFacebookStatus.FacebookAccountAlreadyUsed)
                {
                    // Display dialog and sign out of Facebook
                    string title = localisationRepository.GetTranslation("Facebook_CouldNotLinkTitle");
                    string message = localisationRepository.GetTranslation("Facebook_FacebookAccountAlreadyLinked");
                    ConfirmationPopup confirmationDialog =
                        globalContext.GetRootUI().ShowConfirmationPopup(GetPopupID());
                    confirmationDialog.InitOKMessage(title, message, null, null);
                    Facebook.Unity.FB.LogOut();
                    uiHelper.SetControlLabel(linkFacebookButton.gameObject, "Facebook_LinkAccount", localisationRepository);
                    linkFacebookButton.interactable = true;
                }
                else
                {
                    // Display dialog and sign out of Facebook
                    string title = localisationRepository.GetTranslation("Facebook_CouldNotLinkTitle");
                    string message = localisationRepository.GetTranslation("Facebook_FailedToLink");
                    ConfirmationPopup confirmationDialog =
                        globalContext.GetRootUI().ShowConfirmationPopup(GetPopupID());
                    confirmationDialog.InitOKMessage(title, message, null, null);
                    Facebook.Unity.FB.LogOut();
                    uiHelper.SetControlLabel(linkFacebookButton.gameObject, "Facebook_LinkAccount", localisationRepository);
                    linkFacebookButton.interactable = true;
                }
            };
            // Unlike the Google Play path, the coroutine ends right after sending, without waiting
            // for the response.
            globalContext.GetGameRpcService().ExecuteCmd(attachCmd, false);
        }
        else
        {
            uiHelper.SetControlLabel(linkFacebookButton.gameObject, "Facebook_LinkAccount", localisationRepository);
            linkFacebookButton.interactable = true;
        }
    }

    private void SaveSettings()
    {
        // Assigning back is what stores a settings object that Init created because the profile
        // had none.
        localPlayer.player.additionalInfo.settings = settingsTO;

        SaveSettingsAuditChange auditChange = new SaveSettingsAuditChange(settingsTO);
        globalContext.GetGameRpcService().QueueAuditChange(auditChange);

        // The audit change and the analytics call both receive the same settings object.
        globalContext.analyticsHelper.LogUpdateSettings(settingsTO);
    }

    /// <summary>
    /// Toggle handlers only update settingsTO; nothing is applied or sent until close.
    /// </summary>
    private void OnSoundEffectsChanged(bool newValue)
    {
        settingsTO.soundEffectsOn = newValue;
    }

    private void OnMusicChanged(bool newValue)
    {
        settingsTO.musicOn = newValue;
    }

    private void OnControlPositionChanged(int newControlValue)
    {
        // The spinner index is cast straight to the enum with no range check.
        ControlLayout newLayout = (ControlLayout)newControlValue;
        settingsTO.controlLayout = newLayout;
    }

    private void OnControlTypeChanged(int newControlValue)
    {
        ControlType newControl = (ControlType)newControlValue;
        settingsTO.controlType = newControl;
        // A member named X looks up the text key "X_ControlDesc" and the sprite "controls-X" in
        // the HomeScreen sheet.
        controlTypeDescriptionText.text = localisationRepository.GetTranslation(newControl.ToString() + "_ControlDesc");
        uiHelper.SetSpriteImage("HomeScreen", "controls-" + newControl.ToString(), controlTypeImage);
        // The image is hidden when no sprite was found, so an Image with no sprite does not draw
        // as a plain rectangle.
        controlTypeImage.enabled = controlTypeImage.sprite != null;
    }
}
