/*
 * Carries two strings, currentPlayerName and newPlayerName, as protobuf fields 1 and 2, each
 * written only when non-null. WriteTo and CalculateSize share that check and the field order, and
 * ReadFrom fills the same fields by number, so a null name is sent as an absent field and read
 * back as null.
 */
using Google.Protobuf;
using protobuf;

namespace snake.game.proto
{
	public class ReqChangePlayerName : IMessage<ReqChangePlayerName>
	{
		public string currentPlayerName;
		public string newPlayerName;

		public ReqChangePlayerName()
		{
		}

		public ReqChangePlayerName(ReqChangePlayerName other) : this()
		{
			currentPlayerName = other.currentPlayerName;
			newPlayerName = other.newPlayerName;
		}

		public ReqChangePlayerName Clone()
		{
			return new ReqChangePlayerName(this);
		}

		public object CloneMessage()
		{
			return new ReqChangePlayerName(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as ReqChangePlayerName);
		}

		public bool Equals(ReqChangePlayerName other)
		{
			if (ReferenceEquals(other, null))
			{
				return false;
			}
			if (ReferenceEquals(other, this))
			{
				return true;
			}
			if (!Comparator.Equals(currentPlayerName, other.currentPlayerName)) return false;
			if (!Comparator.Equals(newPlayerName, other.newPlayerName)) return false;
			return true;
		}

		public override int GetHashCode()
		{
			var hash = 1;
			// The hash starts at 1 and XORs in each non-empty name; two null or empty names give
			// 1.
			if (currentPlayerName != null && currentPlayerName.Length != 0) hash ^= currentPlayerName.GetHashCode();
			if (newPlayerName != null && newPlayerName.Length != 0) hash ^= newPlayerName.GetHashCode();
			return hash;
		}

		public void WriteTo(CodedOutputStream output)
		{
			if (currentPlayerName != null)
			{
				output.WriteTag(1, Google.Protobuf.WireFormat.WireType.LengthDelimited);
				output.WriteString(currentPlayerName);
			}
			if (newPlayerName != null)
			{
				output.WriteTag(2, Google.Protobuf.WireFormat.WireType.LengthDelimited);
				output.WriteString(newPlayerName);
			}
		}

		public int CalculateSize()
		{
			var size = 0;
			if (currentPlayerName != null)
			{
				// ComputeStringSize counts UTF-8 bytes, not characters, plus the length varint: a
				// name of 3 two-byte characters gives 1 + 1 + 6 = 8.
				size += 1 + CodedOutputStream.ComputeStringSize(currentPlayerName);
			}
			if (newPlayerName != null)
			{
				size += 1 + CodedOutputStream.ComputeStringSize(newPlayerName);
			}
			return size;
		}

		public void MergeFrom(ReqChangePlayerName other)
		{
			if (other == null)
			{
				return;
			}
			// Plain overwrite of both names, null included.
			currentPlayerName = other.currentPlayerName;
			newPlayerName = other.newPlayerName;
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
						// ReadString decodes the length-prefixed UTF-8 bytes of field 1.
						currentPlayerName = input.ReadString();
						break;
					case 2: 
						newPlayerName = input.ReadString();
						break;
				}
			}
		}
	}
}
