/*
 * Implements protobuf.InstanceCreator by returning a new default HealWeakestSpellTO on each call.
 */
using UnityEngine;

namespace snake.model.spells {
    public class HealWeakestSpellTOCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new HealWeakestSpellTO();
        }
    }
}
