/*
 * Implements protobuf.InstanceCreator by returning a new default _UnknownTileTO on each call.
 */
using UnityEngine;

namespace snake.model.tiles {
    public class _UnknownTileTOCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new _UnknownTileTO();
        }
    }
}
