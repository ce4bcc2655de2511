/*
 * RPC error codes start at 1, so default(RpcErrorCode), which is 0, has no name.
 */
namespace snake.game.proto {
    public enum RpcErrorCode {
        MissingConfig=1,
        TooOldConfig=2,
    }
}
