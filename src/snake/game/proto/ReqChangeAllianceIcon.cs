/*
 * Carries two strings, currentIconId and newIconId, as protobuf fields 1 and 2, with copy, merge
 * and field-wise equality through Comparator. Each string is written only when non-null, and
 * CalculateSize applies the same checks so its count matches WriteTo.
 */
using Google.Protobuf;
using protobuf;

namespace snake.game.proto
{
	public class ReqChangeAllianceIcon : IMessage<ReqChangeAllianceIcon>
	{
		public string currentIconId;
		public string newIconId;

		public ReqChangeAllianceIcon()
		{
		}

		public ReqChangeAllianceIcon(ReqChangeAllianceIcon other) : this()
		{
			currentIconId = other.currentIconId;
			newIconId = other.newIconId;
		}

		public ReqChangeAllianceIcon Clone()
		{
			return new ReqChangeAllianceIcon(this);
		}

		public object CloneMessage()
		{
			return new ReqChangeAllianceIcon(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as ReqChangeAllianceIcon);
		}

		public bool Equals(ReqChangeAllianceIcon other)
		{
			if (ReferenceEquals(other, null))
			{
				return false;
			}
			if (ReferenceEquals(other, this))
			{
				return true;
			}
			if (!Comparator.Equals(currentIconId, other.currentIconId)) return false;
			if (!Comparator.Equals(newIconId, other.newIconId)) return false;
			return true;
		}

		public override int GetHashCode()
		{
			var hash = 1;
			// Null and empty strings both leave their part out, so either gives the same hash as
			// an absent field.
			if (currentIconId != null && currentIconId.Length != 0) hash ^= currentIconId.GetHashCode();
			if (newIconId != null && newIconId.Length != 0) hash ^= newIconId.GetHashCode();
			return hash;
		}

		public void WriteTo(CodedOutputStream output)
		{
			// An empty string is non-null, so it is still written, as the tag byte followed by a
			// zero length byte.
			if (currentIconId != null)
			{
				output.WriteTag(1, Google.Protobuf.WireFormat.WireType.LengthDelimited);
				output.WriteString(currentIconId);
			}
			if (newIconId != null)
			{
				output.WriteTag(2, Google.Protobuf.WireFormat.WireType.LengthDelimited);
				output.WriteString(newIconId);
			}
		}

		public int CalculateSize()
		{
			var size = 0;
			if (currentIconId != null)
			{
				// Tag byte plus length-prefixed UTF-8 bytes: a 4-character ASCII id gives 1 + 1 +
				// 4 = 6.
				size += 1 + CodedOutputStream.ComputeStringSize(currentIconId);
			}
			if (newIconId != null)
			{
				size += 1 + CodedOutputStream.ComputeStringSize(newIconId);
			}
			return size;
		}

		public void MergeFrom(ReqChangeAllianceIcon other)
		{
			if (other == null)
			{
				return;
			}
			// Both fields are replaced even when other's values are null.
			currentIconId = other.currentIconId;
			newIconId = other.newIconId;
		}

		public void ReadFrom(CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			{
				// Unknown field numbers are skipped; if a field repeats, the later value replaces
				// the earlier one.
				switch (WireFormat.GetTagFieldNumber(tag))
				{
					default:
						input.SkipLastField();
						break;
					case 1: 
						currentIconId = input.ReadString();
						break;
					case 2: 
						newIconId = input.ReadString();
						break;
				}
			}
		}
	}
}
