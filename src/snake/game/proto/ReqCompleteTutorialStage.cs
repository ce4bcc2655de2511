/*
 * Carries one TutorialStage enum value as protobuf field 1, written as a varint and left out when
 * it equals 0, the default that ReadFrom also leaves in place when field 1 is absent.
 */
using Google.Protobuf;
using snake.model.tutorial;

namespace snake.game.proto
{
	public class ReqCompleteTutorialStage : IMessage<ReqCompleteTutorialStage>
	{
		public TutorialStage tutorialStage;

		public ReqCompleteTutorialStage()
		{
		}

		public ReqCompleteTutorialStage(ReqCompleteTutorialStage other) : this()
		{
			tutorialStage = other.tutorialStage;
		}

		public ReqCompleteTutorialStage Clone()
		{
			return new ReqCompleteTutorialStage(this);
		}

		public object CloneMessage()
		{
			return new ReqCompleteTutorialStage(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as ReqCompleteTutorialStage);
		}

		public bool Equals(ReqCompleteTutorialStage other)
		{
			if (ReferenceEquals(other, null))
			{
				return false;
			}
			if (ReferenceEquals(other, this))
			{
				return true;
			}
			// A plain value comparison; being a value type, the enum needs no Comparator call.
			if (tutorialStage != other.tutorialStage) return false;
			return true;
		}

		public override int GetHashCode()
		{
			var hash = 1;
			if (tutorialStage != 0) hash ^= tutorialStage.GetHashCode();
			return hash;
		}

		public void WriteTo(CodedOutputStream output)
		{
			if (tutorialStage != 0)
			{
				output.WriteTag(1, Google.Protobuf.WireFormat.WireType.Varint);
				output.WriteEnum((int)tutorialStage);
			}
		}

		public int CalculateSize()
		{
			var size = 0;
			if (tutorialStage != 0)
			{
				// Tag byte plus the varint size of the int value: stages 1 to 127 take 1 + 1 = 2
				// bytes.
				size += 1 + CodedOutputStream.ComputeEnumSize((int)tutorialStage);
			}
			return size;
		}

		public void MergeFrom(ReqCompleteTutorialStage other)
		{
			if (other == null)
			{
				return;
			}
			// Overwritten unconditionally, so merging an instance that holds 0 resets the stage to
			// 0.
			tutorialStage = other.tutorialStage;
		}

		public void ReadFrom(CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			{
				switch (WireFormat.GetTagFieldNumber(tag))
				{
					default:
						input.SkipLastField();
						break;
					case 1: 
						// The cast keeps any integer read, including ones without a named
						// TutorialStage member.
						tutorialStage = (TutorialStage) input.ReadEnum();
						break;
				}
			}
		}
	}
}
