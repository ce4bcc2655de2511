/*
 * Implements protobuf.InstanceCreator by returning a new default VampireSpellTO on each call.
 */
using UnityEngine;

namespace snake.model.spells {
    public class VampireSpellTOCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new VampireSpellTO();
        }
    }
}
