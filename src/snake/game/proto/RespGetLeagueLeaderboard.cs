/*
 * A protobuf response message that carries one optional nested leaderboard as field 1. The copy
 * constructor backs both clone methods. WriteTo and CalculateSize must agree on the bytes emitted,
 * and both skip the field when it is null. ReadFrom and MergeFrom fill the field in place and
 * create it only when first needed.
 */
namespace snake.game.proto
{
	public class RespGetLeagueLeaderboard : global::Google.Protobuf.IMessage<RespGetLeagueLeaderboard>, global::Google.Protobuf.IMessage, global::System.IEquatable<RespGetLeagueLeaderboard>, global::Google.Protobuf.IDeepCloneable<RespGetLeagueLeaderboard>
	{
		public global::snake.game.model.LeaderBoardTO leaderboard;

		public RespGetLeagueLeaderboard()
		{
		}

		public RespGetLeagueLeaderboard(RespGetLeagueLeaderboard other)
			: this()
		{
			// A null source field stays null. Otherwise the nested message is copied through
			// Cloner and not shared by reference.
			if (other.leaderboard != null)
			{
				leaderboard = global::protobuf.Cloner.Clone(other.leaderboard);
			}
			else
			{
				leaderboard = null;
			}
		}

		public RespGetLeagueLeaderboard Clone()
		{
			return new RespGetLeagueLeaderboard(this);
		}

		public object CloneMessage()
		{
			return new RespGetLeagueLeaderboard(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as RespGetLeagueLeaderboard);
		}

		public bool Equals(RespGetLeagueLeaderboard other)
		{
			if (object.ReferenceEquals(other, null))
			{
				return false;
			}
			if (object.ReferenceEquals(other, this))
			{
				return true;
			}
			if (!global::protobuf.Comparator.Equals(leaderboard, other.leaderboard))
			{
				return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			// Starting at 1 and XORing only a present leaderboard gives 1 for an empty message.
			int hash = 1;
			if (leaderboard != null)
			{
				hash ^= leaderboard.GetHashCode();
			}
			return hash;
		}

		public void WriteTo(global::Google.Protobuf.CodedOutputStream output)
		{
			if (leaderboard != null)
			{
				output.WriteTag(1, global::Google.Protobuf.WireFormat.WireType.LengthDelimited);
				output.WriteMessage(leaderboard);
			}
		}

		public int CalculateSize()
		{
			int size = 0;
			if (leaderboard != null)
			{
				// Field 1 with the length-delimited wire type encodes as the tag byte (1<<3)|2 =
				// 10, which fits in one byte. That byte is the 1 added here.
				size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeMessageSize(leaderboard);
			}
			return size;
		}

		public void MergeFrom(RespGetLeagueLeaderboard other)
		{
			if (other != null)
			{
				if (other.leaderboard != null)
				{
					if (leaderboard == null)
					{
						leaderboard = new global::snake.game.model.LeaderBoardTO();
					}
					// An existing leaderboard is merged into, not replaced.
					leaderboard.MergeFrom(other.leaderboard);
				}
			}
		}

		public void ReadFrom(global::Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			// ReadTag returns 0 at the end of input, which ends the loop.
			while ((tag = input.ReadTag()) != 0)
			{
				int tagFieldNumber = global::Google.Protobuf.WireFormat.GetTagFieldNumber(tag);
				switch (tagFieldNumber)
				{
				default:
					// Unknown fields are skipped and not stored, so writing the message again
					// drops them.
					input.SkipLastField();
					break;
				case 1:
					{
						if (leaderboard == null)
						{
							leaderboard = new global::snake.game.model.LeaderBoardTO();
						}
						// A repeated field 1 in the stream merges into the same instance, in the
						// same way as MergeFrom.
						input.ReadMessage(leaderboard);
						break;
					}
				}
			}
		}
	}
}
