/*
 * NinjaCat values: NoAction 0, SpeedBoost 1, Mirror 2 and Shooting 3, so a default value reads as
 * NoAction.
 */
namespace snake.model {
    public enum NinjaCat {
        NoAction,
        SpeedBoost,
        Mirror,
        Shooting,
    }
}
