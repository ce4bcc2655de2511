/*
 * Implements protobuf.InstanceCreator by returning a new default InvisibleTileTO on each call.
 */
using UnityEngine;

namespace snake.model.tiles {
    public class InvisibleTileTOCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new InvisibleTileTO();
        }
    }
}
