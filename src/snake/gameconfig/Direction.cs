/*
 * Four directions, implicitly numbered East 0, South 1, West 2 and North 3.
 */
namespace snake.gameconfig {
    public enum Direction {
        East,
        South,
        West,
        North,
    }
}
