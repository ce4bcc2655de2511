/*
 * Implements protobuf.InstanceCreator by returning a new default StationaryActionTO on each call.
 */
using UnityEngine;

namespace snake.model {
    public class StationaryActionTOCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new StationaryActionTO();
        }
    }
}
