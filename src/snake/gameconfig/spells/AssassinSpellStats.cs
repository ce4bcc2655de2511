/*
 * A SpellStats subclass whose only added field is damage, stored in protobuf field 100. The reader
 * handles the inherited id, level and durationTicks at field numbers 1, 3 and 8, plus damage. The
 * sub-message writer and sizer cover damage alone, and AssassinSpellStatsCreator yields empty
 * instances.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using protobuf;
using System;

namespace snake.gameconfig.spells
{
	public class AssassinSpellStats : SpellStats, IMessage<AssassinSpellStats>, IEquatable<AssassinSpellStats>, IDeepCloneable<AssassinSpellStats>
	{
		public int damage;
		public AssassinSpellStats()
		{
		}

		public AssassinSpellStats(AssassinSpellStats other) : this()
		{
			id = other.id;
			level = other.level;
			durationTicks = other.durationTicks;
			damage = other.damage;
		}

		public AssassinSpellStats Clone()
		{
			return new AssassinSpellStats(this);
		}

		public override object CloneMessage()
		{
			return new AssassinSpellStats(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as AssassinSpellStats);
		}

		public bool Equals(AssassinSpellStats other)
		{
			if (ReferenceEquals(other, null))
			{
				return false;
			}
			if (ReferenceEquals(other, this))
			{
				return true;
			}
			if (!Comparator.Equals(id, other.id))
			{
				return false;
			}
			if (level != other.level)
			{
				return false;
			}
			if (durationTicks != other.durationTicks)
			{
				return false;
			}
			if (damage != other.damage)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Starts at 1 and XORs in each field that is set. An empty or null id and zero ints are
		/// left out.
		/// </summary>
		public override int GetHashCode()
		{
			int result = 1;
			if (id != null && id.Length != 0)
			{
				result ^= id.GetHashCode();
			}
			if (level != 0)
			{
				result ^= level.GetHashCode();
			}
			if (durationTicks != 0)
			{
				result ^= durationTicks.GetHashCode();
			}
			if (damage != 0)
			{
				result ^= damage.GetHashCode();
			}
			return result;
		}

		/// <summary>
		/// Only damage is emitted here, and only when it is non-zero. This method does not write
		/// the inherited fields.
		/// </summary>
		public override void WriteSubMessageTo(CodedOutputStream output)
		{
			if (damage != 0)
			{
				output.WriteTag(100, WireFormat.WireType.Varint);
				output.WriteInt32(damage);
			}
		}

		/// <summary>
		/// Must count what WriteSubMessageTo writes. Damage 250 costs two tag bytes and two varint
		/// bytes, so 4.
		/// </summary>
		public override int CalculateSubMessageSize()
		{
			int size = 0;
			if (damage != 0)
			{
				size += CodedOutputStream.ComputeTagSize(100) + CodedOutputStream.ComputeInt32Size(damage);
			}
			return size;
		}

		/// <summary>
		/// Overwrites all four fields from other, zero and null values included.
		/// </summary>
		public void MergeFrom(AssassinSpellStats other)
		{
			if (other == null)
			{
				return;
			}
			id = other.id;
			level = other.level;
			durationTicks = other.durationTicks;
			damage = other.damage;
		}

		public override void ReadFrom(CodedInputStream input)
		{
			uint tag;
			// Ends when ReadTag returns 0. An unmatched field number is skipped, and a repeated
			// damage field keeps its last value.
			while ((tag = input.ReadTag()) != 0)
			{
				switch(WireFormat.GetTagFieldNumber(tag))
				{
				default:
					input.SkipLastField();
					break;
				case 1:
					id = input.ReadString();
					break;
				case 3:
					level = input.ReadInt32();
					break;
				case 8:
					durationTicks = input.ReadInt32();
					break;
				case 100:
					damage = input.ReadInt32();
					break;
				}
			}
		}
	}

	public class AssassinSpellStatsCreator : InstanceCreator
	{
		public object NewInstance()
		{
			return new AssassinSpellStats();
		}
	}
}
