/*
 * Implements protobuf.InstanceCreator by returning a new default LightningTileTO on each call.
 */
using UnityEngine;

namespace snake.model.tiles {
    public class LightningTileTOCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new LightningTileTO();
        }
    }
}
