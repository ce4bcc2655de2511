/*
 * A Requirement that passes when the local player has unlocked the hero with the given template id
 * and that hero's level is at least level. It stores one Int32 in field 12 of its own sub-message.
 * The base Requirement.WriteTo and CalculateSize call WriteSubMessageTo and
 * CalculateSubMessageSize, so these two must test and emit exactly the same field.
 */
using Google.Protobuf;
using protobuf;

namespace snake.gameconfig.requirements
{
	public class HeroLevelGateRequirement : global::snake.gameconfig.requirements.Requirement, IMessage<HeroLevelGateRequirement>, IMessage, System.IEquatable<HeroLevelGateRequirement>, IDeepCloneable<HeroLevelGateRequirement>
	{
		public int level;

		public HeroLevelGateRequirement()
		{
		}

		public HeroLevelGateRequirement(HeroLevelGateRequirement other) : this()
		{
			level = other.level;
		}

		public HeroLevelGateRequirement Clone()
		{
			return new HeroLevelGateRequirement(this);
		}

		public override object CloneMessage()
		{
			return new HeroLevelGateRequirement(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as HeroLevelGateRequirement);
		}

		public bool Equals(HeroLevelGateRequirement other)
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
			// A level of 0 is omitted; ReadFrom then leaves level at 0, which any unlocked hero
			// with a non-negative level passes.
			if (level != 0)
			{
				output.WriteTag(12, WireFormat.WireType.Varint);
				output.WriteInt32(level);
			}
		}

		public override int CalculateSubMessageSize()
		{
			int size = 0;
			if (level != 0)
			{
				size += CodedOutputStream.ComputeTagSize(12) + CodedOutputStream.ComputeInt32Size(level);
			}
			return size;
		}

		public void MergeFrom(HeroLevelGateRequirement other)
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
				case 12:
					level = input.ReadInt32();
					break;
				}
			}
		}

		public override bool IsValid(GlobalContext globalContext, string templateId = null)
		{
			UserProfile localPlayer = globalContext.GetLocalPlayer();
			// templateId defaults to null, and without it there is no hero to look up, so the gate
			// fails; a profile with no player fails as well.
			if (localPlayer.player == null || templateId == null)
			{
				return false;
			}
			snake.game.model.PlayerHeroesTO heroes = localPlayer.player.heroes;
			snake.game.model.PlayerHeroTO unlockedHeroByTemplateId = heroes.GetUnlockedHeroByTemplateId(templateId);
			// A hero that is not unlocked comes back null and fails. Example: with level 5
			// required, a hero at level 4 gives false and a hero at level 5 gives true.
			return unlockedHeroByTemplateId != null && unlockedHeroByTemplateId.level >= level;
		}
	}
}
