/*
 * Currency rarity tiers from Common 0 up to Legendary 3, so comparing the integer values follows
 * the declared tier order.
 */
namespace snake.gameconfig {
    public enum CurrencyRarity {
        Common=0,
        Rare=1,
        Epic=2,
        Legendary=3,
    }
}
