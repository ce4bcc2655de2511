/*
 * Implements protobuf.InstanceCreator by returning a new default TimerBehaviourTO on each call.
 */
using UnityEngine;

namespace snake.model {
    public class TimerBehaviourTOCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new TimerBehaviourTO();
        }
    }
}
