/*
 * Hero classes with explicit values: RANGE 0, MELEE 1, SUPPORT 2 and TANK 3.
 */
namespace snake.gameconfig {
    public enum HeroClass {
        RANGE=0,
        MELEE=1,
        SUPPORT=2,
        TANK=3,
    }
}
