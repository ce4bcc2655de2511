/*
 * Implements protobuf.InstanceCreator by returning a new default _UnknownSpellTO on each call.
 */
using UnityEngine;

namespace snake.model.spells {
    public class _UnknownSpellTOCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new _UnknownSpellTO();
        }
    }
}
