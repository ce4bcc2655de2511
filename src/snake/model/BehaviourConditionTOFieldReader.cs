/*
 * Reads fields for the polymorphic BehaviourConditionTO type, but its switch has only a default
 * case, so every field is skipped from the stream and returned marked as ignored.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using Google.Protobuf.Reflection;

namespace snake.model {
	public class BehaviourConditionTOFieldReader : protobuf.IPolyMessageFieldReader {
		public protobuf.IPolyFieldValue ReadField(int fieldNumber, CodedInputStream input) {
			
			protobuf.IPolyFieldValue fieldValue = new protobuf.IPolyFieldValue(fieldNumber);
			
			switch(fieldNumber) {
				
			default:
				input.SkipLastField();
				// Skip unknown fields
				fieldValue.ignore = true;
				break;
			};
			
			return fieldValue;
		}
		
		/// <summary>
		/// Shared instance; the class holds no per-instance state.
		/// </summary>
		public static BehaviourConditionTOFieldReader instance = new BehaviourConditionTOFieldReader();


		public System.Type GetAbstractionType() {
			return typeof(BehaviourConditionTO);
		}

	}
}
