/*
 * Battle result verification status: OK is 0 and WaitingForFinalBattleSave is 1.
 */
namespace snake.game.proto {
    public enum VerifyBattleResultStatus {
        OK,
        WaitingForFinalBattleSave,
    }
}
