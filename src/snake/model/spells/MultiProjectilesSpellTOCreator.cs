/*
 * Implements protobuf.InstanceCreator by returning a new default MultiProjectilesSpellTO on each
 * call.
 */
using UnityEngine;

namespace snake.model.spells {
    public class MultiProjectilesSpellTOCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new MultiProjectilesSpellTO();
        }
    }
}
