/*
 * Implements protobuf.InstanceCreator by returning a new default HealTeamSpellTO on each call.
 */
using UnityEngine;

namespace snake.model.spells {
    public class HealTeamSpellTOCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new HealTeamSpellTO();
        }
    }
}
