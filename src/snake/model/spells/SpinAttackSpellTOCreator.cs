/*
 * Implements protobuf.InstanceCreator by returning a new default SpinAttackSpellTO on each call.
 */
using UnityEngine;

namespace snake.model.spells {
    public class SpinAttackSpellTOCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new SpinAttackSpellTO();
        }
    }
}
