/*
 * Implements protobuf.InstanceCreator by returning a new default WalkRandomlyTO on each call.
 */
using UnityEngine;

namespace snake.model {
    public class WalkRandomlyTOCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new WalkRandomlyTO();
        }
    }
}
