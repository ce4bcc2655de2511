/*
 * Implements protobuf.InstanceCreator by returning a new default AreaSlowDownSpellTO on each call.
 */
using UnityEngine;

namespace snake.model.spells {
    public class AreaSlowDownSpellTOCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new AreaSlowDownSpellTO();
        }
    }
}
