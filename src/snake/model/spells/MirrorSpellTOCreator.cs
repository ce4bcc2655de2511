/*
 * Implements protobuf.InstanceCreator by returning a new default MirrorSpellTO on each call.
 */
using UnityEngine;

namespace snake.model.spells {
    public class MirrorSpellTOCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new MirrorSpellTO();
        }
    }
}
