/*
 * Quest objective kinds with explicit values; Unknown is 0, so a default-initialized QuestType
 * reads as Unknown.
 */
namespace snake.gameconfig.quests {
    public enum QuestType {
        Unknown=0,
        Login=1,
        CompleteAdventureBattles=2,
        CompletePvPBattles=3,
        OpenGachas=4,
        LevelUpHeroes=5,
        LevelUpSpells=6,
        /// <summary>
        /// SpendCurrency is 8, so the value 7 has no named member.
        /// </summary>
        SpendCurrency=8,
        CompleteQuests=9,
        CompleteLevel=10,
        EarnCurrency=11,
        EarnTrophies=12,
        UnlockCharacters=13,
        WinPVPBattles=14,
        LevelUpPlayer=15,
    }
}
