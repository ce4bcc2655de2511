/*
 * Implements protobuf.InstanceCreator by returning a new default BombermanSpellTO on each call.
 */
using UnityEngine;

namespace snake.model.spells {
    public class BombermanSpellTOCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new BombermanSpellTO();
        }
    }
}
