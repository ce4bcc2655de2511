/*
 * Holds a string id and two int32 values as a protobuf message with field numbers 1 to 3. WriteTo
 * and CalculateSize must agree byte for byte, and both leave out a null string or a zero integer.
 * ReadFrom restores the fields by number, and Equals, GetHashCode, Clone and MergeFrom all work on
 * the same three values.
 */
using Google.Protobuf;
using System;

namespace snake.gameconfig
{
	public class HeroLevelMatrix : IMessage<HeroLevelMatrix>, IEquatable<HeroLevelMatrix>, IDeepCloneable<HeroLevelMatrix>
	{
		public string heroLevelId;

		public int attackPower;

		public int health;

		public HeroLevelMatrix()
		{
		}

		public HeroLevelMatrix(HeroLevelMatrix other)
			: this()
		{
			heroLevelId = other.heroLevelId;
			attackPower = other.attackPower;
			health = other.health;
		}

		public HeroLevelMatrix Clone()
		{
			return new HeroLevelMatrix(this);
		}

		public object CloneMessage()
		{
			return new HeroLevelMatrix(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as HeroLevelMatrix);
		}

		public bool Equals(HeroLevelMatrix other)
		{
			if (object.ReferenceEquals(other, null))
			{
				return false;
			}
			if (object.ReferenceEquals(other, this))
			{
				return true;
			}
			if (!protobuf.Comparator.Equals(heroLevelId, other.heroLevelId))
			{
				return false;
			}
			if (attackPower != other.attackPower)
			{
				return false;
			}
			if (health != other.health)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Starts at 1 and XORs in each field that is set, skipping an empty or null heroLevelId
		/// and zero integers, so a fresh instance hashes to 1. int.GetHashCode returns the value
		/// itself, so attackPower 3 and health 5 with no id give 1 ^ 3 ^ 5 = 7.
		/// </summary>
		public override int GetHashCode()
		{
			int hash = 1;
			if (heroLevelId != null && heroLevelId.Length != 0)
			{
				hash ^= heroLevelId.GetHashCode();
			}
			if (attackPower != 0)
			{
				hash ^= attackPower.GetHashCode();
			}
			if (health != 0)
			{
				hash ^= health.GetHashCode();
			}
			return hash;
		}

		public void WriteTo(CodedOutputStream output)
		{
			// Only null skips the string. An empty heroLevelId still goes out as tag 1 plus a zero
			// length, which is two bytes, and reads back as an empty string rather than null.
			if (heroLevelId != null)
			{
				output.WriteTag(1, WireFormat.WireType.LengthDelimited);
				output.WriteString(heroLevelId);
			}
			if (attackPower != 0)
			{
				output.WriteTag(2, WireFormat.WireType.Varint);
				output.WriteInt32(attackPower);
			}
			if (health != 0)
			{
				output.WriteTag(3, WireFormat.WireType.Varint);
				output.WriteInt32(health);
			}
		}

		public int CalculateSize()
		{
			int size = 0;
			if (heroLevelId != null)
			{
				// Each tag costs one byte because field numbers 1 to 15 fit in one varint byte,
				// and this sum must match what WriteTo emits.
				size += 1 + CodedOutputStream.ComputeStringSize(heroLevelId);
			}
			if (attackPower != 0)
			{
				size += 1 + CodedOutputStream.ComputeInt32Size(attackPower);
			}
			if (health != 0)
			{
				size += 1 + CodedOutputStream.ComputeInt32Size(health);
			}
			return size;
		}

		/// <summary>
		/// Overwrites all three fields with other's values, even zeros or null. A null other leaves
		/// this instance unchanged.
		/// </summary>
		public void MergeFrom(HeroLevelMatrix other)
		{
			if (other != null)
			{
				heroLevelId = other.heroLevelId;
				attackPower = other.attackPower;
				health = other.health;
			}
		}

		public void ReadFrom(CodedInputStream input)
		{
			uint tag;
			// ReadTag yields 0 at end of input, which ends the loop. An unknown field number is
			// skipped, and a field that appears twice keeps its last value.
			while ((tag = input.ReadTag()) != 0)
			{
				switch (WireFormat.GetTagFieldNumber(tag))
				{
				default:
					input.SkipLastField();
					break;
				case 1:
					heroLevelId = input.ReadString();
					break;
				case 2:
					attackPower = input.ReadInt32();
					break;
				case 3:
					health = input.ReadInt32();
					break;
				}
			}
		}
	}
}
