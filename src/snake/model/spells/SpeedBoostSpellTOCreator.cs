/*
 * Implements protobuf.InstanceCreator by returning a new default SpeedBoostSpellTO on each call.
 */
using UnityEngine;

namespace snake.model.spells {
    public class SpeedBoostSpellTOCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new SpeedBoostSpellTO();
        }
    }
}
