/*
 * Archer boss stages, implicitly numbered SeekPlayer 0, BackToBase 1 and StationaryShoot 2.
 */
namespace snake.model {
    public enum BossArcherStage {
        SeekPlayer,
        BackToBase,
        StationaryShoot,
    }
}
