/*
 * Implements protobuf.InstanceCreator by returning a new default ShieldTeamSpellTO on each call.
 */
using UnityEngine;

namespace snake.model.spells {
    public class ShieldTeamSpellTOCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new ShieldTeamSpellTO();
        }
    }
}
