/*
 * Field reader for the Requirement hierarchy: because the base has no fields, ReadField skips
 * every field and marks it ignored, and GetAbstractionType names Requirement as the root type.
 */
using protobuf;
using System;

namespace snake.gameconfig.requirements
{
	public class RequirementFieldReader : IPolyMessageFieldReader
	{
		public static RequirementFieldReader instance = new RequirementFieldReader();

		public IPolyFieldValue ReadField(int fieldNumber, Google.Protobuf.CodedInputStream input)
		{
			IPolyFieldValue polyFieldValue = new IPolyFieldValue(fieldNumber);
			input.SkipLastField();
			polyFieldValue.ignore = true;
			return polyFieldValue;
		}

		public Type GetAbstractionType()
		{
			return typeof(Requirement);
		}
	}
}
