/*
 * Matchmaking rule: ExactNumOfPlayers is 0 and MaxNumOfPlayers is 1.
 */
namespace snake.gameconfig {
    public enum MatchMakingType {
        ExactNumOfPlayers,
        MaxNumOfPlayers,
    }
}
