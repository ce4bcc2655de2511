/*
 * League themes: No_Theme is 0, so a default-initialized Theme reads as No_Theme.
 */
namespace snake.gameconfig.leagues {
    public enum Theme {
        No_Theme=0,
        Forest = 1,
        Desert=2,
        City=3,
    }
}
