namespace snake.game.model {
    /// <summary>
    /// The player's steering control; TAP_HERE is 0 and so is the default.
    /// </summary>
    public enum ControlType {
        TAP_HERE,
    }
}
