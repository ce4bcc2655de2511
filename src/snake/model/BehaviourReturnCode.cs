/*
 * Behaviour result codes: Failure is 0, Success is 1 and Running is 2, so a default value reads as
 * Failure.
 */
namespace snake.model {
    public enum BehaviourReturnCode {
        Failure,
        Success,
        Running,
    }
}
