/*
 * Spell target kinds: NO_TARGET 0 is also what default(SpellTargetType) yields.
 */
namespace snake.gameconfig.spells {
    public enum SpellTargetType {
        NO_TARGET=0,
        SNAKE=1,
        SINGLE=2,
        ALL=3,
    }
}
