/*
 * Implements protobuf.InstanceCreator by returning a new default TurnWhenStaticCollisionActionTO
 * on each call.
 */
using UnityEngine;

namespace snake.model {
    public class TurnWhenStaticCollisionActionTOCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new TurnWhenStaticCollisionActionTO();
        }
    }
}
