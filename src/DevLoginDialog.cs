using System;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Login dialog of dev builds: once the content is loaded the player types a user name. "mock"
/// logs in offline (MockLoginSequence); any other name logs in over the network under that name.
/// The name is kept in PlayerPrefs "username", which GameReloader reads when the game reloads;
/// with a name already kept, the dialog logs in with it as soon as the content is loaded.
/// </summary>
public class DevLoginDialog : LoginDialogBase
{
	private const string UsernameKey = "username";
	private const string MockUsername = "mock";

	private GlobalContext globalContext;
	private LocalisationRepository localisationRepository;

	[SerializeField]
	private TMP_InputField usernameInput;
	[SerializeField]
	private Button loginButton;
	[SerializeField]
	private GameObject loginParent;
	[SerializeField]
	private Slider loadingBar;
	[SerializeField]
	private TextMeshProUGUI loadingBarLabel;

	private Action onContentFinished;

	public override void InitDependencies(GlobalContext globalContext)
	{
		this.globalContext = globalContext;
		localisationRepository = globalContext.localisationRepository;

		usernameInput.text = PlayerPrefs.GetString(UsernameKey, MockUsername);
		loginButton.onClick.RemoveListener(OnLoginClicked);
		loginButton.onClick.AddListener(OnLoginClicked);
		// Shown again after a refused login (a game service started), the content is loaded: the form shows at once.
		loginParent.SetActive(globalContext.GetGameRpcService() != null);
	}

	public override void StartLoadingContent(Action onFinished)
	{
		onContentFinished = onFinished;
		UpdateLoadingLabel("DownloadConfig_Message");
	}

	public override void FinishedContentLoading()
	{
		StartCoroutine(FinishContentTask());
	}

	protected override IEnumerator FinishContentTask()
	{
		UpdateLoadingLabel("StartInit");
		yield return null;
		if (onContentFinished != null)
		{
			onContentFinished();
		}
	}

	public override void UpdateLoadingLabel(string labelID)
	{
		if (localisationRepository == null) return;
		loadingBarLabel.text = localisationRepository.GetTranslation(labelID);
	}

	public override void UpdateLoadingProgress(float progressValue)
	{
		loadingBar.value = progressValue;
		if (progressValue >= 1f)
		{
			// As LoginDialog logs a stored account straight in, a stored user name logs in at once.
			if (!string.IsNullOrEmpty(PlayerPrefs.GetString(UsernameKey)))
			{
				OnLoginClicked();
				return;
			}
			loginParent.SetActive(true);
		}
	}

	private void OnLoginClicked()
	{
		string username = usernameInput.text;
		if (string.IsNullOrEmpty(username)) return;
		loginButton.interactable = false;
		PlayerPrefs.SetString(UsernameKey, username);
		PlayerPrefs.Save();

		LoginSequence loginSequence;
		bool online = username != MockUsername;
		if (online)
		{
			loginSequence = new NetLoginSequence();
		}
		else
		{
			loginSequence = new MockLoginSequence();
		}
		globalContext.GetLocalPlayer().isOnline = online;
		loginSequence.InitDependencies(globalContext);
		loginSequence.Login(username);
	}
}
