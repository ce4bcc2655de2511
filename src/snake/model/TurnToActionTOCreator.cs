/*
 * Implements protobuf.InstanceCreator by returning a new default TurnToActionTO on each call.
 */
using UnityEngine;

namespace snake.model {
    public class TurnToActionTOCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new TurnToActionTO();
        }
    }
}
