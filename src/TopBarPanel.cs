using System;
using System.Collections;
using System.Collections.Generic;
using snake.game.model;
using snake.gameconfig;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Top bar with premium and stardust counters, shop, settings and leaderboard buttons, and an
/// overlay element that animates currency changes.
/// </summary>
internal class TopBarPanel : UIDialogPanel 
{
	private UserProfile localPlayer;
	private GameConfigHandler gameConfigHandler;
	private RootUI rootUI;

	[SerializeField]
	private RectTransform currencyLayoutParent;
	[SerializeField]
	private TopBarElement animatedCurrencyPrefab;
	[SerializeField]
	private RectTransform animatedCurrencyParent;
	private TopBarElement animatedTopBarElement;
	private CurrencyAnimator currencyAnimator;
	[SerializeField]
	private Button settingsButton;
	[SerializeField]
	private Button leaderboardButton;
	[SerializeField]
	private Button shopPanelButton;

	[HideInInspector]
	public bool interactable = true;

	List<Action> nonInteractableClickActions = new List<Action>();

	private int stardusts;
	private int premium;

    private Coroutine currencyChangeRoutine;
	private Coroutine currencyParticleRoutine;
    bool initialized = false;

    Dictionary<CurrencyType, TopBarElement> elements = new Dictionary<CurrencyType, TopBarElement>();

    /// <summary>
    /// Copies the layout anchors so the overlay element lines up with the real counters; animation
    /// routines wait for this flag.
    /// </summary>
    protected override void Start()
    {
        animatedCurrencyParent.anchorMin = currencyLayoutParent.anchorMin;
        animatedCurrencyParent.anchorMax = currencyLayoutParent.anchorMax;

        initialized = true;
    }

    protected override void InitPanel()
	{
		localPlayer = globalContext.GetLocalPlayer();
		gameConfigHandler = globalContext.gameConfigHandler;
		rootUI = globalContext.GetRootUI();

		
		leaderboardButton.onClick.AddListener(OnLeaderboardClicked);

        stardusts = 0;
        premium = 0;
        if (localPlayer != null)
        {
            stardusts = globalContext.playerBasicService.GetTotalAvailableCurrencyAmount(localPlayer.player.coreInfo, CurrencyType.Stardusts);
            premium = globalContext.playerBasicService.GetTotalAvailableCurrencyAmount(localPlayer.player.coreInfo, CurrencyType.Premium);
        }

        // Each type is added only if its template exists, so Update's direct lookups assume both
        // are in config.
        AddTopBarElement(CurrencyType.Premium, premium);
		AddTopBarElement(CurrencyType.Stardusts, stardusts);

        // Single shared overlay, so currency changes are animated one after another.
        animatedTopBarElement = Instantiate(animatedCurrencyPrefab);
        animatedTopBarElement.transform.SetParent(animatedCurrencyParent, false);
        animatedTopBarElement.gameObject.SetActive(false);
        currencyAnimator = animatedTopBarElement.GetComponent<CurrencyAnimator>();

        shopPanelButton.onClick.AddListener(OnTopBarButtonClicked);
		settingsButton.onClick.AddListener(() => { OnSettingsButtonClicked(); });
	}


	public void AddNonInteractableClickListener(Action listener)
	{
	    nonInteractableClickActions.Add(listener);
	}

	public void ClearNonInteractableClickListeners()
	{
	    nonInteractableClickActions.Clear();
	}

	private void AddTopBarElement(CurrencyType type, int amount)
	{
 		GameObject topBarElementPrefab = globalContext.prefabPool.LoadPrefab("UI/Panel/TopBarElement");
		GameObject topBarElement = Instantiate(topBarElementPrefab);
		topBarElement.transform.SetParent(currencyLayoutParent, false);
		TopBarElement topBarElementComponent = topBarElement.GetComponent<TopBarElement>();

	    CurrencyTemplate template;
	    if (gameConfigHandler.config.currencies.TryGetValue(CurrencyHelper.CurrencyTemplateId(type), out template))
		{
	        topBarElementComponent.InitDependencies(this.globalContext);
	        topBarElementComponent.Init(template, amount);

	        // Adding the same type twice would throw, since Dictionary.Add rejects duplicate keys.
	        elements.Add(type, topBarElementComponent);
	    }
	}

	private void OnTopBarButtonClicked()
	{	
	    if (interactable)
	    {
            mainDialog.ScrollToPanel(MainDialog.PanelType.Shop, false);
	    }
	    else
	    {
	        for (int i = 0; i < nonInteractableClickActions.Count; i++)
	            nonInteractableClickActions[i]();
	    }
	}


    public void OnSettingsButtonClicked(System.Action onCloseCallback = null)
    {
       if (interactable)
		{
	    	rootUI.ShowPopup<SettingsPopup>("UI/SettingsPopup", false, s =>
			{
		        s.Init();
				if (onCloseCallback != null)
				{
					s.AddCloseAction(onCloseCallback);
				}
	        });
		}
		else
		{
			for (int i = 0; i < nonInteractableClickActions.Count; i++)
				nonInteractableClickActions[i]();
		}
    }

    private void OnLeaderboardClicked()
	{
	    if (interactable)
		{
	    	rootUI.ShowPopup<LeaderBoardPopup>("UI/Leaderboard/LeaderboardPopup", false, l =>
			{
		        l.Init();
		    });
		}
		else
		{
		    for (int i = 0; i < nonInteractableClickActions.Count; i++)
		        nonInteractableClickActions[i]();
		}
	}

	protected override void Update() 
	{
        // Polling stops while any animation runs so the live total does not overwrite the animated
        // value.
        if(localPlayer == null || localPlayer.player == null || currencyChangeRoutine != null || currencyParticleRoutine != null)
			return;
        
		// The player level changes in real time, currency changes are always animated when they happen
		// because currency is something the player can earn and spend.
		stardusts = globalContext.playerBasicService.GetTotalAvailableCurrencyAmount(localPlayer.player.coreInfo, CurrencyType.Stardusts);
		premium = globalContext.playerBasicService.GetTotalAvailableCurrencyAmount(localPlayer.player.coreInfo, CurrencyType.Premium);

        // Throws KeyNotFoundException if either element was not created.
        elements[CurrencyType.Stardusts].UpdateAmount(stardusts);
        elements[CurrencyType.Premium].UpdateAmount(premium);
    }

    public IEnumerator AnimateCurrencyPieces(RectTransform sourceTransform, CurrencyChange currencyChange)
    {
        currencyParticleRoutine = StartCoroutine(AnimateCurrencyPieces_Routine(sourceTransform, currencyChange));

        yield return currencyParticleRoutine;
    }

    IEnumerator AnimateCurrencyPieces_Routine(RectTransform sourceTransform, CurrencyChange currencyChange)
    {
        // A frame first, so the routine never ends inside StartCoroutine, before its handle is stored.
        yield return null;
        while (!initialized)
            yield return null;

        TopBarElement requiredElement;

        if(elements.TryGetValue(currencyChange.currencyType, out requiredElement))
        {
            requiredElement.UpdateAmount(currencyChange.previousValue);
            rootUI.particleAnimator.AddCurrency(sourceTransform, requiredElement.currencyIconTransform, currencyChange);
            // The counter changes only once the particles reach the icon.
            yield return new WaitForSeconds(rootUI.particleAnimator.timeToReachDestination);
            ShowCurrencyChange(new List<CurrencyChange>() { currencyChange });
        }

        currencyParticleRoutine = null;
    }

	public void ShowCurrencyChange(List<CurrencyChange> changedCurrencies)
    {
		// A newer change replaces a running one; the stopped routine never clears the field, so it
		// is reassigned here.
		if (currencyChangeRoutine != null)
			StopCoroutine(currencyChangeRoutine);
			
		currencyChangeRoutine = StartCoroutine(ShowCurrencyChange_Routine(changedCurrencies));
    }

    public IEnumerator ShowCurrencyChangeAndWait(List<CurrencyChange> changedCurrencies)
    {
		if (currencyChangeRoutine != null)
			StopCoroutine(currencyChangeRoutine);
			
		currencyChangeRoutine = StartCoroutine(ShowCurrencyChange_Routine(changedCurrencies));

        yield return currencyChangeRoutine;
    }

    IEnumerator ShowCurrencyChange_Routine(List<CurrencyChange> changedCurrencies)
    {
        // A frame first, so the routine never ends inside StartCoroutine, before its handle is stored.
        yield return null;
        while (!initialized)
            yield return null;

		// set all currencies to previous numbers
        for (int i = 0; i < changedCurrencies.Count; i++)
        {
            TopBarElement barElement;
            CurrencyType currencyType = changedCurrencies[i].currencyType;

            if (elements.TryGetValue(currencyType, out barElement))
            {
                barElement.UpdateAmount(changedCurrencies[i].previousValue);
            }
        }

        // animate all currencies to new values
        for (int i = 0; i < changedCurrencies.Count; i++)
        {
			CurrencyTemplate currencyTemplate;

            if(gameConfigHandler.config.currencies.TryGetValue(
				CurrencyHelper.CurrencyTemplateId(changedCurrencies[i].currencyType), out currencyTemplate)
                && elements.TryGetValue(currencyTemplate.currencyType, out TopBarElement barElement))
            {
                animatedTopBarElement.gameObject.SetActive(true);

                Vector2 animatorPosition = barElement.rectTransform.anchoredPosition;
                // Clamps x so the overlay's right half stays inside its parent, e.g. parent width
                // 400 and overlay width 100 cap x at 350.
                animatorPosition.x = Mathf.Min(animatorPosition.x, animatedCurrencyParent.rect.width - animatedTopBarElement.rectTransform.rect.width / 2f);
                animatedTopBarElement.rectTransform.anchoredPosition = animatorPosition;
                animatedTopBarElement.rectTransform.anchorMin = barElement.rectTransform.anchorMin;
                animatedTopBarElement.rectTransform.anchorMax = barElement.rectTransform.anchorMax;
                animatedTopBarElement.rectTransform.sizeDelta = barElement.rectTransform.sizeDelta;

                animatedTopBarElement.InitDependencies(globalContext);
                animatedTopBarElement.Init(currencyTemplate, changedCurrencies[i].previousValue);

                // Without an animator the counter jumps straight to the new value.
                if (currencyAnimator != null)
                    yield return currencyAnimator.AnimateAndWait(changedCurrencies[i].previousValue, changedCurrencies[i].newValue);

                elements[changedCurrencies[i].currencyType].UpdateAmount(changedCurrencies[i].newValue);

                animatedTopBarElement.gameObject.SetActive(false);
            }
        }

        // Cleared only on normal completion, which lets Update resume polling.
        currencyChangeRoutine = null;
    }
}
