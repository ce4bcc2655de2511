/*
 * Implements protobuf.InstanceCreator by returning a new default MeleeSwingProjectilesSpellTO on
 * each call.
 */
using UnityEngine;

namespace snake.model.spells {
    public class MeleeSwingProjectilesSpellTOCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new MeleeSwingProjectilesSpellTO();
        }
    }
}
