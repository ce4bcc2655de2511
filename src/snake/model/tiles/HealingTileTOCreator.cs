/*
 * Implements protobuf.InstanceCreator by returning a new default HealingTileTO on each call.
 */
using UnityEngine;

namespace snake.model.tiles {
    public class HealingTileTOCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new HealingTileTO();
        }
    }
}
