/*
 * Implements protobuf.InstanceCreator by returning a new default LightningSpellTO on each call.
 */
using UnityEngine;

namespace snake.model.spells {
    public class LightningSpellTOCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new LightningSpellTO();
        }
    }
}
