/*
 * Implements protobuf.InstanceCreator by returning a new default PoisonCloudSpellTO on each call.
 */
using UnityEngine;

namespace snake.model.spells {
    public class PoisonCloudSpellTOCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new PoisonCloudSpellTO();
        }
    }
}
