/*
 * Outcomes of a request to join a private alliance, implicitly numbered from NoError 0 to
 * InvalidRank 8.
 */
namespace snake.game.proto {
    public enum RequestJoinPrivateAllianceRespStatus {
        NoError,
        AllianceFull,
        NotEnoughTrophies,
        AllianceIsNotPrivate,
        AllianceIsClosed,
        InAnotherAlliance,
        NoAllianceRequestPending,
        MultipleJoinsAtSameTime,
        InvalidRank,
    }
}
