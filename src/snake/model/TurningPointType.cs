/*
 * Turning point kinds: Normal 0, Teleporter 1 and TeleporterExit 2.
 */
namespace snake.model {
    public enum TurningPointType {
        Normal,
        Teleporter,
        TeleporterExit,
    }
}
