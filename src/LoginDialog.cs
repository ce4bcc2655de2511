/*
 * Runs the login screen: a loading bar fills while content downloads, then it either logs in at
 * once with stored account ids or shows guest, Facebook, Google Play and Game Center buttons. The
 * loading owner calls StartLoadingContent, UpdateLoadingLabel and UpdateLoadingProgress, then
 * FinishedContentLoading, which shows the closing labels and invokes the stored callback. A
 * progress of 1 marks the dialog loaded and reveals the buttons. After that, an application pause
 * or resume rebuilds the button state from storage.
 */
using System;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class LoginDialog : LoginDialogBase
{

    private const string LOGIN_CHANNEL = "LOGIN";

    /**
* Dependencies
*/
    private GlobalContext globalContext;
    private EnvBuildConfig buildConfig;

    private LocalisationRepository localisationRepository;

    /**
* UI elements
*/
    [Header("buttons")]
    [SerializeField]
    private GameObject buttonsParent;
    [SerializeField]
    private Button btnGuestLogin;
    [SerializeField]
    private TextMeshProUGUI btnGuestLoginLabel;
    [SerializeField]
    private Button btnFacebookLogin;
    [SerializeField]
    private Button btnGooglePlayLogin;
    [SerializeField]
    private Button btnGameCenterLogin;

    [Header("LoadingBar")]
    [SerializeField]
    private GameObject loadingBarParent;
    [SerializeField]
    private float loadingTimeSecs = 2.0f;
    [SerializeField]
    private Slider loadingBar;
    [SerializeField]
    private TextMeshProUGUI loadingBarLabel;

    [SerializeField]
    private Animator animator;


    /**
* Private fields
*/
    private Action onContentFinished;
    /// <summary>
    /// Set once UpdateLoadingProgress reaches 1; it gates OnApplicationPause and the forced
    /// completion in InitDependencies.
    /// </summary>
    private bool loaded = false;
    /// <summary>
    /// True when any stored account id exists; ShowLoginButtons then logs in automatically instead
    /// of showing buttons.
    /// </summary>
    private bool loginStraightAway = false;


    /**
* Public methods
*/
    public override void InitDependencies(GlobalContext globalContext)
    {
        this.globalContext = globalContext;
        buildConfig = globalContext.buildConfig;

        localisationRepository = globalContext.localisationRepository;
        btnGuestLoginLabel.text = localisationRepository.GetTranslation("login_guest");

        // With no stored id of any kind, the buttons are made interactable and wired. Calling
        // RemoveListener before AddListener keeps repeated calls, as from ResetDialog, from adding
        // a second handler.
        if (!GuestAccountExists() && !FacebookAccountExists() && !GooglePlayAccountExists() && !GameCenterAccountExists())
        {
            loginStraightAway = false;
            btnGuestLogin.interactable = true;
            btnGuestLogin.onClick.RemoveListener(GuestLogin);
            btnGuestLogin.onClick.AddListener(GuestLogin);
            btnFacebookLogin.interactable = true;
            btnFacebookLogin.onClick.RemoveListener(FacebookLogin);
            btnFacebookLogin.onClick.AddListener(FacebookLogin);
            btnGooglePlayLogin.gameObject.SetActive(true);
            btnGooglePlayLogin.interactable = true;
            btnGooglePlayLogin.onClick.RemoveListener(GooglePlayLogin);
            btnGooglePlayLogin.onClick.AddListener(GooglePlayLogin);
            btnGameCenterLogin.interactable = true;
            btnGameCenterLogin.onClick.RemoveListener(GameCenterLogin);
            btnGameCenterLogin.onClick.AddListener(GameCenterLogin);
        }
        else
        {
            loginStraightAway = true;
        }
        // Shown again after a refused login (a game service started), the content is loaded: it goes on as at the end of
        // the loading (ResetDialog, on a loaded dialog, goes on itself).
        if (!loaded && globalContext.GetGameRpcService() != null) UpdateLoadingProgress(1f);
    }

    protected override void Awake()
    {
        base.Awake();

        // Only InitDependencies sets globalContext, so if Awake runs before it, the guest label is
        // cleared and the button disabled. InitDependencies later relabels it and, when no account
        // is stored, enables it.
        bool isFontSupported = globalContext != null;
        if (!isFontSupported) btnGuestLoginLabel.text = string.Empty;
        btnGuestLogin.interactable = isFontSupported;

        // Resets the bar to 0 and shows it without starting the timed fill.
        InitLoadingTask(false);

        // The animator stays frozen until ShowLoginButtons sets its speed back to 1.
        animator.speed = 0;
    }

    private void GuestLogin()
    {
        buttonsParent.SetActive(false);

        var netSequence = new NetLoginSequence();
        netSequence.InitDependencies(globalContext);
        netSequence.Login(false, false, false);
    }

    /// <summary>
    /// With only a guest id stored, all three flags are false, which is the same call GuestLogin
    /// makes.
    /// </summary>
    private void Login()
    {
        buttonsParent.SetActive(false);

        var netSequence = new NetLoginSequence();
        netSequence.InitDependencies(globalContext);
        // Picks the login path from the stored ids.
        netSequence.Login(GameCenterAccountExists(), GooglePlayAccountExists(), FacebookAccountExists());
    }

    private void FacebookLogin()
    {
        buttonsParent.SetActive(false);
        var netSequence = new NetLoginSequence();
        netSequence.InitDependencies(globalContext);
        netSequence.Login(false, false, true);
    }

    private void GooglePlayLogin()
    {
        buttonsParent.SetActive(false);
        var netSequence = new NetLoginSequence();
        netSequence.InitDependencies(globalContext);
        netSequence.Login(false, true, false);
    }

    private void GameCenterLogin()
    {
        buttonsParent.SetActive(false);
        var netSequence = new NetLoginSequence();
        netSequence.InitDependencies(globalContext);
        netSequence.Login(true, false, false);
    }

    /* PRIVATE */

    private void InitLoadingTask(bool startLoading = false)
    {
        loadingBar.value = 0;
        if (!loadingBarParent.activeSelf)
            loadingBarParent.SetActive(true); //it's false by default in inspector
        if (startLoading)
            StartCoroutine(LoadingTask());
    }

    public override void UpdateLoadingProgress(float progressValue)
    {
        loadingBar.value = progressValue;
        // Any value at or above 1, such as the forced 1 from InitDependencies, finishes loading
        // with either the buttons or an automatic login.
        if (progressValue >= 1f)
        {
            ShowLoginButtons();
            loaded = true;
        }
    }

    IEnumerator LoadingTask()
    {
        float loadingProgress = 0f;

        while (loadingProgress < 1f)
        {
            // With loadingTimeSecs at 2, the bar gains half its length per second and reaches 1
            // after about two seconds; reaching 1 here does not set loaded, only
            // UpdateLoadingProgress does.
            loadingProgress += Time.deltaTime / loadingTimeSecs;
            loadingBar.value = loadingProgress;
            yield return null;
        }
        yield return new WaitForSeconds(1);
    }

    private void ShowLoginButtons()
    {
        loadingBarParent.SetActive(false);
        animator.speed = 1;
        if (loginStraightAway)
        {
            Login();
        }
        else
        {
            buttonsParent.SetActive(true);
        }

    }

    private void EnableLoginButtons()
    {
        buttonsParent.SetActive(true);
    }

    private bool GuestAccountExists()
    {
        // An id counts only when it is non-null and non-empty; the same rule applies to all four
        // account kinds.
        return globalContext.secureStorage.GetGuestUserId() != null && globalContext.secureStorage.GetGuestUserId() != string.Empty;
    }

    private bool FacebookAccountExists()
    {
        return globalContext.secureStorage.GetFacebookId() != null && globalContext.secureStorage.GetFacebookId() != string.Empty;
    }

    private bool GooglePlayAccountExists()
    {
        return globalContext.secureStorage.GetGooglePlayId() != null && globalContext.secureStorage.GetGooglePlayId() != string.Empty;
    }

    private bool GameCenterAccountExists()
    {
        return globalContext.secureStorage.GetGameCenterId() != null && globalContext.secureStorage.GetGameCenterId() != string.Empty;
    }

    public override void UpdateLoadingLabel(string labelID)
    {
        // Returns quietly when the label or the repository is missing, for example if called
        // before InitDependencies.
        if (loadingBarLabel == null || loadingBarLabel.gameObject == null || localisationRepository == null) return;
        loadingBarLabel.text = localisationRepository.GetTranslation(labelID);
        if (!loadingBarLabel.gameObject.activeSelf) loadingBarLabel.gameObject.SetActive(true);
    }


    public override void StartLoadingContent(Action onFinished)
    {
        onContentFinished = onFinished;

        UpdateLoadingLabel("DownloadConfig_Message");
        InitLoadingTask(true);
    }

    public override void FinishedContentLoading()
    {
        try
        {
            // Stops the timed fill in LoadingTask so it cannot overwrite the full bar that
            // FinishContentTask sets.
            StopAllCoroutines();
            StartCoroutine(FinishContentTask());
        }
        catch (Exception e)
        {
            // If the finishing routine cannot be started, the callback still runs at once so
            // loading goes on, and the error is logged.
            OnContentFinished();
            globalContext.LogOnLoggly(LOGIN_CHANNEL, e.Message + ": " + e.StackTrace);
        }
    }

    protected override IEnumerator FinishContentTask()
    {
        if (loadingBar != null)
        {
            loadingBar.value = 1.0f;
        }
        UpdateLoadingLabel("DownloadingNewConfig_Finished");
        // Each label stays half a second, so the callback fires about one second after this
        // routine starts.
        yield return new WaitForSeconds(0.5f);
        UpdateLoadingLabel("StartInit");
        yield return new WaitForSeconds(0.5f);
        OnContentFinished();
    }

    private void OnContentFinished()
    {
        if (onContentFinished != null)
        {
            onContentFinished();
        }
    }

    void OnApplicationPause(bool pauseStatus)
    {
        // Runs on both pause and resume, since pauseStatus is not checked; before loading
        // completes it does nothing.
        if (loaded)
        {
            ResetDialog();
        }
    }

    private void ResetDialog()
    {
        // Re-reads the stored ids first, so an account stored in the meantime switches the dialog
        // to automatic login before ShowLoginButtons applies it.
        InitDependencies(globalContext);
        ShowLoginButtons();
    }
}
