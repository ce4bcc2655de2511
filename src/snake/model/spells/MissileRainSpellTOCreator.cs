/*
 * Implements protobuf.InstanceCreator by returning a new default MissileRainSpellTO on each call.
 */
using UnityEngine;

namespace snake.model.spells {
    public class MissileRainSpellTOCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new MissileRainSpellTO();
        }
    }
}
