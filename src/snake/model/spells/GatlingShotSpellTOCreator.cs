/*
 * Implements protobuf.InstanceCreator by returning a new default GatlingShotSpellTO on each call.
 */
using UnityEngine;

namespace snake.model.spells {
    public class GatlingShotSpellTOCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new GatlingShotSpellTO();
        }
    }
}
