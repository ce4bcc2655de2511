/*
 * Carries a battleId string (field 1) and a nested BattlePingStatsTO message (field 2) over
 * protobuf. WriteTo and CalculateSize skip null fields in the same way, so the computed size
 * matches the output. Copying goes through Cloner for the nested message, while MergeFrom and
 * ReadFrom fill an existing pingStats, creating one first when it is null.
 */
using Google.Protobuf;
using protobuf;

namespace snake.game.proto
{
	public class ReqBattleReady : IMessage<ReqBattleReady>
	{
		public string battleId;
		public BattlePingStatsTO pingStats;

		public ReqBattleReady()
		{
		}

		public ReqBattleReady(ReqBattleReady other) : this()
		{
			battleId = other.battleId;
			// A null pingStats stays null in the copy rather than becoming an empty message.
			if (other.pingStats != null)
			{
				pingStats = Cloner.Clone(other.pingStats);
			}
			else
			{
				pingStats = null;
			}
		}

		public ReqBattleReady Clone()
		{
			return new ReqBattleReady(this);
		}

		public object CloneMessage()
		{
			return new ReqBattleReady(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as ReqBattleReady);
		}

		public bool Equals(ReqBattleReady other)
		{
			if (ReferenceEquals(other, null))
			{
				return false;
			}
			if (ReferenceEquals(other, this))
			{
				return true;
			}
			if (!Comparator.Equals(battleId, other.battleId)) return false;
			if (!Comparator.Equals(pingStats, other.pingStats)) return false;
			return true;
		}

		public override int GetHashCode()
		{
			var hash = 1;
			if (battleId != null && battleId.Length != 0) hash ^= battleId.GetHashCode();
			if (pingStats != null) hash ^= pingStats.GetHashCode();
			return hash;
		}

		public void WriteTo(CodedOutputStream output)
		{
			if (battleId != null)
			{
				output.WriteTag(1, Google.Protobuf.WireFormat.WireType.LengthDelimited);
				output.WriteString(battleId);
			}
			if (pingStats != null)
			{
				output.WriteTag(2, Google.Protobuf.WireFormat.WireType.LengthDelimited);
				output.WriteMessage(pingStats);
			}
		}

		public int CalculateSize()
		{
			var size = 0;
			if (battleId != null)
			{
				size += 1 + CodedOutputStream.ComputeStringSize(battleId);
			}
			if (pingStats != null)
			{
				// ComputeMessageSize already includes the nested message's length prefix; the 1 is
				// the tag byte for field 2.
				size += 1 + CodedOutputStream.ComputeMessageSize(pingStats);
			}
			return size;
		}

		public void MergeFrom(ReqBattleReady other)
		{
			if (other == null)
			{
				return;
			}
			// battleId is replaced even when other's is null, whereas other's pingStats is merged
			// into ours instead of replacing it.
			battleId = other.battleId;
			if (other.pingStats != null)
			{
				if (pingStats == null)
				{
					pingStats = new BattlePingStatsTO();
				}
				pingStats.MergeFrom(other.pingStats);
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
						battleId = input.ReadString();
						break;
					case 2: 
						// ReadMessage reads into the existing instance, so values already present
						// stay unless the stream sets them again.
						if (pingStats == null)
						{
							pingStats = new BattlePingStatsTO();
						}
						input.ReadMessage(pingStats);
						break;
				}
			}
		}
	}
}
