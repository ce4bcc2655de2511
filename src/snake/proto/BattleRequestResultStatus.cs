/*
 * Battle request results: OK 0 through RejoinBattleRequired 12 take implicit values.
 */
namespace snake.proto {
    public enum BattleRequestResultStatus {
        OK,
        Error,
        BattleActorNotReady,
        BattleActorNotFound,
        BattleActorExists,
        Timeout,
        OutOfSync,
        PlayerNotFound,
        BattleTicketExpired,
        TemplateMissing,
        BattleNotFound,
        ConfigVersionMissing,
        RejoinBattleRequired,
        /// <summary>
        /// BattleIsEnded is pinned to 30, leaving 13 through 29 unnamed; the three members after it
        /// take 31, 32 and 33.
        /// </summary>
        BattleIsEnded =30,
        BattleNotStarted,
        TickNumExpired,
        SnakeNotFound,
    }
}
