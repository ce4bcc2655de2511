/*
 * Attack kinds numbered 0 through 7, with no member for the value 3.
 */
namespace snake.gameconfig {
    public enum AttackType {
        MELEE=0,
        ACCURATE_RANGED=1,
        RANGED=2,
        HEAL_SINGLE=4,
        HEAL_ALL=5,
        RANGED_MULTIPLE=6,
        RANGED_DESTINATION=7,
    }
}
