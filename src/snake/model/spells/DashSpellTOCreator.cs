/*
 * Implements protobuf.InstanceCreator by returning a new default DashSpellTO on each call.
 */
using UnityEngine;

namespace snake.model.spells {
    public class DashSpellTOCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new DashSpellTO();
        }
    }
}
