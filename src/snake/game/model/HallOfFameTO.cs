/*
 * Pairs a leaderboard snapshot with a stored time as a protobuf message with field 1 (int64
 * varint) and field 2 (nested LeaderBoardTO). Writing and sizing omit storedTime when it is zero
 * and leaderboard when it is null, and ReadFrom fills the same two fields back in. Copying
 * deep-clones the leaderboard, while merging and reading fold incoming data into any leaderboard
 * already present.
 */
using Google.Protobuf;
using protobuf;
using System;

namespace snake.game.model
{
	public class HallOfFameTO : IMessage<HallOfFameTO>, IMessage, IEquatable<HallOfFameTO>, IDeepCloneable<HallOfFameTO>
	{
		public long storedTime;

		public LeaderBoardTO leaderboard;

		public HallOfFameTO()
		{
		}

		public HallOfFameTO(HallOfFameTO other)
			: this()
		{
			storedTime = other.storedTime;
			if (other.leaderboard != null)
			{
				leaderboard = Cloner.Clone(other.leaderboard);
			}
			else
			{
				leaderboard = null;
			}
		}

		public HallOfFameTO Clone()
		{
			return new HallOfFameTO(this);
		}

		public object CloneMessage()
		{
			return new HallOfFameTO(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as HallOfFameTO);
		}

		public bool Equals(HallOfFameTO other)
		{
			if (ReferenceEquals(other, null))
			{
				return false;
			}
			if (ReferenceEquals(other, this))
			{
				return true;
			}
			if (storedTime != other.storedTime)
			{
				return false;
			}
			if (!Comparator.Equals(leaderboard, other.leaderboard))
			{
				return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			int hash = 1;
			// A zero time and a null leaderboard leave the hash unchanged, matching how they are
			// omitted on the wire.
			if (storedTime != 0)
			{
				hash ^= storedTime.GetHashCode();
			}
			if (leaderboard != null)
			{
				hash ^= leaderboard.GetHashCode();
			}
			return hash;
		}

		public void WriteTo(CodedOutputStream output)
		{
			if (storedTime != 0)
			{
				output.WriteTag(1, WireFormat.WireType.Varint);
				output.WriteInt64(storedTime);
			}
			if (leaderboard != null)
			{
				output.WriteTag(2, WireFormat.WireType.LengthDelimited);
				output.WriteMessage(leaderboard);
			}
		}

		public int CalculateSize()
		{
			int size = 0;
			if (storedTime != 0)
			{
				// The 1 is the tag byte, since field numbers up to 15 fit their tag in a single
				// byte.
				size += 1 + CodedOutputStream.ComputeInt64Size(storedTime);
			}
			if (leaderboard != null)
			{
				size += 1 + CodedOutputStream.ComputeMessageSize(leaderboard);
			}
			return size;
		}

		public void MergeFrom(HallOfFameTO other)
		{
			if (other != null)
			{
				// storedTime is copied even when it is zero, so merging from an instance with no
				// time clears this one's; the leaderboard is merged into, not replaced.
				storedTime = other.storedTime;
				if (other.leaderboard != null)
				{
					if (leaderboard == null)
					{
						leaderboard = new LeaderBoardTO();
					}
					leaderboard.MergeFrom(other.leaderboard);
				}
			}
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
					storedTime = input.ReadInt64();
					break;
				case 2:
					// If field 2 appears again in the stream, it merges into the leaderboard
					// already read.
					if (leaderboard == null)
					{
						leaderboard = new LeaderBoardTO();
					}
					input.ReadMessage(leaderboard);
					break;
				}
			}
		}
	}
}
