/*
 * Immutable record of one currency's value before and after a change, set only through the
 * constructor.
 */
using UnityEngine;
public class CurrencyChange {
    public readonly snake.gameconfig.CurrencyType currencyType;
    public readonly int previousValue;
    public readonly int newValue;

    public CurrencyChange(snake.gameconfig.CurrencyType currencyType, int previousValue, int newValue) {
        this.currencyType = currencyType;
        this.previousValue = previousValue;
        this.newValue = newValue;
    }
}
