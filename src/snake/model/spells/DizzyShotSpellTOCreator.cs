/*
 * Implements protobuf.InstanceCreator by returning a new default DizzyShotSpellTO on each call.
 */
using UnityEngine;

namespace snake.model.spells {
    public class DizzyShotSpellTOCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new DizzyShotSpellTO();
        }
    }
}
