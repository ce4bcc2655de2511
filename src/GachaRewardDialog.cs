/*
 * Plays the gacha opening sequence and steps the player through its rewards, one click at a time.
 * Start launches the intro coroutine. LoadGacha supplies the 3D gacha model that the intro
 * animates. ShowGachaData stores the server result and wires up the background button. The intro
 * waits for both its set length and that result before it reveals the first reward. Each later
 * click on the background shows the next reward, then a staggered overview of all rewards, then
 * leaves. Currencies come first and unlocked icons after them, tracked by one shared index.
 * Leaving can also hand off to tutorial dialogs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using common.unity;
using snake.game.model;
using snake.gameconfig;
using snake.model.tutorial;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GachaRewardDialog : GameUIDialog
{
    PrefabPool prefabPool;
    GlobalContext globalContext;
    RootUI rootUI;
    UserProfile localPlayer;
    GameLogicHandler gameLogicHandler;
    LocalisationRepository localisationRepository;
    GameConfigHandler gameConfigHandler;
    
    /// <summary>
    /// Seconds the intro waits before it may show the first reward. The reward still waits for the
    /// server result if that arrives later.
    /// </summary>
    [SerializeField] float introAnimationLength = 1f;
    /// <summary>
    /// Minimum seconds a reward stays up before a click may move on to the next reward or the
    /// overview. Earlier clicks are ignored, not queued.
    /// </summary>
    [SerializeField] float minRewardDisplayTime = 1f;


    [SerializeField] TextMeshProUGUI remainingRewardsText;
    [SerializeField] GameObject remainingRewardsObject;

    [SerializeField] SoundEffectController soundEffectController;
    [SerializeField] GameObject[] particlesToRefresh;


    [Header("Gatcha Animation")]
    [SerializeField] SimpleTransformAnimation[] introTransformAnimations;
    [SerializeField] Animator[] introAnimations;
    [SerializeField] RectTransform gacha3DParent;
    GachaReward3DView gachaAnimationInstance;
    [SerializeField] UIMeshAnimated uiGacha;
    /// <summary>
    /// Non-null while the intro runs. OnClick ignores clicks until PlayIntroAnimation clears it.
    /// </summary>
    Coroutine introAnimationRoutine = null;
    const string IntroAnimationName = "appear";

    [Header("Reward Element Animation")]
    [SerializeField] SimpleTransformAnimation[] rewardElementTransformAnimations;
    [SerializeField] Animator[] rewardElementAnimations;
    [SerializeField] GachaRewardElementDetail mainGachaRewardElement;
    float timeLastRewardShown;
    const string ShowRewardAnimationName = "showReward";

    [Header("Unlocking Heroes")]
    [SerializeField] UIHeroController uiHeroController;
    [SerializeField] GameObject[] unlockHeroObjects;
    [SerializeField] Animator unlockHeroAnimator;
    [SerializeField] TextMeshProUGUI unlockedText;

    [Header("Overview")]
    [SerializeField] SimpleTransformAnimation[] overviewAnimations;
    [SerializeField] GameObject overviewArea;
    [SerializeField] Transform overviewParent;
    [SerializeField] TextMeshProUGUI overviewTitleText;
    const float timeBetweenOverviewElements = 0.05f;
    const string OverviewAnimationName = "overview";
    
    [Space]
    [SerializeField] Button backgroundButton;
    
    /// <summary>
    /// Set by ShowGachaData. PlayIntroAnimation polls it every frame once the intro delay has
    /// passed.
    /// </summary>
    bool serverResponseReceived = false;
    /// <summary>
    /// Hero template ids the player has newly unlocked. An id is removed once its hero piece has
    /// been shown as an unlock, so further pieces of that hero show as plain currency.
    /// </summary>
    HashSet<string> newHeroes;
    List<Currency> currencies;
    List<string> unlockedIcons;
    
    
    /// <summary>
    /// Position in the combined reward sequence. Values below currencies.Count index currencies,
    /// and later values index unlockedIcons at this value minus currencies.Count. It is incremented
    /// after each reward is shown, so it also counts the rewards already revealed.
    /// </summary>
    int currencyRewardIndex = 0;

    protected override void Start()
    {
        base.Start();
        globalContext.uiHelper.AddHexagonBackground(transform);

        overviewTitleText.text = localisationRepository.GetTranslation("Overview_GachaReward");
        overviewArea.SetActive(false);
        mainGachaRewardElement.gameObject.SetActive(false); // hardcoded initial state

        // start the intro animation
        introAnimationRoutine = StartCoroutine(PlayIntroAnimation());
    }

    public override void InitDependencies(GlobalContext globalContext)
    {
        prefabPool = globalContext.prefabPool;
        this.globalContext = globalContext;
        this.rootUI = globalContext.GetRootUI();
        this.localPlayer = globalContext.GetLocalPlayer();
        this.gameLogicHandler = globalContext.GetGameLogicHandler();
        this.localisationRepository = globalContext.localisationRepository;
        this.gameConfigHandler = globalContext.gameConfigHandler;

        mainGachaRewardElement.InitDependencies(globalContext);
        soundEffectController.Init(globalContext.GetLocalPlayer());
        uiHeroController.InitDependencies(globalContext);

        // The unlock widgets start hidden. ShowGachaReward turns them on only for a hero or skin
        // unlock.
        for (int i = 0; i < unlockHeroObjects.Length; ++i)
            unlockHeroObjects[i].SetActive(false);
    }

    public void LoadGacha(GatchaTemplate gachaTemplate)
    {
        // Loads this gacha's 3D model from Resources by the template's prefab name.
        var prefab = Resources.Load<GachaReward3DView>("UI/Gatcha/" + gachaTemplate.prefab);

        // A model from an earlier call is kept if its name matches the loaded prefab's name.
        // Otherwise it is destroyed before the new one is created.
        if (gachaAnimationInstance != null)
        {
            if (gachaAnimationInstance.name == prefab.name)
                return;

            Destroy(gachaAnimationInstance.gameObject);
        }

        if (prefab != null)
        {
            gachaAnimationInstance = Instantiate(prefab) as GachaReward3DView;

            gachaAnimationInstance.transform.SetParent(gacha3DParent, false);
            // Points the UI mesh component at the model's skinned mesh renderer so the model is
            // drawn in the dialog.
            uiGacha.SetSkinnedMeshRenderer(gachaAnimationInstance.skinnedMeshRenderer);
            uiGacha.UseTargetRendererTexture();
        }

        // there is particle on gacha use alpha to mask, and the mask doesn't take into effect before "gacha skinnedMeshRenderer" assign to "hero renderer", 
        // so to refresh the particle any "OnWillRenderObject" called and to see if it refresh in runtime
        StartCoroutine(RefreshParticles());
    }

    private IEnumerator RefreshParticles()
    {
        // The first frame is skipped so the mesh assignment above takes effect first. Each listed
        // object is then switched off and back on, one after another, one second apart. With three
        // objects, the last one is back on about three seconds after the call.
        yield return null;
        for (int i = 0; i < particlesToRefresh.Length; i++)
        {
            particlesToRefresh[i].gameObject.SetActive(false);

            yield return new WaitForSeconds(1);
            particlesToRefresh[i].gameObject.SetActive(true);
        }
    }


    public void ShowGachaData(List<Currency> rewardedCurrencies, List<string> unlockedIcons, List<string> newHeroes)
    {
        // With no currencies and no icons there is nothing to reveal, so the dialog leaves at once
        // and the click handler is never wired. New heroes alone don't keep it open.
        if (rewardedCurrencies.Count == 0 && unlockedIcons.Count == 0)
        {
            Leave();
            return;
        }

        serverResponseReceived = true;
        this.currencies = rewardedCurrencies;
        this.unlockedIcons = unlockedIcons;
        // Copied into a set so ShowGachaReward can test and remove ids as heroes are shown.
        this.newHeroes = new HashSet<string>(newHeroes);

        // Clicks start advancing rewards only once the server data is stored, since OnClick reads
        // the stored lists.
        backgroundButton.onClick.AddListener(this.OnClick);
    }

    #region Intro Animation

    /// <summary>
    /// Hides the reward widgets and the UI gacha for one frame, then starts every intro animation
    /// along with the 3D model's appear trigger. By then gachaAnimationInstance must already be set
    /// by LoadGacha. After introAnimationLength seconds it keeps waiting frame by frame for the
    /// server result. It then shows the first reward and clears introAnimationRoutine so clicks are
    /// accepted.
    /// </summary>
    private IEnumerator PlayIntroAnimation()
    {
        mainGachaRewardElement.gameObject.SetActive(false);
        remainingRewardsObject.SetActive(false);
        uiGacha.gameObject.SetActive(false);
        yield return null;
        uiGacha.gameObject.SetActive(true);

        for (int i = 0; i < introTransformAnimations.Length; ++i)
            introTransformAnimations[i].Play(IntroAnimationName);
        for (int i = 0; i < introAnimations.Length; ++i)
            introAnimations[i].SetTrigger(IntroAnimationName);

        gachaAnimationInstance.animator.SetTrigger(IntroAnimationName);

        yield return new WaitForSeconds(introAnimationLength);

        while (!serverResponseReceived)
            yield return null;

        ShowGachaReward();
        introAnimationRoutine = null;
    }

    #endregion
    #region Reward Animations

    /// <summary>
    /// Reveals the reward at currencyRewardIndex. Each time, it triggers the model's open animation
    /// and the reward element animations and chooses how to present the reward. It then advances
    /// the index and records the time used for the click delay.
    /// </summary>
    private void ShowGachaReward()
    {
        mainGachaRewardElement.gameObject.SetActive(true);
        remainingRewardsObject.SetActive(true);
        var animateHeroUnlocked = false;

        // disable hero unlocked text
        for (int i = 0; i < unlockHeroObjects.Length; ++i)
            unlockHeroObjects[i].SetActive(false);

        gachaAnimationInstance.animator.SetTrigger("open");

        for (int i = 0; i < rewardElementTransformAnimations.Length; ++i)
            rewardElementTransformAnimations[i].Play(ShowRewardAnimationName);
        for (int i = 0; i < rewardElementAnimations.Length; ++i)
            rewardElementAnimations[i].SetTrigger(ShowRewardAnimationName);

        if (currencyRewardIndex < currencies.Count)
        {
            var currencyTemplateId = currencies[currencyRewardIndex].currencyTemplateId;
            var currencyTemplate = gameConfigHandler.config.currencies[currencyTemplateId];

            // if it's the hero piece, display the hero unlocked in a special way
            if (currencyTemplate.currencyType == CurrencyType.HeroPiece
                && newHeroes.Contains(currencyTemplate.bindToTemplateId))
            {
                animateHeroUnlocked = true;
                mainGachaRewardElement.ShowNewHero(currencyTemplate.bindToTemplateId);
                // Removing the id means only the first piece of a newly unlocked hero gets the
                // unlock presentation. This branch shows the hero through ShowNewHero instead of
                // InitCurrency.
                newHeroes.Remove(currencyTemplate.bindToTemplateId);
                uiHeroController.ShowHero(currencyTemplate.bindToTemplateId);
                unlockedText.text = localisationRepository.GetTranslation("HeroUnlocked_GachaReward");
            }
            else if (currencyTemplate.currencyType == CurrencyType.SkinPiece)
            {
                SkinTemplate skinTemplate;
                if (gameConfigHandler.config.skins.TryGetValue(currencyTemplate.bindToTemplateId, out skinTemplate))
                {
                    var count = globalContext.playerBasicService.GetTotalAvailableCurrencyAmount(localPlayer.player.coreInfo, currencyTemplate.currencyType, currencyTemplate.bindToTemplateId);
                    var skinLookup = gameConfigHandler.config.GetSkinLookupDictionary();
                    var heroTemplate = skinLookup[currencyTemplate.bindToTemplateId];
                    var playerHero = localPlayer.player.heroes.GetUnlockedHeroByTemplateId(heroTemplate.id);
                    // The skin unlock presentation plays only when the player's unlocked hero owns
                    // the skin. A skin piece whose hero the player doesn't have shows only as
                    // currency.
                    var unlockedSkin = playerHero != null && playerHero.unlockedSkinIds.Contains(skinTemplate.id);
                    if (unlockedSkin)
                    {
                        uiHeroController.ShowHero(heroTemplate.id, skinTemplate.id);
                        animateHeroUnlocked = true;
                        unlockedText.text = localisationRepository.GetTranslation("SkinUnlocked_GachaReward");
                    }
                }

                // The currency itself is shown whether or not the skin unlock presentation plays.
                mainGachaRewardElement.InitCurrency(currencies[currencyRewardIndex]);
            }
            else
            {
                mainGachaRewardElement.InitCurrency(currencies[currencyRewardIndex]);
            }
        }
        else if (currencyRewardIndex - currencies.Count < unlockedIcons.Count)
        {
            // Icons follow the currencies. With 3 currencies, index 3 shows unlockedIcons[0] and
            // index 4 shows unlockedIcons[1].
            mainGachaRewardElement.InitIcon(unlockedIcons[currencyRewardIndex - currencies.Count]);
        }

        // The unlock widgets and animations play only for a new hero or an owned skin. Otherwise
        // the animator's showUnlockedHero flag is set to false for this reward.
        if (animateHeroUnlocked)
        {
            for (int i = 0; i < unlockHeroObjects.Length; ++i)
                unlockHeroObjects[i].SetActive(true);

            uiHeroController.hero3DAnimator.SetTrigger("level-up");
            unlockHeroAnimator.SetBool("showUnlockedHero", true);
            unlockHeroAnimator.SetTrigger("showHeroTrigger");
        }
        else
        {
            unlockHeroAnimator.SetBool("showUnlockedHero", false);
        }

        currencyRewardIndex++;
        timeLastRewardShown = Time.time;

        // update the remaining rewards number
        var numRewardsRemaining = currencies.Count + unlockedIcons.Count - currencyRewardIndex;
        // Computed after the increment. With 3 currencies and 2 icons, showing the first reward
        // leaves the index at 1 and displays 4, and showing the last reward displays 0.
        remainingRewardsText.text = numRewardsRemaining.ToString();
    }

    private void ShowOverview()
    {
        // Builds a fresh reward element for each currency and each icon under overviewParent, in
        // the same order as the click-through. The reused main element is hidden, and the new
        // elements are passed to ShowOverview_Routine to be revealed.
        var overviewElements = new List<GachaRewardElement>(currencies.Count + unlockedIcons.Count);

        for (int i = 0; i < overviewAnimations.Length; ++i)
            overviewAnimations[i].Play(OverviewAnimationName);

        mainGachaRewardElement.gameObject.SetActive(false);
        overviewArea.SetActive(true);
        remainingRewardsObject.SetActive(false);

        // populate and hide overview elements
        for (int i = 0; i < currencies.Count; ++i)
        {
            GameObject prefab = prefabPool.LoadPrefab("UI/Gatcha/GachaRewardElement");
            GameObject go = GameObject.Instantiate(prefab);
            var element = go.GetComponent<GachaRewardElement>();
            element.transform.SetParent(overviewParent, false);

            element.InitDependencies(globalContext);
            element.InitCurrency(currencies[i]);
            overviewElements.Add(element);
        }

        for (int i = 0; i < unlockedIcons.Count; ++i)
        {
            GameObject prefab = prefabPool.LoadPrefab("UI/Gatcha/GachaRewardElement"); ;
            GameObject go = GameObject.Instantiate(prefab);
            var element = go.GetComponent<GachaRewardElement>();
            element.transform.SetParent(overviewParent, false);

            element.InitDependencies(globalContext);
            element.InitIcon(unlockedIcons[i]);
            overviewElements.Add(element);
        }

        StartCoroutine(this.ShowOverview_Routine(overviewElements));
    }

    /// <summary>
    /// Hides every element's children at the end of the frame, then reveals the elements in order
    /// on a timer.
    /// </summary>
    private IEnumerator ShowOverview_Routine(List<GachaRewardElement> elements)
    {
        // there appears to be a bit of time that is allowed for initialization,
        // so the children shouldn't be disabled yet (but they do initialize in this frame 
        // in which case we can just disable them without first waiting one frame

        // ensure all children are disabled
        yield return new WaitForEndOfFrame();
        foreach (var element in elements)
        {
            foreach (Transform child in element.transform)
                child.gameObject.SetActive(false);
        }

        // show one element after the other
        var startTime = Time.time;
        var next = 0;
        while (next < elements.Count)
        {
            // Counts the elements due by elapsed time. After 0.12 seconds, floor(0.12 / 0.05)
            // gives 2, so elements 0 and 1 are showing. The first element appears only after 0.05
            // seconds. Because the count follows elapsed time rather than counting waits, a slow
            // frame catches up by showing several elements at once.
            var numElementsToActivate = Mathf.FloorToInt((Time.time - startTime) / timeBetweenOverviewElements);

            while (next < elements.Count && next < numElementsToActivate)
            {
                var element = elements[next];
                foreach (Transform child in element.transform)
                    child.gameObject.SetActive(true);
                ++next;
            }

            yield return new WaitForSeconds(timeBetweenOverviewElements);
        }
    }

    /// <summary>
    /// Advances the click-through in a fixed order: ignored during the intro, then the next reward,
    /// then the overview, then leave. The next reward and the overview both wait out
    /// minRewardDisplayTime since the last reward. Leaving from the overview has no delay.
    /// </summary>
    private void OnClick()
    {
        if (introAnimationRoutine != null)
        {
            // ignore the click, we're still in the intro animation
            return;
        }
        else if (currencyRewardIndex < currencies.Count + unlockedIcons.Count)
        {
            if (Time.time >= timeLastRewardShown + minRewardDisplayTime)
                ShowGachaReward();
        }
        else
        {
            if (!overviewArea.activeSelf)
            {
                if (Time.time >= timeLastRewardShown + minRewardDisplayTime)
                    ShowOverview();
            }
            else
            {
                Leave();
            }
        }
    }

    #endregion

    private void Leave()
    {
        this.Close();

        // Notify the tutorial dialog if it exists
        var uiTutorialDialog = this.rootUI.GetDialog("UITutorialDialog");

        // The second check also rejects a destroyed Unity object whose reference is still held,
        // since Unity's Equals treats such an object as null.
        if (uiTutorialDialog != null && !uiTutorialDialog.Equals(null))
        {
            var comp = uiTutorialDialog.GetComponent<UITutorialDialog>();
            comp.OnGatchaCollected();
        }

        // Start first time skill level up passive tutorial
        if (localPlayer.HasFinishedTutorial() && !localPlayer.HasFinnishedPassiveTutorial(PassiveTutorialStage.FirstTimeSepllLevelUp))
        {
            // The passive spell tutorial opens only when three conditions hold: the main tutorial
            // is finished, this passive stage isn't, and some hero can have a spell upgraded. A
            // null or empty hero id skips it.
            var heroId = PlayerHeroHelper.GetFirstHeroAvailableToUpgradeSpell(this.gameLogicHandler, this.localPlayer);

            if (!string.IsNullOrEmpty(heroId))
            {
                var tutorialDialog = this.rootUI.ShowDialogByDefault<UITutorialDialog>("UI/Tutorial/UITutorial");
                tutorialDialog.PassiveHeroSpellUpgrade(heroId);
            }
        }
    }

#region UIDialog
    
    public override string GetDialogID()
    {
        return "GatchaRewardDialog";
    }
     
    /// <summary>
    /// Returns true, so the dialog is treated as destroyed rather than hidden when it closes.
    /// </summary>
    public override bool IsCloseByDestroy()
    {
        return true;
    }

#endregion
}
