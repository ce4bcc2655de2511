/*
 * A SpellStats subclass that keeps a payload it does not model, as an int in field 999999 and raw
 * bytes in field 999998, alongside the inherited id, level and durationTicks. WriteSubMessageTo
 * emits the stored bytes verbatim, without a tag, and CalculateSubMessageSize counts their length
 * so the two agree. ReadFrom fills _inheritanceType, but neither sub-message method writes it.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using protobuf;
using System;

namespace snake.gameconfig.spells
{
	public class _UnknownSpellStats : SpellStats, IMessage<_UnknownSpellStats>, IEquatable<_UnknownSpellStats>, IDeepCloneable<_UnknownSpellStats>
	{
		public int _inheritanceType;
		public byte[] _inheritanceBytes;
		public _UnknownSpellStats()
		{
		}

		/// <summary>
		/// _inheritanceBytes is assigned by reference, so the copy and the original share one
		/// array.
		/// </summary>
		public _UnknownSpellStats(_UnknownSpellStats other) : this()
		{
			id = other.id;
			level = other.level;
			durationTicks = other.durationTicks;
			_inheritanceType = other._inheritanceType;
			_inheritanceBytes = other._inheritanceBytes;
		}

		public _UnknownSpellStats Clone()
		{
			return new _UnknownSpellStats(this);
		}

		public override object CloneMessage()
		{
			return new _UnknownSpellStats(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as _UnknownSpellStats);
		}

		public bool Equals(_UnknownSpellStats other)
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
			if (_inheritanceType != other._inheritanceType)
			{
				return false;
			}
			if (!Comparator.Equals<byte>(_inheritanceBytes, other._inheritanceBytes))
			{
				return false;
			}
			return true;
		}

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
			if (_inheritanceType != 0)
			{
				result ^= _inheritanceType.GetHashCode();
			}
			if (_inheritanceBytes != null)
			{
				result ^= _inheritanceBytes.GetHashCode();
			}
			return result;
		}

		/// <summary>
		/// No tag or length prefix is added, so the array must already hold complete encoded
		/// fields, tags included, for a reader to parse them again.
		/// </summary>
		public override void WriteSubMessageTo(CodedOutputStream output)
		{
			if (_inheritanceBytes != null)
			{
				output.WriteRawBytes(_inheritanceBytes);
			}
		}

		/// <summary>
		/// Equals the array length because the bytes are written unchanged. A 12-byte array adds
		/// 12, and null adds 0.
		/// </summary>
		public override int CalculateSubMessageSize()
		{
			int size = 0;
			if (_inheritanceBytes != null)
			{
				size += _inheritanceBytes.Length;
			}
			return size;
		}

		public void MergeFrom(_UnknownSpellStats other)
		{
			if (other == null)
			{
				return;
			}
			id = other.id;
			level = other.level;
			durationTicks = other.durationTicks;
			_inheritanceType = other._inheritanceType;
			_inheritanceBytes = other._inheritanceBytes;
		}

		public override void ReadFrom(CodedInputStream input)
		{
			uint tag;
			// Field numbers this large still decode through ReadTag. 999999 shifted left by three
			// is 7999992, which needs a four-byte varint tag.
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
				case 999999:
					_inheritanceType = input.ReadInt32();
					break;
				case 999998:
					// ReadBytesArray returns the field's payload as an array, replacing any
					// earlier value.
					_inheritanceBytes = input.ReadBytesArray();
					break;
				}
			}
		}
	}
}
