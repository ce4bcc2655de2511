/*
 * Shows one map level in a selectable scroll list. It shows the level's name, difficulty label,
 * completion tick and battle mode or boss icon. InitMapLevel looks up the template and asks the
 * progress service whether the level is unlocked and completed. It then routes to the clickable
 * Init or the InitLocked variant, which gets no click callback. All four Init overrides call their
 * base and then refresh the name text, so subclasses can change how the name is shown by
 * overriding ShowMapName.
 */
using snake.gameconfig;
using UnityEngine.UI;
using UnityEngine;
using System;
using TMPro;
using snake.game.model;

public class MapLevelScrollItem : SelectableScrollItem {

    protected LocalisationRepository localisationRepository;
    protected GameConfigHandler gameConfigHandler;
    protected PlayerBattleProgressTO playerBattleProgress;
    protected PlayerHeroesTO playerHeroes;

    [SerializeField]
    protected TextMeshProUGUI mapNameText;
    [SerializeField]
    private TextMeshProUGUI mapDifficultyText;
    [SerializeField]
    private Image completedTick;
    [SerializeField]
    protected Image battleModeIcon;

    protected MapLevelTemplate mapLevelTemplate;

    public bool levelCompleted { get; protected set; }

    /// <summary>
    /// The base initialisation runs first. The methods below also rely on inherited members such as
    /// globalContext and uiHelper.
    /// </summary>
    public override void InitDependencies(GlobalContext globalContext)
    {
        base.InitDependencies(globalContext);
        this.playerBattleProgress = globalContext.GetLocalPlayer().player.battleProgress;
        this.playerHeroes = globalContext.GetLocalPlayer().player.heroes;
        this.gameConfigHandler = globalContext.gameConfigHandler;
        this.localisationRepository = globalContext.localisationRepository;
    }

    /// <summary>
    /// InitDependencies must have run. The level ID must resolve to a template, because the lines
    /// below dereference it without a null check.
    /// </summary>
    public virtual void InitMapLevel(string mapLevelId, Action<string> onClicked, int difficulty)
    {
        this.mapLevelTemplate = gameConfigHandler.config.GetMapLevelById(mapLevelId);
        
        unlocked = IsUnlocked();
        levelCompleted = globalContext.playerBattleProgressService.IsMapLevelCompleted(playerBattleProgress, mapLevelTemplate);

        bool isBossLevel = false;
        // A level counts as a boss level only if the map says so and at least one boss snake is
        // listed. The icon comes from the first boss.
        if (mapLevelTemplate.IsBossMap() && mapLevelTemplate.bossSnake != null && mapLevelTemplate.bossSnake.Count > 0) {
            isBossLevel = true;
            uiHelper.SetBossIcon(mapLevelTemplate.bossSnake[0].bossProfileIcon, battleModeIcon);
        }
        // The icon hides only for a completed non-boss level. A completed boss level keeps showing
        // its boss icon.
        battleModeIcon.enabled = !levelCompleted ||  isBossLevel;
        // Difficulty is an index into UILabelConstants.Difficulties, so it must lie within that
        // array's bounds.
        mapDifficultyText.text = localisationRepository.GetTranslation(UILabelConstants.Difficulties[difficulty]);
        // The tick needs both conditions, so a completed but locked level shows no tick.
        completedTick.gameObject.SetActive(levelCompleted && unlocked);
        
        selected = false;

        // Locked levels are initialised with a null callback, so clicking them invokes nothing
        // from here.
        if (unlocked) {
            Init(mapLevelId, onClicked);
        }
        else {
            InitLocked(mapLevelId, null);
        }
    }

    public override void Init(string mapLevelId, Action<string> onClicked) {
        base.Init(mapLevelId, onClicked);
        ShowMapName(id);
    }

    public override void Init(string spriteSheetName, string spriteName, string id, Action<string> OnClicked)
    {
        base.Init(spriteSheetName, spriteName, id, OnClicked);
        ShowMapName(id);
    }

    public override void InitLocked(string id, Action<string> onClicked) {
        base.InitLocked(id, onClicked);
        ShowMapName(id);
    }

    public override void InitLocked(string spriteSheetName, string spriteName, string id, Action<string> OnClicked)
    {
        base.InitLocked(spriteSheetName, spriteName, id, OnClicked);
        ShowMapName(id);
    }

    private bool IsUnlocked() {
        return globalContext.playerBattleProgressService.IsMapLevelUnlocked(playerBattleProgress, mapLevelTemplate);
    }

    /// <summary>
    /// Virtual so subclasses can show a different name for the same ID.
    /// </summary>
    protected virtual void ShowMapName(string id) {
        mapNameText.text = localisationRepository.GetMapLevelName(id);
    } 


}
