/*
 * Plays the player level-up sequence as one timed coroutine. InitDependencies gathers services,
 * shows the current level template, then starts ShowLevelChange. That routine asks the game logic
 * to level the player up and closes at once on failure. On success it plays the transform
 * animations, rewrites the labels from the new template and spawns animated numbers for the player
 * level and for any minion or tower level that rose. The dialog closes itself once the
 * player-level number has finished, plus a pause.
 */
using snake.game.model;
using System.Collections;
using TMPro;
using UnityEngine;

public class PlayerLevelUpDialog : GameUIDialog
{
	private UserProfile localPlayer; 
    private LocalisationRepository localisationRepository;
    private GameConfigHandler gameConfigHandler;
    private GameLogicHandler gameLogicHandler;
    private common.unity.PrefabPool prefabPool;
    private RootUI rootUi;
    /// <summary>
    /// Holds the current level's template; it is replaced by the next level's template only after
    /// LevelUpPlayer succeeds.
    /// </summary>
    private snake.gameconfig.PlayerLevelTemplate playerLevelTemplate;

    [SerializeField] private TextMeshProUGUI playerLevelText;
    [SerializeField] private TextMeshProUGUI towerLevelText;
    [SerializeField] private TextMeshProUGUI minionLevelText;
    [SerializeField] private SimpleTransformAnimation[] animations;
    [SerializeField] private float animationStartDelay = 1f;
    [SerializeField] private float levelUpDelay = 1f; 
    [SerializeField] private float timeBetweenValueChanges = 0.1f;
    [SerializeField] private float waitTimeBeforeClosing = 1f;

    /// <summary>
    /// Hex colour string, parsed with ColorX.FromHex and applied to the animated player level
    /// number.
    /// </summary>
    private const string playerLevelAnimationColor = "F78700FF";

    public override void InitDependencies(GlobalContext globalContext)
	{
		localPlayer = globalContext.GetLocalPlayer();
        localisationRepository = globalContext.localisationRepository;
        gameConfigHandler = globalContext.gameConfigHandler;
        gameLogicHandler = globalContext.GetGameLogicHandler();
        prefabPool = globalContext.prefabPool;
        rootUi = globalContext.GetRootUI();
        playerLevelTemplate = gameConfigHandler.config.GetPlayerLevelTemplate(localPlayer.player.coreInfo.level);

        ShowPlayerLevel();

        // Stopping earlier coroutines keeps a repeated InitDependencies call from running two
        // level-up sequences on the same dialog.
        StopAllCoroutines();
        StartCoroutine(ShowLevelChange());
    }

	private IEnumerator ShowLevelChange()
	{
        // Captured before levelling so the new template can be compared with them; only a level
        // that rose gets its own animated number.
        int previousTowerLevel = playerLevelTemplate.towerLevel; 
        int previousMinionLevel = playerLevelTemplate.minionLevel;

        // Try level up player
        LevelUpPlayerResult result = gameLogicHandler.LevelUpPlayer(localPlayer.player.coreInfo);

        // Any result other than success closes the dialog without animating, leaving the pre-level
        // values written in InitDependencies.
        if (result != LevelUpPlayerResult.LEVEL_UP_SUCCESS)
        {
            rootUi.CloseDialog(GetDialogID());
            yield break;
        }       
      
        // Set the new level template after successfully leveling up
        playerLevelTemplate = gameConfigHandler.config.GetPlayerLevelTemplate(localPlayer.player.coreInfo.level);
       
        // Animations
        yield return new WaitForSeconds(animationStartDelay);
        for (int i = 0; i < animations.Length; i++) 
            animations[i].Play();
          
        yield return new WaitForSeconds(levelUpDelay);
        
        // Show the new levels
        ShowPlayerLevel();

        var animatedNumberPrefab = prefabPool.LoadPrefab("UI/Common/AnimatedNumber").GetComponent<AnimatedNumber>();
        var playerLevelNumber = Instantiate(animatedNumberPrefab);
        playerLevelNumber.Init(playerLevelText, playerLevelTemplate.playerLevel);
        playerLevelNumber.color = ColorX.FromHex(playerLevelAnimationColor);

        // Minion

        if (playerLevelTemplate.minionLevel > previousMinionLevel)
        {
            yield return new WaitForSeconds(timeBetweenValueChanges);

            var minionNumber = Instantiate(animatedNumberPrefab);
            minionNumber.Init(minionLevelText, playerLevelTemplate.minionLevel);
        }
        
        // Tower

        if (playerLevelTemplate.towerLevel > previousTowerLevel)
        {
            // Each extra number waits timeBetweenValueChanges first; if both levels rose with the
            // default 0.1, the tower number starts about 0.2 s after the player number.
            yield return new WaitForSeconds(timeBetweenValueChanges);

            var towerNumber = Instantiate(animatedNumberPrefab);
            towerNumber.Init(towerLevelText, playerLevelTemplate.towerLevel);
        }

        // Close Dialog
        yield return new WaitForSeconds(playerLevelNumber.animationDuration + waitTimeBeforeClosing);
        rootUi.CloseDialog(GetDialogID());
    }

    private void ShowPlayerLevel() 
    {
        playerLevelText.text = playerLevelTemplate.playerLevel.ToString();
        minionLevelText.text = $"{localisationRepository.GetTranslation("PlayerLevelPrefix")} {playerLevelTemplate.minionLevel.ToString()}";
        towerLevelText.text = $"{localisationRepository.GetTranslation("PlayerLevelPrefix")} {playerLevelTemplate.towerLevel.ToString()}";
    }

    /// <summary>
    /// PlayerProfileArea polls its reference to this dialog until it compares equal to null, which
    /// for a Unity object happens once it is destroyed.
    /// </summary>
    public override bool IsCloseByDestroy()
    {
        return true;
    }

    public override string GetDialogID()
    {
        // The same ID is passed to CloseDialog on both exit paths of ShowLevelChange.
        return "PlayerLevelUpDialog";
    }
}
