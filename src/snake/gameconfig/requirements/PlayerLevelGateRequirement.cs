/*
 * A Requirement that passes when the local player's core level is at least level. Its single Int32
 * is stored in field 10 of its own sub-message. Field numbers are read only inside each subclass's
 * ReadFrom, so this field 10 does not clash with the field 10 used by NotRequirement and
 * OrRequirement.
 */
using Google.Protobuf;
using protobuf;

namespace snake.gameconfig.requirements
{
	public class PlayerLevelGateRequirement : global::snake.gameconfig.requirements.Requirement, IMessage<PlayerLevelGateRequirement>, IMessage, System.IEquatable<PlayerLevelGateRequirement>, IDeepCloneable<PlayerLevelGateRequirement>
	{
		public int level;

		public PlayerLevelGateRequirement()
		{
		}

		public PlayerLevelGateRequirement(PlayerLevelGateRequirement other) : this()
		{
			level = other.level;
		}

		public PlayerLevelGateRequirement Clone()
		{
			return new PlayerLevelGateRequirement(this);
		}

		public override object CloneMessage()
		{
			return new PlayerLevelGateRequirement(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as PlayerLevelGateRequirement);
		}

		public bool Equals(PlayerLevelGateRequirement other)
		{
			if (object.ReferenceEquals(other, null))
			{
				return false;
			}
			if (object.ReferenceEquals(other, this))
			{
				return true;
			}
			if (level != other.level)
			{
				return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			int hash = 1;
			if (level != 0)
			{
				hash ^= level.GetHashCode();
			}
			return hash;
		}

		public override void WriteSubMessageTo(CodedOutputStream output)
		{
			if (level != 0)
			{
				// A level of 0 is not written; a reader then sees no field 10 and keeps 0.
				output.WriteTag(10, WireFormat.WireType.Varint);
				output.WriteInt32(level);
			}
		}

		public override int CalculateSubMessageSize()
		{
			int size = 0;
			if (level != 0)
			{
				size += CodedOutputStream.ComputeTagSize(10) + CodedOutputStream.ComputeInt32Size(level);
			}
			return size;
		}

		public void MergeFrom(PlayerLevelGateRequirement other)
		{
			if (other != null)
			{
				level = other.level;
			}
		}

		public override void ReadFrom(CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			{
				switch (WireFormat.GetTagFieldNumber(tag))
				{
				default:
					input.SkipLastField();
					break;
				case 10:
					level = input.ReadInt32();
					break;
				}
			}
		}

		public override bool IsValid(GlobalContext globalContext, string templateId = null)
		{
			UserProfile localPlayer = globalContext.GetLocalPlayer();
			// A profile with no player fails regardless of level. templateId is ignored by this
			// gate.
			if (localPlayer.player == null)
			{
				return false;
			}
			// Example: with level 10 required, a player at 12 gives true and a player at 9 gives
			// false.
			return localPlayer.player.coreInfo.level >= level;
		}
	}
}
