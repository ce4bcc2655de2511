/*
 * Effect kinds; SpeedEffect, with the value 0, is the only declared member.
 */
namespace snake.model.effects {
    public enum EffectType {
        SpeedEffect=0,
    }
}
