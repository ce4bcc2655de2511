/*
 * Attack angles with sparse explicit values 0, 2, 3, 6 and 8, so any other integer cast to
 * AttackAngle has no name.
 */
namespace snake.gameconfig {
    public enum AttackAngle {
        FULL_360=0,
        SIDES=2,
        FRONT_180=3,
        BACK=6,
        CODE_FRONT_CENTRAL_POINT=8,
    }
}
