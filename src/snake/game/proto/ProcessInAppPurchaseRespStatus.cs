/*
 * Result codes for processing an in-app purchase, implicitly numbered from NoError 0 to
 * TimedOutBundle 6.
 */
namespace snake.game.proto {
    public enum ProcessInAppPurchaseRespStatus {
        NoError,
        AlreadyProcessed,
        Failure,
        UnknownStore,
        ExpectedCurrenciesMismatch,
        UnavailableBundle,
        TimedOutBundle,
    }
}
