/*
 * Represents a Requirement whose type number has no registered subclass and keeps that number
 * along with the raw sub-message bytes. Writing emits the stored bytes verbatim, so such data can
 * be carried through a round trip. IsValid always fails, so a condition of this kind is never met.
 */
using Google.Protobuf;
using protobuf;

namespace snake.gameconfig.requirements
{
	public class _UnknownRequirement : global::snake.gameconfig.requirements.Requirement, IMessage<_UnknownRequirement>, IMessage, System.IEquatable<_UnknownRequirement>, IDeepCloneable<_UnknownRequirement>
	{
		public int _inheritanceType;

		public byte[] _inheritanceBytes;

		public _UnknownRequirement()
		{
		}

		public _UnknownRequirement(_UnknownRequirement other) : this()
		{
			_inheritanceType = other._inheritanceType;
			// The byte array reference is shared with other rather than copied.
			_inheritanceBytes = other._inheritanceBytes;
		}

		public _UnknownRequirement Clone()
		{
			return new _UnknownRequirement(this);
		}

		public override object CloneMessage()
		{
			return new _UnknownRequirement(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as _UnknownRequirement);
		}

		public bool Equals(_UnknownRequirement other)
		{
			if (object.ReferenceEquals(other, null))
			{
				return false;
			}
			if (object.ReferenceEquals(other, this))
			{
				return true;
			}
			if (_inheritanceType != other._inheritanceType)
			{
				return false;
			}
			if (!Comparator.Equals(_inheritanceBytes, other._inheritanceBytes))
			{
				return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			int hash = 1;
			if (_inheritanceType != 0)
			{
				hash ^= _inheritanceType.GetHashCode();
			}
			if (_inheritanceBytes != null)
			{
				hash ^= _inheritanceBytes.GetHashCode();
			}
			return hash;
		}

		public override void WriteSubMessageTo(CodedOutputStream output)
		{
			if (_inheritanceBytes != null)
			{
				// The bytes are written raw, with no tag or length; CalculateTotalPolySize counts
				// the surrounding tag and length separately.
				output.WriteRawBytes(_inheritanceBytes);
			}
		}

		public override int CalculateSubMessageSize()
		{
			int size = 0;
			if (_inheritanceBytes != null)
			{
				// The size is the raw byte count, matching exactly what WriteSubMessageTo emits.
				size += _inheritanceBytes.Length;
			}
			return size;
		}

		public void MergeFrom(_UnknownRequirement other)
		{
			if (other != null)
			{
				_inheritanceType = other._inheritanceType;
				_inheritanceBytes = other._inheritanceBytes;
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
				// These field numbers match the two that Requirement.CalculateTotalPolySize
				// counts.
				case 999999:
					_inheritanceType = input.ReadInt32();
					break;
				case 999998:
					_inheritanceBytes = input.ReadBytesArray();
					break;
				}
			}
		}

		public override bool IsValid(GlobalContext globalContext, string templateId = null)
		{
			// An unrecognized condition always fails, so any list containing one also fails under
			// Requirement.IsValid.
			return false;
		}
	}
}
