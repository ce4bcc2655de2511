/*
 * Named game features, implicitly numbered from Alliance 0 to Gatcha 11; inserting a member shifts
 * the value of every member after it.
 */
namespace snake.gameconfig {
    public enum GameFeature {
        Alliance,
        AllianceDetails,
        PlayerDetails,
        IOSInAppPurchase,
        AndroidInAppPurchase,
        Tutorial,
        Battle,
        CoopBattle,
        LeaderBoards,
        Chat,
        Messages,
        Gatcha,
    }
}
