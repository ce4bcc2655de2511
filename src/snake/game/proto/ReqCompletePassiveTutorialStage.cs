/*
 * Carries one PassiveTutorialStage enum value as protobuf field 1, encoded as a varint of its
 * integer value. The zero value is treated as unset: it is not written, not counted in the size
 * and leaves the hash at 1, so reading an empty message gives back 0.
 */
using Google.Protobuf;
using snake.model.tutorial;

namespace snake.game.proto
{
	public class ReqCompletePassiveTutorialStage : IMessage<ReqCompletePassiveTutorialStage>
	{
		public PassiveTutorialStage passiveTutorialStage;

		public ReqCompletePassiveTutorialStage()
		{
		}

		public ReqCompletePassiveTutorialStage(ReqCompletePassiveTutorialStage other) : this()
		{
			passiveTutorialStage = other.passiveTutorialStage;
		}

		public ReqCompletePassiveTutorialStage Clone()
		{
			return new ReqCompletePassiveTutorialStage(this);
		}

		public object CloneMessage()
		{
			return new ReqCompletePassiveTutorialStage(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as ReqCompletePassiveTutorialStage);
		}

		public bool Equals(ReqCompletePassiveTutorialStage other)
		{
			if (ReferenceEquals(other, null))
			{
				return false;
			}
			if (ReferenceEquals(other, this))
			{
				return true;
			}
			if (passiveTutorialStage != other.passiveTutorialStage) return false;
			return true;
		}

		public override int GetHashCode()
		{
			var hash = 1;
			if (passiveTutorialStage != 0) hash ^= passiveTutorialStage.GetHashCode();
			return hash;
		}

		public void WriteTo(CodedOutputStream output)
		{
			if (passiveTutorialStage != 0)
			{
				output.WriteTag(1, Google.Protobuf.WireFormat.WireType.Varint);
				// The enum is cast to int for the wire; a value of 5 is written as tag byte 0x08
				// followed by 0x05.
				output.WriteEnum((int)passiveTutorialStage);
			}
		}

		public int CalculateSize()
		{
			var size = 0;
			if (passiveTutorialStage != 0)
			{
				size += 1 + CodedOutputStream.ComputeEnumSize((int)passiveTutorialStage);
			}
			return size;
		}

		public void MergeFrom(ReqCompletePassiveTutorialStage other)
		{
			if (other == null)
			{
				return;
			}
			// Overwritten even when other holds 0.
			passiveTutorialStage = other.passiveTutorialStage;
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
						// The cast accepts any integer, so a number with no named
						// PassiveTutorialStage member is kept as it is.
						passiveTutorialStage = (PassiveTutorialStage) input.ReadEnum();
						break;
				}
			}
		}
	}
}
