/*
 * Implements protobuf.InstanceCreator by returning a new default TurnWhenHeroCollisionActionTO on
 * each call.
 */
using UnityEngine;

namespace snake.model {
    public class TurnWhenHeroCollisionActionTOCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new TurnWhenHeroCollisionActionTO();
        }
    }
}
