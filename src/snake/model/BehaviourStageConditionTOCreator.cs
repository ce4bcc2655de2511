/*
 * Gives the InstanceCreator interface a new, empty BehaviourStageConditionTO on each NewInstance
 * call.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using Google.Protobuf.Reflection;

namespace snake.model {
	/**
	 * Creators
	 */
	public class BehaviourStageConditionTOCreator : protobuf.InstanceCreator {
		public object NewInstance() {
			return new BehaviourStageConditionTO();
		}
	}
}
