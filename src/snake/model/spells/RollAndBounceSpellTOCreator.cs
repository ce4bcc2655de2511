/*
 * Implements protobuf.InstanceCreator by returning a new default RollAndBounceSpellTO on each
 * call.
 */
using UnityEngine;

namespace snake.model.spells {
    public class RollAndBounceSpellTOCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new RollAndBounceSpellTO();
        }
    }
}
