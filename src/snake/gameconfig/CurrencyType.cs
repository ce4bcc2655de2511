namespace snake.gameconfig {
    /// <summary>
    /// Gacha (3) counts chests won, shown on the PvP map; it has no config currency.
    /// </summary>
    public enum CurrencyType {
        Coins=0,
        Premium=1,
        HeroPiece=2,
        Gacha=3,
        PlayerXP=4,
        SkinPiece=5,
        Stardusts=6,
    }
}
