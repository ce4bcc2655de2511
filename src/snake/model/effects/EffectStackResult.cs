/*
 * Results of stacking an effect: NewEffect 0, Stacked 1 and SameEffect 2.
 */
namespace snake.model.effects {
    public enum EffectStackResult {
        NewEffect,
        Stacked,
        SameEffect,
    }
}
