namespace snake.gameconfig {
    /// <summary>
    /// Value 3 is unused, so a cast from 3 gives no named currency.
    /// </summary>
    public enum CurrencyType {
        Coins=0,
        Premium=1,
        HeroPiece=2,
        PlayerXP=4,
        SkinPiece=5,
        Stardusts=6,
    }
}
