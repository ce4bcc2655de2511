/*
 * Passive tutorial stages: None 0 and ClaimQuestReward 1, then 4–5 and 7–9, so 2, 3 and 6 are
 * unnamed.
 */
namespace snake.model.tutorial {
    public enum PassiveTutorialStage {
        None,
        ClaimQuestReward,
        FirstTimeSepllLevelUp = 4,
        FirstTime10KeysCollected,
        FirstPvPWin = 7,
        CollectStardustIntro,
        ShowAlliance,
    }
}
