/*
 * Hero movement mode: Lerp 0 is the default value and Instant is 1.
 */
namespace snake.model {
    public enum HeroMoveMode {
        Lerp=0,
        Instant=1,
    }
}
