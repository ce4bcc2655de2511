/*
 * Implements protobuf.InstanceCreator by returning a new default FlameTileTO on each call.
 */
using UnityEngine;

namespace snake.model.tiles {
    public class FlameTileTOCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new FlameTileTO();
        }
    }
}
