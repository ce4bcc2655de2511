/*
 * Implements protobuf.InstanceCreator by returning a new default MindControlSpellTO on each call.
 */
using UnityEngine;

namespace snake.model.spells {
    public class MindControlSpellTOCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new MindControlSpellTO();
        }
    }
}
