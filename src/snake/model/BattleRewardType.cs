/*
 * Battle outcomes for rewards: Lose 0, Win 1 and Draw 2, so a default value reads as Lose.
 */
namespace snake.model {
    public enum BattleRewardType {
        Lose,
        Win,
        Draw,
    }
}
