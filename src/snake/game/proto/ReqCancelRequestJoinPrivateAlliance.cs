/*
 * Protobuf message with no fields: it writes nothing, measures 0 bytes and, when read, skips every
 * field it finds. Any two instances compare equal and hash to 1, and copy and merge have nothing
 * to change.
 */
using Google.Protobuf;

namespace snake.game.proto
{
	public class ReqCancelRequestJoinPrivateAlliance : IMessage<ReqCancelRequestJoinPrivateAlliance>
	{
		public ReqCancelRequestJoinPrivateAlliance()
		{
		}

		public ReqCancelRequestJoinPrivateAlliance(ReqCancelRequestJoinPrivateAlliance other) : this()
		{
		}

		public ReqCancelRequestJoinPrivateAlliance Clone()
		{
			return new ReqCancelRequestJoinPrivateAlliance(this);
		}

		public object CloneMessage()
		{
			return new ReqCancelRequestJoinPrivateAlliance(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as ReqCancelRequestJoinPrivateAlliance);
		}

		public bool Equals(ReqCancelRequestJoinPrivateAlliance other)
		{
			if (ReferenceEquals(other, null))
			{
				return false;
			}
			if (ReferenceEquals(other, this))
			{
				return true;
			}
			// With no fields to compare, any non-null instance of this type is equal to this one.
			return true;
		}

		public override int GetHashCode()
		{
			var hash = 1;
			return hash;
		}

		public void WriteTo(CodedOutputStream output)
		{
		}

		public int CalculateSize()
		{
			var size = 0;
			return size;
		}

		public void MergeFrom(ReqCancelRequestJoinPrivateAlliance other)
		{
			if (other == null)
			{
				return;
			}
		}

		public void ReadFrom(CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			{
				switch (WireFormat.GetTagFieldNumber(tag))
				{
					// Every tag is unknown here, so SkipLastField consumes its value and the loop
					// runs until ReadTag returns 0 at the end of input.
					default:
						input.SkipLastField();
						break;
				}
			}
		}
	}
}
