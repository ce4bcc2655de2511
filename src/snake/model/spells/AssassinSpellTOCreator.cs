/*
 * Implements protobuf.InstanceCreator by returning a new default AssassinSpellTO on each call.
 */
using UnityEngine;

namespace snake.model.spells {
    public class AssassinSpellTOCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new AssassinSpellTO();
        }
    }
}
