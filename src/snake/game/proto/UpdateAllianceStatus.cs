/*
 * Alliance update results: Success 0 and FeatureDisabled 1, then InvalidName 3 and UnknownError
 * 10, so 2 and 4 through 9 are unnamed.
 */
namespace snake.game.proto {
    public enum UpdateAllianceStatus {
        Success,
        FeatureDisabled,
        InvalidName=3,
        UnknownError=10,
    }
}
