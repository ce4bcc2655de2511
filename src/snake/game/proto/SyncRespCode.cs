/*
 * Sync response codes with explicit values: NoError is 0 and DuplicateLogin is 1.
 */
namespace snake.game.proto {
    public enum SyncRespCode {
        NoError=0,
        DuplicateLogin=1,
    }
}
