/*
 * Holds string identifiers for the user interface's labels, titles, messages and format strings,
 * grouped by the screen, popup or dialog named in the section comments. Most members are const
 * strings, which C# copies into every caller at compile time, so a changed value reaches other
 * assemblies only after they are rebuilt. In most entries the value spells the member name
 * exactly. Where the two differ, any code that compares, stores or looks up the string sees the
 * value and never the member name. Near the end the class switches to static fields, including a
 * three-entry Difficulties array, and these are read at run time and can be reassigned by any
 * code.
 */
using System;

/// <summary>
/// Being static, the class cannot be instantiated and only groups names, read as
/// UILabelConstants.Name. The const members can appear in switch case labels and attribute
/// arguments. The static string fields near the end cannot, because they are not compile-time
/// constants.
/// </summary>
public static class UILabelConstants
{
    /// <summary>
    /// General keys with no screen suffix. Unlike most later entries, their names carry no trailing
    /// _Group part.
    /// </summary>
    public const string Version = "Version";
    public const string Error = "Error";
    /// <summary>
    /// The member name is spelled CommingSoon, but its value is "ComingSoon". Anything matching on
    /// the string must use the value, so renaming the member changes no stored or looked-up key,
    /// while editing the value does.
    /// </summary>
    public const string CommingSoon = "ComingSoon";
    public const string HeroLevelPrefix = "HeroLevelPrefix";
    public const string NoClan = "NoClan";
    public const string BestTrophies = "BestTrophies";
    /// <summary>
    /// The member name is camel case, but the value uses underscores: "Alliance_PVP_Unlock_Note".
    /// It is one of the entries where name and value do not match character for character.
    /// </summary>
    public const string AlliancePVPUnlockNote = "Alliance_PVP_Unlock_Note";

    /// <summary>
    /// Short single-word keys. Each value equals its member name, so Go gives "Go" and Quit gives
    /// "Quit".
    /// </summary>
    public const string Free = "Free";
    public const string StartInit = "StartInit";
    public const string Connecting = "Connecting";
    public const string Go = "Go";
    public const string Restart = "Restart";
    public const string Quit = "Quit";
    /// <summary>
    /// This is a key whose value is the five-letter string "Empty". It is not String.Empty, and
    /// comparing a label against it does not test for an empty string.
    /// </summary>
    public const string Empty = "Empty";
    public const string Waiting = "Waiting";
    public const string Join = "Join";

    /// <summary>
    /// Names ending in Format mark entries whose looked-up text is meant for composing with values.
    /// The class itself only supplies the key string.
    /// </summary>
    public const string GachaNameFormat = "GachaNameFormat";
    public const string PriceFormat = "PriceFormat";
    /// <summary>
    /// Days, hours and minutes each come as a singular and plural pair, such as TimeFormatDay and
    /// TimeFormatDays. Seconds has only the plural TimeFormatSeconds, so there is no separate key
    /// for a count of one second.
    /// </summary>
    public const string TimeFormatDay = "TimeFormatDay";
    public const string TimeFormatDays = "TimeFormatDays";
    public const string TimeFormatHour = "TimeFormatHour";
    public const string TimeFormatHours = "TimeFormatHours";
    public const string TimeFormatMinute = "TimeFormatMinute";
    public const string TimeFormatMinutes = "TimeFormatMinutes";
    public const string TimeFormatSeconds = "TimeFormatSeconds";

    // * Hero Stats *
    public const string Health_HeroStat = "Health_HeroStat";
    /// <summary>
    /// From here the names put the item first and the group after an underscore. For example,
    /// Speed_HeroStat has the value "Speed_HeroStat", and the _HeroStat suffix keeps these keys
    /// apart from same-named keys in other groups.
    /// </summary>
    public const string Speed_HeroStat = "Speed_HeroStat";
    public const string AttackType_HeroStat = "AttackType_HeroStat";
    public const string AttackAngle_HeroStat = "AttackAngle_HeroStat";
    public const string AttackRange_HeroStat = "AttackRange_HeroStat";
    public const string Damage_HeroStat = "Damage_HeroStat";
    public const string HealingPower_HeroStat = "HealingPower_HeroStat";
    public const string DamagePerSecond_HeroStat = "DamagePerSecond_HeroStat";
    /// <summary>
    /// Among the hero stat keys, this one sits beside the stat names rather than naming a stat.
    /// </summary>
    public const string NoValue_HeroStat = "NoValue_HeroStat";

    /// <summary>
    /// Spell stat keys share the _SpellStat suffix. Damage_SpellStat and Damage_HeroStat are
    /// therefore different strings, even though both start with Damage.
    /// </summary>
    public const string Seconds_SpellStat = "Seconds_SpellStat";
    public const string Damage_SpellStat = "Damage_SpellStat";
    public const string NumShots_SpellStat = "NumShots_SpellStat";
    public const string Duration_SpellStat = "Duration_SpellStat";
    public const string MaxDuration_SpellStat = "MaxDuration_SpellStat";
    public const string DizzyShotTime_SpellStat = "DizzyShotTime_SpellStat";
    public const string AreaSlowDownAmount_SpellStat = "AreaSlowDownAmount_SpellStat";
    public const string BombNumber_SpellStat = "BombNumber_SpellStat";
    public const string HealHealthPoints_SpellStat = "HealHealthPoints_SpellStat";
    public const string MainDamage_SpellStat = "MainDamage_SpellStat";
    public const string SecondaryDamage_SpellStat = "SecondaryDamage_SpellStat";
    public const string NumMissiles_SpellStat = "NumMissiles_SpellStat";
    public const string SpeedBoostAmount_SpellStat = "SpeedBoostAmount_SpellStat";
    public const string CooldownReduction_SpellStat = "CooldownReduction_SpellStat";
    public const string DamageToTime_SpellStat = "DamageToTime_SpellStat";
    public const string NumAttacks_SpellStat = "NumAttacks_SpellStat";
    public const string AmountDamageUsedToHeal_SpellStat = "AmountDamageUsedToHeal_SpellStat";
    public const string NumSpinAttacks_SpellStat = "NumSpinAttacks_SpellStat";

    /// <summary>
    /// SpellDuration_SpellStat, Duration_SpellStat and MaxDuration_SpellStat are three distinct
    /// values. Choosing one over another selects a different key.
    /// </summary>
    public const string SpellDuration_SpellStat = "SpellDuration_SpellStat";

    // * Quests *
    public const string QuestComplete_Quests = "QuestComplete_Quests";
    /// <summary>
    /// Quest keys all end in _Quests. The two tab keys, ResetQuestsTab and OneTimeQuestsTab, and
    /// the AllComplete title and message pair sit in this group.
    /// </summary>
    public const string ClaimQuest_Quests = "ClaimQuest_Quests";
    public const string InProgress_Quests = "InProgress_Quests";
    public const string Title_Quests = "Title_Quests";
    public const string TimerLabel_Quests = "TimerLabel_Quests";
    public const string ResetQuestsTab_Quests = "ResetQuestsTab_Quests";
    public const string OneTimeQuestsTab_Quests = "OneTimeQuestsTab_Quests";
    public const string AllCompleteTitle_Quests = "AllCompleteTitle_Quests";
    public const string AllCompleteMessage_Quests = "AllCompleteMessage_Quests";

    // * Map *
    public const string MultiplayerMode_MapPanel = "MultiplayerMode_MapPanel";
    /// <summary>
    /// Map panel keys end in _MapPanel. SinglePlayerMode and MultiplayerMode are separate entries,
    /// not one key with a parameter.
    /// </summary>
    public const string SinglePlayerMode_MapPanel = "SinglePlayerMode_MapPanel";
    public const string DifficultyLabel_MapPanel = "DifficultyLabel_MapPanel";
    public const string ReplayButton_MapPanel = "ReplayButton_MapPanel";
    public const string CreateRoomButton_MapPanel = "CreateRoomButton_MapPanel";
    public const string LeaderboardButton_MapPanel = "LeaderboardButton_MapPanel";
    /// <summary>
    /// RejoinMessage and RejoinMessageTitle form a message and title pair. The title key is the one
    /// with Title in its name.
    /// </summary>
    public const string RejoinMessage_MapPanel = "RejoinMessage_MapPanel";
    public const string RejoinMessageTitle_MapPanel = "RejoinMessageTitle_MapPanel";
    public const string Battle_MapPanel = "Battle_MapPanel";
    public const string TimeUp_MapPanel = "TimeUp_MapPanel";
    public const string AllCollectedSlider_MapPanel = "AllCollectedSlider_MapPanel";
    public const string ResetBattleMode_MapPanel = "ResetBattleMode_MapPanel";
    public const string ExpiryRewardReady_MapPanel = "ExpiryRewardReady_MapPanel";


    /// <summary>
    /// These map panel keys follow a blank gap but keep the same _MapPanel suffix, so they belong
    /// to the same group as the entries above.
    /// </summary>
    public const string Locked_MapPanel = "Locked_MapPanel";
    /// <summary>
    /// The Format part of this name marks it as a format key within the map panel group.
    /// </summary>
    public const string LockedBattleSlotFormat_MapPanel = "LockedBattleSlotFormat_MapPanel";
    public const string BossLabel_MapPanel = "BossLabel_MapPanel";
    public const string BossDescription_MapPanel = "BossDescription_MapPanel";

    // * Shop *
    // ShopPanel
    public const string Boosts_ShopPanel = "Boosts_ShopPanel";
    /// <summary>
    /// Shop keys use the _ShopPanel suffix. The section comment names both the shop and ShopPanel,
    /// and the suffix follows ShopPanel.
    /// </summary>
    public const string PremiumCollections_ShopPanel = "PremiumCollections_ShopPanel";
    public const string BoostPurchaseConfirmation_ShopPanel = "BoostPurchaseConfirmation_ShopPanel";
    public const string BoostActive_ShopPanel = "BoostActive_ShopPanel";
    public const string FreeBoost_ShopPanel = "FreeBoost_ShopPanel";

    /// <summary>
    /// A second run of shop panel keys, separated only by a blank line, with the same suffix.
    /// </summary>
    public const string GachaHeader_ShopPanel = "GachaHeader_ShopPanel";
    public const string PremiumHeader_ShopPanel = "PremiumHeader_ShopPanel";
    public const string PurchaseCurrencyConfirmation_ShopPanel = "PurchaseCurrencyConfirmation_ShopPanel";
    public const string CurrencyBoostDescription_ShopPanel = "CurrencyBoostDescription_ShopPanel";


    // GachaPurchaseConfirmation
    public const string UnlockTitleSuffix_GachaPurchaseConfirmation = "UnlockTitleSuffix_GachaPurchaseConfirmation";
    /// <summary>
    /// Gacha purchase confirmation keys end in _GachaPurchaseConfirmation. Heroes, icons and skins
    /// each have their own Unlock key.
    /// </summary>
    public const string UnlockHeroes_GachaPurchaseConfirmation = "UnlockHeroes_GachaPurchaseConfirmation";
    public const string UnlockIcons_GachaPurchaseConfirmation = "UnlockIcons_GachaPurchaseConfirmation";
    public const string UnlockSkins_GachaPurchaseConfirmation = "UnlockSkins_GachaPurchaseConfirmation";
    /// <summary>
    /// This entry sits in the GachaPurchaseConfirmation section but has no group suffix. Its value
    /// is just "PurchaseGachaConfirmationTitle".
    /// </summary>
    public const string PurchaseGachaConfirmationTitle = "PurchaseGachaConfirmationTitle";

    // GachaPanel
    public const string OpenFailedTitle_GachaPanel = "OpenFailedTitle_GachaPanel";
    /// <summary>
    /// Two shortfall keys, NotEnoughPremium and NotEnoughStardusts, are kept apart. Each currency
    /// therefore maps to its own string.
    /// </summary>
    public const string NotEnoughPremium_GachaPanel = "NotEnoughPremium_GachaPanel";
    public const string NotEnoughStardusts_GachaPanel = "NotEnoughStardusts_GachaPanel";
    public const string MegaGacha_GachaPanel = "MegaGacha_GachaPanel";
    public const string WatchVideo_GachaPanel = "WatchVideo_GachaPanel";
    public const string NextVideo_GachaPanel = "NextVideo_GachaPanel";

    // * GachaReward *
    public const string Overview_GachaReward = "Overview_GachaReward";
    /// <summary>
    /// Gacha reward keys share the _GachaReward suffix. Hero and skin unlocks have separate
    /// entries.
    /// </summary>
    public const string NewHero_GachaReward = "NewHero_GachaReward";
    public const string HeroUnlocked_GachaReward = "HeroUnlocked_GachaReward";
    public const string SkinUnlocked_GachaReward = "SkinUnlocked_GachaReward";

    // * Currency *
    public const string PlayerProfileIcon_Currency = "PlayerProfileIcon_Currency";
    /// <summary>
    /// Currency keys end in _Currency. Each names one item kind: player profile icon, alliance
    /// icon, skin piece or hero XP.
    /// </summary>
    public const string AllianceIcon_Currency = "AllianceIcon_Currency";
    public const string SkinPiece_Currency = "SkinPiece_Currency";
    public const string HeroXP_Currency = "HeroXP_Currency";

    // * BattleDeckPanel *
    public const string ShowHeroProfile_BattleDeckPanel = "ShowHeroProfile_BattleDeckPanel";
    /// <summary>
    /// Battle deck panel keys. DeckEmptyError_BattleDeckPanel here and BattleDeck_Empty, declared
    /// later under another BattleDeckPanel comment, are two different strings.
    /// </summary>
    public const string UseHero_BattleDeckPanel = "UseHero_BattleDeckPanel";
    public const string Title_BattleDeckPanel = "Title_BattleDeckPanel";
    public const string DeckEmptyError_BattleDeckPanel = "DeckEmptyError_BattleDeckPanel";

    // * Settings *
    public const string Title_Settings = "Title_Settings";
    /// <summary>
    /// Settings keys all end in _Settings, including paired entries such as SwipeControl with
    /// SwipeControlDescription and DPadControl with DPadControlDescription.
    /// </summary>
    public const string MessageTitle_Settings = "MessageTitle_Settings";
    public const string MessagesPresent_Settings = "MessagesPresent_Settings";
    public const string NoMessagesPresent_Settings = "NoMessagesPresent_Settings";
    public const string SwipeControl_Settings = "SwipeControl_Settings";
    public const string SwipeControlDescription_Settings = "SwipeControlDescription_Settings";
    public const string DPadControl_Settings = "DPadControl_Settings";
    public const string DPadControlDescription_Settings = "DPadControlDescription_Settings";
    /// <summary>
    /// LeftHand and RightHand are two separate keys for the two control positions.
    /// </summary>
    public const string LeftHand_Settings = "LeftHand_Settings";
    public const string RightHand_Settings = "RightHand_Settings";
    public const string ControlPositionLabel_Settings = "ControlPositionLabel_Settings";
    public const string ControlTypeLabel_Settings = "ControlTypeLabel_Settings";
    /// <summary>
    /// On_Settings and Off_Settings are separate keys, so the two states map to different strings.
    /// </summary>
    public const string On_Settings = "On_Settings";
    public const string Off_Settings = "Off_Settings";
    public const string SoundEffects_Settings = "SoundEffects_Settings";
    public const string Music_Settings = "Music_Settings";
    public const string Hints_Settings = "Hints_Settings";
    public const string Facebook_Settings = "Facebook_Settings";
    public const string Community_Settings = "Community_Settings";
    public const string Support_Settings = "Support_Settings";
    public const string PrivacyPolicy_Settings = "PrivacyPolicy_Settings";
    /// <summary>
    /// Facebook connection state uses two keys, FacebookConnected and FacebookDisconnected, next to
    /// the plain Facebook_Settings entry.
    /// </summary>
    public const string FacebookConnected_Settings = "FacebookConnected_Settings";
    public const string FacebookDisconnected_Settings = "FacebookDisconnected_Settings";

    // * MessagesPopup *
    public const string ChatButton_MessagesPopup = "ChatButton_MessagesPopup";
    /// <summary>
    /// Messages popup keys. The chat and messages sides each have a button key and a title key.
    /// </summary>
    public const string MessagesButton_MessagesPopup = "MessagesButton_MessagesPopup";
    public const string MessagesTitle_MessagesPopup = "MessagesTitle_MessagesPopup";
    public const string ChatTitle_MessagesPopup = "ChatTitle_MessagesPopup";

    // * RevivePopup *
    public const string Title_RevivePopup = "Title_RevivePopup";
    /// <summary>
    /// Description and DescriptionFree are two distinct revive texts. Selecting between them
    /// selects a different key value.
    /// </summary>
    public const string Description_RevivePopup = "Description_RevivePopup";
    public const string DescriptionFree_RevivePopup = "DescriptionFree_RevivePopup";
    public const string ReviveButton_RevivePopup = "ReviveButton_RevivePopup";
    public const string ExitButton_RevivePopup = "ExitButton_RevivePopup";
    /// <summary>
    /// These revive entries keep an extra underscore inside the name, as in
    /// Confirm_Title_RevivePopup, and the value matches the name exactly.
    /// </summary>
    public const string Confirm_Title_RevivePopup = "Confirm_Title_RevivePopup";
    public const string Confirm_RevivePopup = "Confirm_RevivePopup";

    // * HeroProfilePopup *
    public const string UseSkin_HeroProfilePopup = "UseSkin_HeroProfilePopup";
    /// <summary>
    /// Hero profile popup keys end in _HeroProfilePopup. More keys for this popup are declared
    /// further down under a second HeroProfilePopup comment, without this suffix.
    /// </summary>
    public const string UseHero_HeroProfilePopup = "UseHero_HeroProfilePopup";
    public const string HeroInDeck_HeroProfilePopup = "HeroInDeck_HeroProfilePopup";
    public const string UpgradeLevelNotReached_HeroProfilePopup = "UpgradeLevelNotReached_HeroProfilePopup";
    public const string UpgradeSpell_HeroProfilePopup = "UpgradeSpell_HeroProfilePopup";
    public const string UpgradeHero_HeroProfilePopup = "UpgradeHero_HeroProfilePopup";
    public const string UnlockHero_HeroProfilePopup = "UnlockHero_HeroProfilePopup";
    public const string HeroLocked_HeroProfilePopup = "HeroLocked_HeroProfilePopup";
    public const string UnlockSpell_HeroProfilePopup = "UnlockSpell_HeroProfilePopup";
    public const string ShowSpellInfo_HeroProfilePopup = "ShowSpellInfo_HeroProfilePopup";
    public const string NoSkinFilter_HeroProfilePopup = "NoSkinFilter_HeroProfilePopup";

    public const string StatTitle_HeroProfilePopup = "StatTitle_HeroProfilePopup";
    public const string SkinCount_HeroProfilePopup = "SkinCount_HeroProfilePopup";
    /// <summary>
    /// The member names contain _Confirmation_, but the values do not. This one is
    /// "Upgrade_Popup_Title_HeroProfilePopup", so only the shorter form is the actual key.
    /// </summary>
    public const string Upgrade_Popup_Confirmation_Title_HeroProfilePopup = "Upgrade_Popup_Title_HeroProfilePopup";
    public const string Upgrade_Popup_Confirmation_Msg_HeroProfilePopup = "Upgrade_Popup_Msg_HeroProfilePopup";
    /// <summary>
    /// The same mismatch applies to the spell upgrade pair. The values drop Confirmation and read
    /// "Upgrade_Popup_Title_Spell_HeroProfilePopup" and "Upgrade_Popup_Msg_Spell_HeroProfilePopup".
    /// </summary>
    public const string Upgrade_Popup_Confirmation_Title_Spell_HeroProfilePopup =
        "Upgrade_Popup_Title_Spell_HeroProfilePopup";
    public const string Upgrade_Popup_Confirmation_Msg_Spell_HeroProfilePopup =
        "Upgrade_Popup_Msg_Spell_HeroProfilePopup";


    // * PlayerProfilePopup *
    public const string Title_PlayerProfile = "Title_PlayerProfile";
    /// <summary>
    /// Player profile keys use the suffix _PlayerProfile, not _PlayerProfilePopup as the section
    /// comment would suggest.
    /// </summary>
    public const string UnlockedHeroes_PlayerProfile = "UnlockedHeroes_PlayerProfile";
    public const string HeroDeckLabel_PlayerProfile = "HeroDeckLabel_PlayerProfile";
    public const string CurrentHeroDeckLabel_PlayerProfile = "CurrentHeroDeckLabel_PlayerProfile";
    public const string PromoteInAlliance_PlayerProfile = "PromoteInAlliance_PlayerProfile";
    public const string DemoteInAlliance_PlayerProfile = "DemoteInAlliance_PlayerProfile";
    public const string KickFromAlliance_PlayerProfile = "KickFromAlliance_PlayerProfile";
    public const string AllianceManagementTitle_PlayerProfile = "AllianceManagementTitle_PlayerProfile";
    public const string MinionTitle_PlayerProfile = "MinionTitle_PlayerProfile";
    public const string MinionDescription_PlayerProfile = "MinionDescription_PlayerProfile";
    public const string TowerTitle_PlayerProfile = "TowerTitle_PlayerProfile";
    public const string TowerDescription_PlayerProfile = "TowerDescription_PlayerProfile";
    /// <summary>
    /// Promotion, demotion and kick each have a Successful and a Failed key, six entries in all.
    /// The outcome of the action picks between the pair.
    /// </summary>
    public const string PromotionSuccessful_PlayerProfile = "PromotionSuccessful_PlayerProfile";
    public const string PromotionFailed_PlayerProfile = "PromotionFailed_PlayerProfile";
    public const string DemotionSuccessful_PlayerProfile = "DemotionSuccessful_PlayerProfile";
    public const string DemotionFailed_PlayerProfile = "DemotionFailed_PlayerProfile";
    public const string KickSuccessful_PlayerProfile = "KickSuccessful_PlayerProfile";
    public const string KickFailed_PlayerProfile = "KickFailed_PlayerProfile";
    public const string ChangePlayerName_PlayerProfile = "ChangePlayerName_PlayerProfile";
    public const string ConfirmTransferOwnershipTitle_PlayerProfile = "ConfirmTransferOwnershipTitle_PlayerProfile";
    public const string ConfirmTransferOwnershipMessage_PlayerProfile = "ConfirmTransferOwnershipMessage_PlayerProfile";


    // * ProfileImageSelectionPopup *
    public const string Title_ProfileImageSelectionPopup = "Title_ProfileImageSelectionPopup";
    /// <summary>
    /// Profile image selection keys, a title and one action key.
    /// </summary>
    public const string UsePlayerIcon_ProfileImageSelectionPopup = "UsePlayerIcon_ProfileImageSelectionPopup";

    // * AllianceSelectionPopup *
    public const string Title_AllianceSelectionPopup = "Title_AllianceSelectionPopup";

    // * SpellIcon *
    public const string SpellAtMaxLevel = "SpellAtMaxLevel";
    /// <summary>
    /// The SpellIcon section mixes a suffixed key, SpellLevelPrefix_SpellIcon, with
    /// SpellAtMaxLevel, which has no suffix.
    /// </summary>
    public const string SpellLevelPrefix_SpellIcon = "SpellLevelPrefix_SpellIcon";

    /// <summary>
    /// PlayerLevelPrefix has no group suffix, like HeroLevelPrefix near the top of the class.
    /// </summary>
    public const string PlayerLevelPrefix = "PlayerLevelPrefix";

    // * HeroSkinElement *
    public const string SelectSkin_HeroSkinElement = "SelectSkin_HeroSkinElement";
    /// <summary>
    /// Hero skin element keys, one for selecting a skin and one default skin name.
    /// </summary>
    public const string DefaultSkinName_HeroSkinElement = "DefaultSkinName_HeroSkinElement";

    // * WaitingToStartDialog *
    public const string Loading_WaitingToStartDialog = "Loading_WaitingToStartDialog";
    /// <summary>
    /// Vs keys exist separately for this dialog, the matchmaking lobby and replay scroll items.
    /// Each group's value carries its own suffix.
    /// </summary>
    public const string Vs_WaitingToStartDialog = "Vs_WaitingToStartDialog";

    #region PlayerProfile

    /// <summary>
    /// The region holds two view keys whose names use underscores throughout and carry no group
    /// suffix.
    /// </summary>
    public const string View_Player_Profile = "View_Player_Profile";
    public const string View_Clan_Profile = "View_Clan_Profile";

    #endregion

    // * MatchmakingRoomDialog *
    public const string RoomCodeLabel_MatchmakingRoomDialog = "RoomCodeLabel_MatchmakingRoomDialog";
    /// <summary>
    /// Ready and NotReady are separate matchmaking room keys, not one key with a state.
    /// </summary>
    public const string Ready_MatchmakingRoomDialog = "Ready_MatchmakingRoomDialog";
    public const string NotReady_MatchmakingRoomDialog = "NotReady_MatchmakingRoomDialog";

    // * MatchmakingLobbyDialog *
    public const string Title_MatchmakingLobbyDialog = "Title_MatchmakingLobbyDialog";
    public const string PlayerCount_MatchmakingLobbyDialog = "PlayerCount_MatchmakingLobbyDialog";
    public const string LeaveLobby_MatchmakingLobbyDialog = "LeaveLobby_MatchmakingLobbyDialog";
    public const string StartBattle_MatchmakingLobbyDialog = "StartBattle_MatchmakingLobbyDialog";
    public const string StartBattleWithBots_MatchmakingLobbyDialog = "StartBattleWithBots_MatchmakingLobbyDialog";
    public const string KickPlayerLabel_MatchmakingLobbyDialog = "KickPlayerLabel_MatchmakingLobbyDialog";
    public const string KickPlayer_MatchmakingLobbyDialog = "KickPlayer_MatchmakingLobbyDialog";
    /// <summary>
    /// This entry sits among lobby keys but its name and value end in _MatchmakingRoomDialog. The
    /// suffix, not its position, decides the key string.
    /// </summary>
    public const string BattleCancelledMsg_MatchmakingRoomDialog = "BattleCancelledMsg_MatchmakingRoomDialog";

    /// <summary>
    /// These three also carry the _MatchmakingRoomDialog suffix, although they follow lobby
    /// entries. The next two return to _MatchmakingLobbyDialog.
    /// </summary>
    public const string Ranked_MatchmakingRoomDialog = "Ranked_MatchmakingRoomDialog";
    public const string Friendly_MatchmakingRoomDialog = "Friendly_MatchmakingRoomDialog";
    public const string RoomSelectionTitle_MatchmakingRoomDialog = "RoomSelectionTitle_MatchmakingRoomDialog";
    public const string Vs_MatchmakingLobbyDialog = "Vs_MatchmakingLobbyDialog";
    public const string KickedMsg_MatchmakingLobbyDialog = "KickedMsg_MatchmakingLobbyDialog";

    // * MatchmakingPlayerElement *
    public const string WaitingForPlayer_MatchmakingPlayerElement = "WaitingForPlayer_MatchmakingPlayerElement";

    // * ReplayPopup *
    public const string Title_ReplayPopup = "Title_ReplayPopup";
    /// <summary>
    /// Replay popup filter keys: two-player, four-player, co-op boss and show-all. There are also
    /// an empty-list key and an error key.
    /// </summary>
    public const string TwoPlayer_ReplayPopup = "TwoPlayer_ReplayPopup";
    public const string FourPlayer_ReplayPopup = "FourPlayer_ReplayPopup";
    public const string ShowAll_ReplayPopup = "ShowAll_ReplayPopup";
    public const string CoopBoss_ReplayPopup = "CoopBoss_ReplayPopup";
    public const string NoReplays_ReplayPopup = "NoReplays_ReplayPopup";
    public const string Error_ReplayPopup = "Error_ReplayPopup";

    // * LeaderboardPopup *
    public const string AllBattleModesTitle_LeaderboardPopup = "AllBattleModesTitle_LeaderboardPopup";
    /// <summary>
    /// Leaderboard keys. AllBattleModesTitle and BattleModeTitle are distinct, as are GlobalRegion
    /// and LocalRegion.
    /// </summary>
    public const string BattleModeTitle_LeaderboardPopup = "BattleModeTitle_LeaderboardPopup";
    public const string GlobalRegion_LeaderboardPopup = "GlobalRegion_LeaderboardPopup";
    public const string LocalRegion_LeaderboardPopup = "LocalRegion_LeaderboardPopup";
    public const string TopPlayers_LeaderboardPopup = "TopPlayers_LeaderboardPopup";
    public const string TopAlliances_LeaderboardPopup = "TopAlliances_LeaderboardPopup";
    public const string HallOfFame_LeaderboardPopup = "HallOfFame_LeaderboardPopup";
    public const string NextTournamentLabel_LeaderboardPopup = "NextTournamentLabel_LeaderboardPopup";
    public const string NextTournamentTime_LeaderboardPopup = "NextTournamentTime_LeaderboardPopup";
    /// <summary>
    /// LastMonthTitle_LeaderboardPopup and LastMonthTitle_AllianceLeaderboardPopup differ only in
    /// their suffix, so they are separate keys.
    /// </summary>
    public const string LastMonthTitle_LeaderboardPopup = "LastMonthTitle_LeaderboardPopup";
    public const string LastMonthTitle_AllianceLeaderboardPopup = "LastMonthTitle_AllianceLeaderboardPopup";

    // * ReplayScrollItem *
    public const string Winner_ReplayScrollItem = "Winner_ReplayScrollItem";
    /// <summary>
    /// Winner, Loser and Tie cover the three outcome labels of a replay item.
    /// </summary>
    public const string Loser_ReplayScrollItem = "Loser_ReplayScrollItem";
    public const string Tie_ReplayScrollItem = "Tie_ReplayScrollItem";
    public const string Vs_ReplayScrollItem = "Vs_ReplayScrollItem";
    public const string WatchReplay_ReplayScrollItem = "WatchReplay_ReplayScrollItem";

    // * RejoinDialog *
    public const string LostConnection_RejoinDialog = "LostConnection_RejoinDialog";
    /// <summary>
    /// Rejoin dialog keys, all ending in _RejoinDialog.
    /// </summary>
    public const string WaitingToRejoin_RejoinDialog = "WaitingToRejoin_RejoinDialog";
    public const string CancelRejoin_RejoinDialog = "CancelRejoin_RejoinDialog";
    public const string Loading_RejoinDialog = "Loading_RejoinDialog";

    // * BattleHud *
    public const string LeaveReplayConfirmation_BattleHud = "LeaveReplayConfirmation_BattleHud";
    /// <summary>
    /// Battle HUD keys. The three LeaveReplay entries are a confirmation text, a title and a button
    /// label.
    /// </summary>
    public const string LeaveReplayTitle_BattleHud = "LeaveReplayTitle_BattleHud";
    public const string LeaveReplayButton_BattleHud = "LeaveReplayButton_BattleHud";
    public const string PVEEnemyName_BattleHud = "PVEEnemyName_BattleHud";

    // * KillReporter *
    public const string KilledBy_KillReporter = "KilledBy_KillReporter";
    /// <summary>
    /// Kill reporter keys, one for KilledBy and one for IsDefeated.
    /// </summary>
    public const string IsDefeated_KillReporter = "IsDefeated_KillReporter";

    // * Confirmation *
    public const string Confirmation_Yes = "Confirmation_Yes";
    /// <summary>
    /// The confirmation keys reverse the usual order and put the group first, as in
    /// Confirmation_Yes. The values match the names.
    /// </summary>
    public const string Confirmation_No = "Confirmation_No";
    public const string Confirmation_OK = "Confirmation_OK";
    public const string Confirmation_Cancel = "Confirmation_Cancel";

    // * PurchaseConfirmationPopup *
    public const string NotEnoughCurrency_PurchaseConfirmationPopup = "NotEnoughCurrency_PurchaseConfirmationPopup";
    /// <summary>
    /// NotEnoughCurrency and PurchaseConfirmation are the two purchase confirmation popup texts.
    /// </summary>
    public const string PurchaseConfirmation_PurchaseConfirmationPopup = "PurchaseConfirmation_PurchaseConfirmationPopup";

    // * AlliancePanel
    public const string FindAlliance_AlliancePanel = "FindAlliance_AlliancePanel";
    /// <summary>
    /// Alliance panel keys. Create and Update are separate entries.
    /// </summary>
    public const string CreateAlliance_AlliancePanel = "CreateAlliance_AlliancePanel";
    public const string UpdateAlliance_AlliancePanel = "UpdateAlliance_AlliancePanel";
    public const string MyAlliance_AlliancePanel = "MyAlliance_AlliancePanel";
    public const string Friends_AlliancePanel = "Friends_AlliancePanel";

    #region AllianceSearch

    /// <summary>
    /// Alliance search keys, from a placeholder and input tip to a no-results text and the search
    /// button.
    /// </summary>
    public const string Members_AllianceSearch = "Members_AllianceSearch";
    public const string SearchNamePlaceholder_AllianceSearch = "SearchNamePlaceholder_AllianceSearch";
    public const string SearchInputTip_AllianceSearch = "SearchInputTip_AllianceSearch";
    public const string SearchNoResults_AllianceSearch = "SearchNoResults_AllianceSearch";
    public const string SearchButton_AllianceSearch = "SearchButton_AllianceSearch";

    #endregion

    #region AllianceCreate

    /// <summary>
    /// Alliance creation form keys. Each field has a label key and a placeholder key, for example
    /// Name_AllianceCreate and NamePlaceholder_AllianceCreate.
    /// </summary>
    public const string Name_AllianceCreate = "Name_AllianceCreate";
    public const string Desc_AllianceCreate = "Desc_AllianceCreate";
    public const string NamePlaceholder_AllianceCreate = "NamePlaceholder_AllianceCreate";
    public const string DescPlaceholder_AllianceCreate = "DescPlaceholder_AllianceCreate";
    public const string Badge_AllianceCreate = "Badge_AllianceCreate";
    public const string NoBadge_AllianceCreate = "NoBadge_AllianceCreate";
    public const string Browse_AllianceCreate = "Browse_AllianceCreate";
    public const string Create_AllianceCreate = "Create_AllianceCreate";
    public const string Update_AllianceCreate = "Update_AllianceCreate";

    /// <summary>
    /// AllianceType and RequiredTrophy also appear in the AllianceMembers group below, with
    /// different suffixes and, for the trophy key, the plural RequiredTrophies. Each is a distinct
    /// value.
    /// </summary>
    public const string AllianceType_AllianceCreate = "AllianceType_AllianceCreate";
    public const string RequiredTrophy_AllianceCreate = "RequiredTrophy_AllianceCreate";

    /// <summary>
    /// Create and update each have their own confirmation title and message pair, four keys in all.
    /// </summary>
    public const string ConfirmationTitle_AllianceCreate = "ConfirmationTitle_AllianceCreate";
    public const string ConfirmationMessage_AllianceCreate = "ConfirmationMessage_AllianceCreate";
    public const string UpdateConfirmationTitle_AllianceCreate = "UpdateConfirmationTitle_AllianceCreate";
    public const string UpdateConfirmationMessage_AllianceCreate = "UpdateConfirmationMessage_AllianceCreate";

    #endregion

    #region MyAlliance

    /// <summary>
    /// My-alliance keys, with LeftMessage and JoinMessage as separate entries.
    /// </summary>
    public const string AllianceTrophy_MyAlliance = "AllianceTrophy_MyAlliance";
    public const string LeftMessage_MyAlliance = "LeftMessage_MyAlliance";
    public const string JoinMessage_MyAlliance = "JoinMessage_MyAlliance";
    public const string ChatPlaceHolder_MyAlliance = "ChatPlaceHolder_MyAlliance";
    public const string SendMessage_MyAlliance = "SendMessage_MyAlliance";
    /// <summary>
    /// The online member count has two keys: one for the loading state and a Format key for the
    /// count.
    /// </summary>
    public const string OnlineMembersCountLoading_MyAlliance = "OnlineMembersCountLoading_MyAlliance";
    public const string OnlineMembersCountFormat_MyAlliance = "OnlineMembersCountFormat_MyAlliance";

    /// <summary>
    /// RoomCreator_MyAlliance stands apart from the other entries in this region after a blank
    /// line, with the same suffix.
    /// </summary>
    public const string RoomCreator_MyAlliance = "RoomCreator_MyAlliance";

    #endregion

    #region AllianceMembers

    /// <summary>
    /// Alliance members keys. Join and Leave are separate entries.
    /// </summary>
    public const string Title_AllianceMembers = "Title_AllianceMembers";

    public const string Join_AllianceMembers = "Join_AllianceMembers";
    public const string Leave_AllianceMembers = "Leave_AllianceMembers";

    /// <summary>
    /// MemberCount and the trophy and type keys for the members view, all suffixed
    /// _AllianceMembers.
    /// </summary>
    public const string AllianceTrophies_AllianceMembers = "AllianceTrophies_AllianceMembers";
    public const string AllianceType_AllianceMembers = "AllianceType_AllianceMembers";
    public const string RequiredTrophies_AllianceMembers = "RequiredTrophies_AllianceMembers";
    public const string MemberCount_AllianceMembers = "MemberCount_AllianceMembers";

    #endregion

    #region ReplayLoadingDialog

    /// <summary>
    /// The single loading key for the replay loading dialog.
    /// </summary>
    public const string Loading_ReplayLoadingDialog = "Loading_ReplayLoadingDialog";

    #endregion

    #region TimeUpDialog

    /// <summary>
    /// TimeUp and MatchOver are two distinct time-up dialog texts.
    /// </summary>
    public const string TimeUp_TimeUpDialog = "TimeUp_TimeUpDialog";
    public const string MatchOver_TimeUpDialog = "MatchOver_TimeUpDialog";

    #endregion

    #region CoopRoomListPopup

    /// <summary>
    /// Co-op room list keys. RoomFull, CreateTeam, QuickJoin, RequiredLevel and AnyLevel share the
    /// _CoopRoomListPopup suffix.
    /// </summary>
    public const string PlayerCount_CoopRoomListPopup = "PlayerCount_CoopRoomListPopup";
    public const string JoinRoom_CoopRoomListPopup = "JoinRoom_CoopRoomListPopup";

    public const string RoomFull_CoopRoomListPopup = "RoomFull_CoopRoomListPopup";

    public const string CreateTeam_CoopRoomListPopup = "CreateTeam_CoopRoomListPopup";
    public const string QuickJoin_CoopRoomListPopup = "QuickJoin_CoopRoomListPopup";
    /// <summary>
    /// RequiredLevel and AnyLevel are alternative keys. The room's level setting chooses between
    /// them.
    /// </summary>
    public const string RequiredLevel_CoopRoomListPopup = "RequiredLevel_CoopRoomListPopup";
    public const string AnyLevel_CoopRoomListPopup = "AnyLevel_CoopRoomListPopup";

    #endregion

    #region CreateCoopTeam

    /// <summary>
    /// Create co-op team keys: title, name label, waiting text, OK, private game and default room
    /// name.
    /// </summary>
    public const string Title_CreateCoopTeam = "Title_CreateCoopTeam";
    public const string NameLabel_CreateCoopTeam = "NameLabel_CreateCoopTeam";

    public const string WaitingForResponse_CreateCoopTeam = "WaitingForResponse_CreateCoopTeam";
    public const string Ok_CreateCoopTeam = "Ok_CreateCoopTeam";
    public const string PrivateGame_CreateCoopTeam = "PrivateGame_CreateCoopTeam";
    public const string DefaultRoomName_CreateCoopTeam = "DefaultRoomName_CreateCoopTeam";

    #endregion

    #region CoopTeam
    /// <summary>
    /// Co-op team keys. The Invite entry below does not use this group's suffix.
    /// </summary>
    public const string Title_CoopTeam = "Title_CoopTeam";
    /// <summary>
    /// The member name ends in _CoopTeam, but the value is "Invite_CoopRoomListPopup", so the key
    /// string belongs to the room list naming.
    /// </summary>
    public const string Invite_CoopTeam = "Invite_CoopRoomListPopup";
    #endregion

    // * CreateCoopRoom *
    public const string InvalidRoomNameTitle_CreateCoopRoom = "InvalidRoomNameTitle_CreateCoopRoom";
    /// <summary>
    /// A title and message pair for an invalid room name in the create co-op room flow.
    /// </summary>
    public const string InvalidRoomNameMessage_CreateCoopRoom = "InvalidRoomNameMessage_CreateCoopRoom";

    // * GlobalChat 
    public const string MainDialog_GlobalChat = "GlobalChat_MainDialog";

    // * BattleResultDialog
    public const string Exit_BattleResultDialog = "Exit_BattleResultDialog";
    /// <summary>
    /// Battle result keys for exit, watching the replay and waiting for the result. Victory,
    /// GameOver and Draw are separate headline keys.
    /// </summary>
    public const string WatchReplay_BattleResultDialog = "WatchReplay_BattleResultDialog";
    public const string WaitingForResult_BattleResultDialog = "WaitingForResult_BattleResultDialog";
    public const string Victory_BattleResultDialog = "Victory_BattleResultDialog";
    public const string GameOver_BattleResultDialog = "GameOver_BattleResultDialog";
    public const string Draw_BattleResultDialog = "Draw_BattleResultDialog";
    /// <summary>
    /// CommentWin and CommentLose exist, but there is no draw comment key, while the reward keys
    /// below do have a draw entry.
    /// </summary>
    public const string CommentWin_BattleResultDialog = "CommentWin_BattleResultDialog";
    public const string CommentLose_BattleResultDialog = "CommentLose_BattleResultDialog";

    /// <summary>
    /// Reward keys: a title plus one entry for each outcome, win, lose and draw.
    /// </summary>
    public const string RewardTitle_BattleResultDialog = "RewardTitle_BattleResultDialog";
    public const string RewardWin_BattleResultDialog = "RewardWin_BattleResultDialog";
    public const string RewardLose_BattleResultDialog = "RewardLose_BattleResultDialog";
    public const string RewardDraw_BattleResultDialog = "RewardDraw_BattleResultDialog";

    // *BundlePurchaseDialog*
    public const string SpecialOffer_BundlePurchaseDialog = "SpecialOffer_BundlePurchaseDialog";
    /// <summary>
    /// Bundle purchase dialog keys, with Cancel and Purchase as separate buttons.
    /// </summary>
    public const string OfferEndLabel_BundlePurchaseDialog = "OfferEndLabel_BundlePurchaseDialog";
    public const string Cancel_BundlePurchaseDialog = "Cancel_BundlePurchaseDialog";
    public const string Purchase_BundlePurchaseDialog = "Purchase_BundlePurchaseDialog";

    // * MaintenanceDialog *
    public const string Message_MaintenanceDialog = "Message_MaintenanceDialog";
    /// <summary>
    /// Maintenance dialog keys: message, title and OK.
    /// </summary>
    public const string Title_MaintenanceDialog = "Title_MaintenanceDialog";
    public const string OK_MaintenanceDialog = "OK_MaintenanceDialog";
    // * ForceUgrade *
    public const string Message_ForceUpgradeDialog = "Message_ForceUpgradeDialog";
    /// <summary>
    /// The force upgrade dialog has its own OK and Cancel keys, separate from the maintenance OK
    /// key above.
    /// </summary>
    public const string Title_ForceUpgradeDialog = "Title_ForceUpgradeDialog";
    public const string OK_ForceUpgradeDialog = "OK_ForceUpgradeDialog";
    public const string Cancel_ForceUpgradeDialog = "Cancel_ForceUpgradeDialog";
    // * DownloadConfigDialog *
    public const string DownloadConfig_Title = "DownloadConfig_Title";
    /// <summary>
    /// This section also holds general keys beyond the download config dialog: OK_Default, reload
    /// entries, a server connection failure, no-internet keys and device logout.
    /// </summary>
    public const string DownloadConfig_Message = "DownloadConfig_Message";
    public const string OK_Default = "OK_Default";
    public const string OK_ReloadGame = "OK_ReloadGame";
    public const string Title_ReloadGame = "Title_ReloadGame";
    public const string Failed_ServerConnect = "Failed_ServerConnect";
    /// <summary>
    /// The Prefix in this name marks it as the leading part of an error text, with other text added
    /// after it.
    /// </summary>
    public const string Error_ReloadPrefix = "Error_ReloadPrefix";
    /// <summary>
    /// The no-internet error has separate keys for the message and the title.
    /// </summary>
    public const string Error_NoInternetConnection = "Error_NoInternetConnection";
    public const string ErrorTitle_NoInternetConnection = "ErrorTitle_NoInternetConnection";
    public const string Error_DeviceLoggedOut = "Error_DeviceLoggedOut";

    // * AnotherActivePlatform
    public const string Warning_AnotherActiveDeviceTitle = "Warning_AnotherActiveDeviceTitle";
    /// <summary>
    /// The title and message for another active device, plus a plain Reconnect key without a
    /// suffix.
    /// </summary>
    public const string Warning_AnotherActiveDeviceMessage = "Warning_AnotherActiveDeviceMessage";
    public const string Reconnect = "Reconnect";

    // * PlayersMissing *
    public const string PlayerMissing_Title = "PlayerMissing_Title";
    /// <summary>
    /// A title and message pair for missing players.
    /// </summary>
    public const string PlayerMissing_Message = "PlayerMissing_Message";

    // * FailedToRejoin *
    public const string Failed_RejoinBattleTitle = "Failed_RejoinBattleTitle";
    /// <summary>
    /// A title and message pair for failing to rejoin a battle.
    /// </summary>
    public const string Failed_RejoinBattleMessage = "Failed_RejoinBattleMessage";

    // * ErrorBattleReady *
    public const string Error_BattleReadyTitle = "Error_BattleReadyTitle";
    /// <summary>
    /// A title and message pair for an error in battle readiness.
    /// </summary>
    public const string Error_BattleReadyMessage = "Error_BattleReadyMessage";

    // * Alliance 
    public const string AllianceError_Title = "AllianceError_Title";
    /// <summary>
    /// One shared alliance error title, with separate create and update failure messages.
    /// </summary>
    public const string CreateAllianceFailure_Message = "CreateAllianceFailure_Message";
    public const string UpdateAllianceFailure_Message = "UpdateAllianceFailure_Message";

    // * IProductPurchaseHandler
    public const string BuyProduct_FailureTitle = "BuyProduct_FailureTitle";
    /// <summary>
    /// Product purchase keys share the BuyProduct_ prefix. FailureTitle and SuccessTitle head two
    /// different result dialogs.
    /// </summary>
    public const string BuyProduct_IdNotFoundMessage = "BuyProduct_IdNotFoundMessage";
    public const string BuyProduct_NotInitialisedMessage = "BuyProduct_NotInitialisedMessage";
    /// <summary>
    /// NotInitialisedMessage and NotInitialisedMessagePrefix are separate keys. The Prefix one,
    /// like ValidationFailureMessagePrefix, names the leading part of a longer text.
    /// </summary>
    public const string BuyProduct_NotInitialisedMessagePrefix = "BuyProduct_NotInitialisedMessagePrefix";
    /// <summary>
    /// FailedMessageFormat is the only Format key in the purchase group.
    /// </summary>
    public const string BuyProduct_FailedMessageFormat = "BuyProduct_FailedMessageFormat";
    public const string BuyProduct_AlreadyProcessedMessage = "BuyProduct_AlreadyProcessedMessage";
    public const string BuyProduct_UnknownStoreMessage = "BuyProduct_UnknownStoreMessage";
    public const string BuyProduct_ValidationFailureMessagePrefix = "BuyProduct_ValidationFailureMessagePrefix";
    public const string BuyProduct_SuccessTitle = "BuyProduct_SuccessTitle";
    public const string BuyProduct_SuccessMessage = "BuyProduct_SuccessMessage";
    /// <summary>
    /// The missed gacha case has its own title and message pair, apart from the generic failure and
    /// success titles.
    /// </summary>
    public const string BuyProduct_MissedGachaTitle = "BuyProduct_MissedGachaTitle";
    public const string BuyProduct_MissedGachaMessage = "BuyProduct_MissedGachaMessage";

    // * HeroProfilePopup *
    public const string UnlockHero_FailureTitle = "UnlockHero_FailureTitle";
    /// <summary>
    /// These HeroProfilePopup keys use a prefix naming the action, UnlockHero_ or LevelUpSpell_,
    /// instead of the _HeroProfilePopup suffix used earlier.
    /// </summary>
    public const string UnlockHero_FailureMessage = "UnlockHero_FailureMessage";
    public const string LevelUpSpell_FailureTitle = "LevelUpSpell_FailureTitle";
    public const string LevelUpSpell_FailureMessage = "LevelUpSpell_FailureMessage";

    // * MatchmakingRoomDialog *
    public const string JoinLobby_FailureTitle = "JoinLobby_FailureTitle";
    /// <summary>
    /// The join lobby failure title and message for the matchmaking room.
    /// </summary>
    public const string JoinLobby_FailureMessage = "JoinLobby_FailureMessage";

    // * MatchmakingLobbyDialog *
    public const string ChangeName_FailureTitle = "ChangeName_FailureTitle";
    /// <summary>
    /// Matchmaking lobby result pairs, each with a title and a message: name change failure, battle
    /// cancelled and disconnected.
    /// </summary>
    public const string ChangeName_FailureMessage = "ChangeName_FailureMessage";
    /// <summary>
    /// BattleCancelled_Title and BattleCancelled_Message differ from
    /// BattleCancelledMsg_MatchmakingRoomDialog declared earlier. All three are separate keys.
    /// </summary>
    public const string BattleCancelled_Title = "BattleCancelled_Title";
    public const string BattleCancelled_Message = "BattleCancelled_Message";
    public const string Disconnected_Title = "Disconnected_Title";
    public const string Disconnected_Message = "Disconnected_Message";

    // * BattleDeckPanel
    public const string BattleDeck_Empty = "BattleDeck_Empty";

    // * MatchmakingRoom
    public const string InvalidClientVersion_Title = "InvalidClientVersion_Title";
    /// <summary>
    /// Matchmaking room keys for an invalid client version and for being out of sync.
    /// </summary>
    public const string InvalidClientVersion_Message = "InvalidClientVersion_Message";
    public const string OutOfSync_Title = "OutOfSync_Title";
    /// <summary>
    /// OutOfSync_MessageFormat is the format key for the out-of-sync message. The prefix on the
    /// next line is a separate entry.
    /// </summary>
    public const string OutOfSync_MessageFormat = "OutOfSync_MessageFormat";
    /// <summary>
    /// Unlike every other value, this one ends in an underscore: "OutOfSync_ChangesPrefix_". Text
    /// appended to it follows directly after that separator.
    /// </summary>
    public const string OutOfSync_ChangesPrefix = "OutOfSync_ChangesPrefix_";

    // * AccountManager
    public const string InvalidPlayerName_Title = "InvalidPlayerName_Title";
    /// <summary>
    /// The invalid player name title, and a message for the empty-name case.
    /// </summary>
    public const string InvalidPlayerName_EmptyMessage = "InvalidPlayerName_EmptyMessage";

    // * Lobby
    public const string CoopRoomJoinFailed_Title = "CoopRoomJoinFailed_Title";
    /// <summary>
    /// Co-op room join failures share one title. Full, not-found, kicked and generic each have
    /// their own message key.
    /// </summary>
    public const string CoopRoomJoinFailed_FullMessage = "CoopRoomJoinFailed_FullMessage";

    public const string CoopRoomJoinFailed_NotFoundMessage = "CoopRoomJoinFailed_NotFoundMessage";
    public const string CoopRoomJoinFailed_KickedMessage = "CoopRoomJoinFailed_KickedMessage";
    public const string CoopRoomJoinFailed_GenericMessage = "CoopRoomJoinFailed_GenericMessage";

    #region DownloadingConfigDialog

    /// <summary>
    /// Two keys for the downloading config dialog, one while downloading and one when finished.
    /// </summary>
    public const string DownloadingNewConfig_Message = "DownloadingNewConfig_Message";
    public const string DownloadingNewConfig_Finished = "DownloadingNewConfig_Finished";

    #endregion

    #region Facebook

    /// <summary>
    /// The Facebook, GooglePlay and GameCenter regions each hold six keys in the same pattern:
    /// LinkAccount, AlreadyLinked, CouldNotLinkTitle, GameAccountAlreadyLinked, an
    /// account-already-linked key named after the service, and FailedToLink.
    /// </summary>
    public const string Facebook_LinkAccount = "Facebook_LinkAccount";
    public const string Facebook_AlreadyLinked = "Facebook_AlreadyLinked";
    public const string Facebook_CouldNotLinkTitle = "Facebook_CouldNotLinkTitle";
    public const string Facebook_GameAccountAlreadyLinked = "Facebook_GameAccountAlreadyLinked";
    public const string Facebook_FacebookAccountAlreadyLinked = "Facebook_FacebookAccountAlreadyLinked";
    /// <summary>
    /// FailedToLink is the catch-all failure key in each account-linking set.
    /// </summary>
    public const string Facebook_FailedToLink = "Facebook_FailedToLink";

    #endregion

    #region GooglePlay

    /// <summary>
    /// The GooglePlay set mirrors the Facebook set. Only the service name in the prefix and in the
    /// fifth key differs.
    /// </summary>
    public const string GooglePlay_LinkAccount = "GooglePlay_LinkAccount";
    public const string GooglePlay_AlreadyLinked = "GooglePlay_AlreadyLinked";
    public const string GooglePlay_CouldNotLinkTitle = "GooglePlay_CouldNotLinkTitle";
    public const string GooglePlay_GameAccountAlreadyLinked = "GooglePlay_GameAccountAlreadyLinked";
    public const string GooglePlay_GooglePlayAccountAlreadyLinked = "GooglePlay_GooglePlayAccountAlreadyLinked";
    public const string GooglePlay_FailedToLink = "GooglePlay_FailedToLink";

    #endregion

    #region GameCenter

    /// <summary>
    /// The GameCenter set follows the same six-key pattern as the two sets above.
    /// </summary>
    public const string GameCenter_LinkAccount = "GameCenter_LinkAccount";
    public const string GameCenter_AlreadyLinked = "GameCenter_AlreadyLinked";
    public const string GameCenter_CouldNotLinkTitle = "GameCenter_CouldNotLinkTitle";
    public const string GameCenter_GameAccountAlreadyLinked = "GameCenter_GameAccountAlreadyLinked";
    public const string GameCenter_GameCenterAccountAlreadyLinked = "GameCenter_GameCenterAccountAlreadyLinked";
    public const string GameCenter_FailedToLink = "GameCenter_FailedToLink";

    #endregion

    // Difficulty modes
    public static string[] Difficulties = new string[] { "Difficulty0", "Difficulty1", "Difficulty2" };

    // * GameStart *
    public static string Battle_ConfigReady = "Battle_ConfigReady";
    /// <summary>
    /// The GameStart entries are public static fields, not const. Their values are read when
    /// accessed and can be changed at run time, and they cannot be used as switch case labels. Each
    /// value still equals its member name.
    /// </summary>
    public static string Battle_DataCreated = "Battle_DataCreated";
    public static string RpcService_Created = "RpcService_Created";
    public static string Battle_ModelCreated = "Battle_ModelCreated";
    public static string Battle_WorldCreated = "Battle_WorldCreated";
    public static string Battle_ReadyCommandSent = "Battle_ReadyCommandSent";

    // * CrossPromo *
    public static string VideoAdError_Title = "VideoAdError_Title";
    /// <summary>
    /// The cross-promo video ad keys are also mutable static fields. The three entries are a title
    /// and two message variants, one for no ad and one for an error.
    /// </summary>
    public static string VideoAdError_NoAd = "VideoAdError_NoAd";
    public static string VideoAdError_Error = "VideoAdError_Error";
}
