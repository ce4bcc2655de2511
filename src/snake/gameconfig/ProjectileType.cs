/*
 * Projectile kinds, explicitly numbered 0 to 4, with NORMAL first.
 */
namespace snake.gameconfig {
    public enum ProjectileType {
        NORMAL=0,
        SPLASH=1,
        AREA=2,
        SPELL=3,
        EFFECT=4,
    }
}
