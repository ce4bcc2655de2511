/*
 * Holds the game's shared settings as compile-time constants, along with a few static fields, a
 * dictionary and an array that can be changed at run time, and a small queue helper. The values
 * cover numeric simulation and UI settings, hex colour strings, prefab and resource paths, file
 * names, identifier strings and sentinel ids. PositionAccuracy is the fixed-point scale that
 * LongPosition multiplies and divides by, so it ties this class to all position maths. The
 * compiler inlines constants into every caller, so changing one needs the code that uses it
 * rebuilt. The static fields, by contrast, are one mutable copy shared by the whole process.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using snake.gameconfig;
using UnityEngine;
using UnityEngine.Events;



/// <summary>
/// keeps track of the list of constants used in both UI and Binary - stop hardcoding settings in code and keep them here.
/// 
/// some instance certain settings cannot be alter due to special usage in code (following naming conventions)
/// </summary>
public static class GameConfigConstants
{
    /// <summary>
    /// client version should always be same as the version set in project settings
    /// </summary>
    public const string CLIENT_VERSION = "1.0.28.9";
    /// <summary>
    /// The store URL further down repeats this text inside its own literal instead of building on
    /// this constant, so the two must be edited together.
    /// </summary>
    public const string APPSTORE_APP_ID = "YOUR_APPSTORE_APP_ID";

    public const int MaxNumOfHeroesPerDeck = 3;
    public const int MaxDiffVersions = 2;
    /// <summary>
    /// Global movement and dash distance multiplier for all  Heroes
    /// </summary>
    public const int HeroDistance = 1000;
    /// <summary>
    /// Declared as long while its neighbours are int, so expressions that use it are computed in
    /// 64-bit arithmetic.
    /// </summary>
    public const long HeroAttackAngle = 707;
    /// <summary> represents how accurate the positions are in comparison. </summary>
    public const int PositionAccuracy = 1000;

    /// <summary>
    /// default background squared tile size
    /// </summary>
    public const int mapTileSize = 1000;

    public const int startBattleMsDelay = 3000;


    /// <summary>   Defines the id of NPC. THIS VARIABLE CAN NOT BE CHANGED DUE TO SPECIFIC LOGIC HARDCODE IN SERVER </summary>
    public const int NpcPlayerId = 0;

    /// <summary>
    /// local player variant texture color for a hero DO NOT CHANGE VARIABLE value, sequence matter
    /// </summary>
    public const string LocalPlayerColor = "29ABE2FF";

    /// <summary>
    /// enemy player variant texture color for a hero DO NOT CHANGE VARIABLE value, sequence matter
    /// </summary>
    public const string EnemyPlayerColor = "C1272DFF";
    /// <summary>
    /// Colours in this class come as '#RRGGBB' or '#RRGGBBAA'. Those ending in an FF or 00 pair set
    /// alpha explicitly, and TransparentColor is fully transparent.
    /// </summary>
    public const string WhiteColor = "#FFFFFF";
    public const string GreenColor = "#26FF00FF";
    public const string AmberColor = "#FAAF40FF";
    public const string RedColor = "#BC1E2DFF";
    public const string TransparentColor = "#00000000";

    public const int MinimapTileSizeInPixels =  8;
    public const int MinimapMaxHorizontalTiles = 25;

    public const int InventorySpellSlots = 3;

    public const int TeleportTicks =  5;

    public const float HeroViewPositionLerpMult =  0.2f;

    public const int MinimumSnakeSpeed =  1;
    public const int MinimumReachDistance =  250;

    public const int NumOfTicksPerMinute = 3529;
    /// <summary>
    /// Because these are const bools, setting one to false makes the branches it guards unreachable
    /// at compile time rather than acting as a run-time switch.
    /// </summary>
    public const bool IsHeroBorderCollisionOn = true;
    public const bool AutomaticEmojis = true;
    public const int MaxSpellsPerHero = 2;
    public const int MaxSpellPercentageAttackingPower = 100;
    public const int MaxPercentageHeroStats = 100;
    public const int MaxBattleEventBatchSize = 10;

    /// <summary>
    /// Static rather than const, so it can be reassigned at run time and every reader in the
    /// process sees the new value. The outline colours that follow are fixed at compile time.
    /// </summary>
    public static float SpawnHeroOutlineWidth = 0.05f;
    public const string MySelfOutlineColor = "#51ff00";
    public const string MySelfWarningOutlineColor = "#f2f210";
    public const string MyTeamOutlineColor = "#00edff";
    public const string EnemyTeamOutlineColor = "#f44177";

    /// <summary>
    /// Built once, when the class is first used, and shared. Common reuses WhiteColor, while the
    /// other three rarities carry their own hex strings. Only these four keys exist, so reading any
    /// other rarity through the indexer throws KeyNotFoundException. Because the field is a mutable
    /// static, entries added or replaced at run time are seen everywhere.
    /// </summary>
    public static Dictionary<CurrencyRarity, string> RarityColors = new Dictionary<CurrencyRarity, string> { 
        { CurrencyRarity.Common, WhiteColor }, 
        { CurrencyRarity.Rare, "#15e9ff"}, 
        { CurrencyRarity.Epic, "#ff83fc"}, 
        { CurrencyRarity.Legendary, "#ffa300"}
    };

    public const string MySelfHealthBarColor = "#51ff00";
    public const string MyTeamHealthBarColor = "#00edff";
    public const string EnemyHealthBarColor = "#f44177";

    /// <summary>
    /// Holds three entries, the same count as InventorySpellSlots, all set to the same colour.
    /// Reading index 3 or above throws IndexOutOfRangeException, and both the field and its
    /// elements can be replaced at run time.
    /// </summary>
    public static string[] ColorSpellsAreas = new string[]{
        "#1AB8F3",
        "#1AB8F3",
        "#1AB8F3"
    };

    /// <summary>
    /// Minus one marks "no snake" here and, below, "no hero", "no tick" and "no mapped player";
    /// NpcPlayerId at 0 is an id in its own right, not one of these markers.
    /// </summary>
    public const int EmptySnakeId = -1;
    public const int EmptyHeroId = -1;

    public const int NoTick = -1;

    /// <summary>
    /// Not the same sentinel as InvalidMappedPlayerId (-99999) further down, so the two values must
    /// not be swapped in comparisons.
    /// </summary>
    public const int EmptyMappedPlayerId = -1;

    /// <summary>
    /// Default time
    /// </summary>
    public const long DefaultSimulatedPlayerSpellAreaCheck = 6 * 1000; //6 seconds


    /// <summary>
    /// Sheet names are bare names with no folder or extension, unlike the prefab paths below.
    /// </summary>
    public const string SpellSheetName = "SpellIcons";
    public const string HeroIconSheetName = "HeroIcons";
    public const string AllianceAndPlayersProfileSheetName = "AllianceAndPlayerIcons";
    public const string CommonUISheetName = "CommonUI";
    public const string GameTileSheetName = "GameTiles";
    public const string HeroStatSheetName = "HeroProfilePopup";
    public const string WorldMapNodeSheetName = "WorldMapNodeImages";
    public const string TutorialSpritesheetName = "TutorialSheet";
    public const string HomeSheetName = "HomeScreen";
    public const string PopupsSheetName = "Popups";

    public const float timeBetweenCurrencyParticles = 0.3f;
    /// <summary>
    /// Folded at compile time to 2000 ms.
    /// </summary>
    public const int DefaultEffectDurationMS = 1000 * 2;
    /// <summary>
    /// Distinct from EmptyMappedPlayerId (-1), so an invalid mapping and an empty one compare
    /// differently.
    /// </summary>
    public const int InvalidMappedPlayerId = -99999;
    public const int DizzyIndicatorDelayMS = 500;
    public const string DefaultAllianceBadgeId = "LightningStrikes";
    public const string DefaultAllianceSpriteName = "Lightning-Strikes_C";
    public const string EmptyPlayerProfileName = "emptyPlayer";
    public const string DefaultSkinId = "DefaultSkin";
    public const string SelectedListItemSprite = "Graphic_Scroll_Item_Selected";
    public const string CurrencyXPId = "PlayerXP";
    public const string AllyProjectileColor = "#00edff";
    public const string EnemyProjectileColor = "#f44177";
    public const int NoRescheduleAction = -1;
    public const string EnemyMinimapHealingTileColor = "#425923";
    public const string AllyMinimapHealingTileColor = "#a3f441";
    public const string EssenceItemColor = "6be8ff";
    public const string EnemyMinimapTowerColor = "#ce3737";
    public const string AllyMinimapTowerColor = "#28d4e0";

    public const float soundEffectVolume = 0.6f;

    #region Prefabs UI path
    /// <summary>
    /// Paths ending in '/', such as this one, Gacha3DModelPath and SoundEffectsPath, read as folder
    /// prefixes for a name to be appended to. The others name a single prefab and carry no file
    /// extension.
    /// </summary>
    public const string HEROES_PATH = "World/Heroes/";
    public const string HERO3DView_PATH = "World/Hero3DView";
    /// <summary>
    /// A bare name rather than a path, unlike the constants around it.
    /// </summary>
    public const string HERO_FROZEN_VFX = "freeze-vfx";

    /// <summary>
    /// Ends with a colon, so an id appended directly after it stays separated from the prefix text.
    /// </summary>
    public const string DestructibleObstacleNGCollidablePrefixId = "DestructibeObstacleNG:";

    public const string DevLoginUI = "UI/DevLoginDialog";
    public const string LoginUI = "UI/LoginDialog";

    public const string LoadingGameConfigUI = "UI/LoadingGameConfigDialog";
    public const string Gacha3DModelPath = "UI/Gatcha/";

    public const string MessageDialog = "UI/MessageDialog";
    public const string RespawnDialog = "UI/RespawnDialog";
    public const string MaintenanceDialog = "UI/MaintenanceDialog";

    public const string BattleResultDialog = "UI/BattleResult/NewBattleResultDialog/BattleResultDialog";
    public const string BattleCelebrationDialog = "UI/BattleResult/BattleCelebrationDialog";
    public const string PlayerResultUI = "UI/BattleResult/PlayerResultUI";
    public const string MatchOverTransitionDialog = "UI/BattleResult/MatchOverTransitionDialog";

    public const string DialogBackground = "UI/Background/Background";
    public const string LoadingSpinner = "UI/Common/LoadingSpinner";

    public const string HeroProfilePopup = "UI/HeroProfile/HeroProfilePopup";
    public const string LeaderboardPopup = "UI/Leaderboard/LeaderboardPopup";
    public const string QuestBoardPopup = "UI/QuestsBoard/QuestsBoardPopup";
    public const string ConfirmationPopup = "UI/ConfirmationPopup";


    public const string CreateRoomPopup = "UI/MatchmakingRoom/CreateRoomPopup";
    public const string ConfirmationPurchasePopup = "UI/ConfirmationPurchasePopup";
    public const string ReplayPopup = "UI/Replay/ReplayPopup";
    public const string PlayerProfilePopup = "UI/PlayerProfile/PlayerProfilePopup";
    public const string PlayerProfileImagePopup = "UI/PlayerProfile/PlayerProfileImagePopup";
    public const string ChangePlayeNamePopup = "UI/PlayerProfile/ChangePlayerNamePopup";

    public const string ReplayLoadingDialog = "UI/Replay/ReplayLoadingDialog";

    public const string SpellStatsDialog = "UI/Spell/SpellStatsDialog";
    public const string SpellStatsPopup = "UI/HeroProfile/SpellStatsPopup";

    public const string PopupDialog = "UI/PopupDialog";
    public const string SmallPopupDialog = "UI/SmallPopupDialog"; 
    public const string OverlappingPopupDialog = "UI/OverlappingPopupDialog";
    public const string MessagesPopup = "UI/MessageUI/MessagesPopup";
    public const string IconSelectionPopup = "UI/IconSelectPopup";

    public const string SettingsPopup = "UI/SettingsPopup";

    public const string GachaPurchaseConfirmation = "UI/Gatcha/GachaPurchaseConfirmation";

    public const string CoopRoomListDialog = "UI/Coop/CoopRoomListDialog";
    public const string CoopRoomListPopup = "UI/Coop/CoopRoomListPopup";
    public const string CreateCoopTeamPopup = "UI/Coop/CreateCoopTeamPopup";

    public const string WaitingToStartDialog = "UI/WaitingToStart/WaitingToStartDialog";
    public const string VersusPlayer = "UI/WaitingToStart/VersusPlayer";
    public const string RejoinDialog = "UI/WaitingToStart/RejoinBattleDialog";
    public const string BattleHud = "UI/BattleHud/BattleHud";
    public const string MinionInfoUI = "UI/BattleHud/MinionInfoUI";
    public const string BossInfoUI = "UI/BattleHud/BossInfoUI";
    public const string ReviveUI = "UI/BattleHud/RevivePvE";
    public const string ReviveTutorialUI = "UI/Tutorial/ReviveTutorial";
    public const string UITransitionDialog = "UI/WaitingToStart/UITransitionDialog";

    public const string AnimatedNumberUI = "UI/Common/AnimatedNumber";
    public const string UpgradableBarGreen = "UI/Common/UpgradableBarGreen";

    public const string boostedCurrencyPath = "UI/CurrencyBoosts/";

    public const string MainUI = "UI/MainDialog";
    public const string MenuBarPanelUI = "UI/Panel/MenuBar";
    public const string TopBarPanelUI = "UI/Panel/TopBar";
    public const string TopBarElementUI = "UI/Panel/TopBarElement";
    public const string MapPanelUI = "UI/Panel/AdventureMapPanel";
    public const string PvPMapPanelUI = "UI/Panel/PvPMapPanel";
    public const string ExperienceTabUI = "UI/Panel/ExperienceTab";
    public const string PVPBattlePopup = "UI/MapPanel/PVPBattlePopup";
    public const string PVEBattlePopup = "UI/MapPanel/PVEBattlePopup";
    public const string HeroesDeckPanelUI = "UI/Panel/BattleDeckPanel";
    public const string ShopPanelUI = "UI/Panel/ShopPanel";
    public const string AlliancePanelUI = "UI/Panel/AlliancePanel";
    public const string TournamentPanelUI = "UI/Panel/TournamentPanel";
    public const string GachaPanelUI = "UI/Panel/GachaPanel";
    public const string AllianceMembersPopupUI = "UI/Alliance/AllianceMembersPopup";

    public const string ProductBundleUI = "UI/Shop/BundlePurchaseDialog";

    public const string MatchmakingRoomDialogUI = "UI/MatchmakingRoom/MatchmakingRoomDialog";
    public const string MatchmakingRoomPlayer = "UI/MatchmakingRoom/MatchmakingRoomPlayer";
    public const string WaitingForPlayersDialogUI = "UI/BattleWaitingLobby/WaitingforPlayersDialog";

    public const string GachaRewardUI = "UI/Gatcha/GachaRewardDialog";
    public const string GachaRewardElementUI = "UI/Gatcha/GachaRewardElement";

    public const string LeaderboardElementUI = "UI/Leaderboard/LeaderboardScrollItem";
    public const string AllianceLeaderboardElementUI = "UI/Alliance/AllianceLeaderboardScrollItem";
    public const string PlayerLevelUpDialog = "UI/PlayerLevelUpDialog";
    public const string QuestBoardItemUI = "UI/QuestsBoard/QuestsBoardScrollItem";
    #endregion

    /// <summary>
    /// File names with extensions, unlike the prefab paths above.
    /// </summary>
    public const string ConfigVersionsFileName = "configVersions.json";
    public const string ConfigBaseFileName = "v-config.bytes";
    public const string LocalMockPlayerDataCache = "mockplayer.bytes";


    /// <summary> defines the directory that contains the minimap of each map</summary>
    public const string MinimapTexturesPath = "Assets/Prefabs/Resources/Maps/Minimaps/";

    public const string SoundEffectsPath = "SFX/";
    public const string BattleMusicPath = "BattleMusic/";
    public const string MiniMapChargableAttackingItemChargingColor = "#ff2876";
    public const string MiniMapChargableAttackingItemCooldownColor = "#42cef4";

    /// <summary>
    /// Defines how many ticks an item cooldown should be for it to be alerted in the minimap
    /// </summary>
    public const int MinimapItemCooldownAlertTicks = 300;
    public const string MinimapFlameTilesColor = "#f45942";
    /// <summary>
    /// Angle to tilt the hero in degrees
    /// note: this is just a temporary angle, once we get a proper animated sprite for the hero we don't need to tilt him
    /// </summary>
    public const float HeroAngle = -60;
    /// <summary>
    /// stands for how fast should the hero blink when DOTween tween does kick in
    /// </summary>
    public const float HeroDamageBlinkingDurationSecs = 0.1f;
    public const string SpellCastAreaPrefabsPath = "World/Spells/";
    public const string TutorialBattleHud = "UI/Tutorial/TutorialBattleHud";
    public const string TutorialUI = "UI/Tutorial/UITutorial";

    public const string NormalEssenceColorBar = "#17ffee";
    public const string AnimatedEssenceColorBar = "#ffb600";
    public const string UpgradeGreenColor = "#00E414";

    #region Chat UI References
    public const int MaxChatHistory = 40;
    public const string GlobalChatRoomId = "@global";
    #endregion
    #region Minimap Obstacles related parameters
    public const string MinimapObstacleColor = "#5e5e5e";
    /// <summary>
    /// At 100 pixels per unit, a sprite 800 pixels wide spans 8 world units.
    /// </summary>
    public const int SpritePixelsPerUnit = 100;
    public const float EndZoomAnimationSeconds = 2.5f;
    public const float DefaultCameraZoom = 6.5f;
    #endregion

    #region Events
    /// <summary>
    /// Some of these ids repeat the last segment of a prefab path above; for example, MainDialogId
    /// matches the end of the MainUI path.
    /// </summary>
    public const string PopupDialogID = "PopupDialog";
    public const string HeroPopupId = "HeroProfile";
    public const string MainDialogId = "MainDialog";
    public const string WaitingForPlayersDialogId = "WaitingForPlayersDialog";
    public const string UITransitionDialogId = "UITransitionDialog";
    #endregion

    #region Animation Prefabs names - MUST BE THE SAME NAME AS THE DIRECTORY IN RESOURCE
    public const string DefaultCollectItemEffect = "DefaultCollectItemEffect";
    public const string VFX_Collect_MysteryBox = "collect-mysteryBox";
    public const string VFX_Collect_Crystals = "collect-crystals";
    public const string VFX_Collect_Coins = "collect-coins";
    #endregion


    public const float CurrencyTransferSpeed = 30f;
    public const float MaxCurrencyTransferTime = 6f;
    public const float MaxCurrencyCountUpTime = 2f;
    public const float TextPulsesPerSecond = 12f;
    #region InputThreshold
    /// <summary>
    /// used by joystick controller to calculate if joystick has moved
    /// higher value equal less joystick sensitivity
    /// </summary>
    public const float inputJoystickThreshold = 20;

    // Time in the first swipe can be held for a double swipe
    // Used to control how long the second swipe can take
    public const float doubleSwipeDashThreshold = 30;

    // Speed you must swip in a similar direction to trigger a dash
    public const float swipeToSameDirectionDashJoystickThreshold = 200f;

    public const float doubleSwipeTime = 0.5f;
    #endregion

    #region App ID and keys
    public const string Fyber_AndroidAppId = "YOUR_FYBER_ANDROID_APP_ID";
    public const string Fyber_AndroidSecurityToken = "YOUR_FYBER_ANDROID_SECURITY_TOKEN";
    public const string Fyber_iOSAppId = "YOUR_FYBER_IOS_APP_ID";
    public const string Fyber_iOSSecurityToken = "YOUR_FYBER_IOS_SECURITY_TOKEN";
    public const string URL_LOGGLY = "http://logs-01.loggly.com/inputs/YOUR_LOGGLY_TOKEN/tag/Unity3D";
    #endregion

    #region String Formats Used In UI
    /// <summary>
    /// In .NET custom formats, dd and MM are a zero-padded two-digit day and month and yyyy is a
    /// four-digit year. The '/' stands for the current culture's date separator, so the output can
    /// show another separator unless an invariant culture is passed.
    /// </summary>
    public const string DateFormat = "dd/MM/yyyy";
    #endregion

    #region Tutorial References
    public const string TutorialTargetPrefabName = "TutorialBattleTarget";
    public const string TutorialTargetSelectorPrefab = "TargetSelector";
    public const string HeroAddedPrefabName = "HeroAddedEffect";
    public const string BoxAppearedPrefabName = "BoxAppearedEffect";
    public const string HeroHealPrefabName = "HeroHealEffect";

    public const string DialogIconMomo = "momo_dialog";

    public const string UINameTutorialDialog = "UITutorialDialog";
    public const string UINameLoginDialog = "LoginDialog";

    public const string URL_IOS = "https://itunes.apple.com/us/app/stardust-battle/idYOUR_APPSTORE_APP_ID";
    public const string URL_GOOGLE_PLAY = "https://play.google.com/store/apps/details?id=com.galrenix.stardust";

	#endregion Tutorial References

}

public static class QueueExtensions
{
    /// <summary>
    /// Appends the items in the order the sequence yields them, one Enqueue each. A null sequence
    /// throws in the foreach. Passing the same queue as the source throws
    /// InvalidOperationException, because the queue changes while it is being enumerated.
    /// </summary>
    public static void EnqueueRange<T>(this Queue<T> queue, IEnumerable<T> enu)
    {
        foreach (var i in enu)
            queue.Enqueue(i);
    }
}
