/*
 * Implements protobuf.InstanceCreator by returning a new default EssenceWellTileTO on each call.
 */
using UnityEngine;

namespace snake.model.tiles {
    public class EssenceWellTileTOCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new EssenceWellTileTO();
        }
    }
}
