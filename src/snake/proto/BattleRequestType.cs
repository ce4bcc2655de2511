/*
 * Battle request kinds: Unknown 0 through Poll 7, EndBattle 11 through ConfirmRemotePush 13, then
 * TerminateBattle 15, so 8 to 10 and 14 are unnamed.
 */
namespace snake.proto {
    public enum BattleRequestType {
        Unknown,
        StartBattle,
        Ping,
        Sync,
        AppleBattleEvent,
        GetEvent,
        TickBatch,
        Poll,
        EndBattle = 11,
        ConfirmSnakeKilled,
        ConfirmRemotePush,
        TerminateBattle = 15
    }
}
