namespace snake.model {
    /// <summary>
    /// How see-through a snake is drawn; NotTransparent is 0 and so is the default.
    /// </summary>
    public enum TransparencyLevel {
        NotTransparent,
        SemiTransparent,
    }
}
