/*
 * Implements protobuf.InstanceCreator by returning a new default UseSpellAgainstEnemyActionTO on
 * each call.
 */
using UnityEngine;

namespace snake.model {
    public class UseSpellAgainstEnemyActionTOCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new UseSpellAgainstEnemyActionTO();
        }
    }
}
