/*
 * Serializes a single string, googlePlayId, as protobuf field 1 through the Google.Protobuf coded
 * streams, with copy, merge and field-wise equality through Comparator. WriteTo and CalculateSize
 * use the same null check, so the computed size matches the bytes written.
 */
using Google.Protobuf;
using protobuf;

namespace snake.game.proto
{
	public class ReqAttachGooglePlayLogin : IMessage<ReqAttachGooglePlayLogin>
	{
		public string googlePlayId;

		public ReqAttachGooglePlayLogin()
		{
		}

		public ReqAttachGooglePlayLogin(ReqAttachGooglePlayLogin other) : this()
		{
			googlePlayId = other.googlePlayId;
		}

		public ReqAttachGooglePlayLogin Clone()
		{
			return new ReqAttachGooglePlayLogin(this);
		}

		public object CloneMessage()
		{
			return new ReqAttachGooglePlayLogin(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as ReqAttachGooglePlayLogin);
		}

		public bool Equals(ReqAttachGooglePlayLogin other)
		{
			if (ReferenceEquals(other, null))
			{
				return false;
			}
			if (ReferenceEquals(other, this))
			{
				return true;
			}
			if (!Comparator.Equals(googlePlayId, other.googlePlayId)) return false;
			return true;
		}

		public override int GetHashCode()
		{
			var hash = 1;
			// Null and empty both leave the hash at 1, so an empty id hashes the same as an absent
			// one.
			if (googlePlayId != null && googlePlayId.Length != 0) hash ^= googlePlayId.GetHashCode();
			return hash;
		}

		public void WriteTo(CodedOutputStream output)
		{
			if (googlePlayId != null)
			{
				output.WriteTag(1, Google.Protobuf.WireFormat.WireType.LengthDelimited);
				output.WriteString(googlePlayId);
			}
		}

		public int CalculateSize()
		{
			var size = 0;
			if (googlePlayId != null)
			{
				// One tag byte plus the length-prefixed UTF-8 bytes: "abc" gives 1 + (1 + 3) = 5.
				size += 1 + CodedOutputStream.ComputeStringSize(googlePlayId);
			}
			return size;
		}

		public void MergeFrom(ReqAttachGooglePlayLogin other)
		{
			if (other == null)
			{
				return;
			}
			// Overwrites unconditionally, so a null googlePlayId in other clears the value here.
			googlePlayId = other.googlePlayId;
		}

		public void ReadFrom(CodedInputStream input)
		{
			uint tag;
			// ReadTag returns 0 at end of input; unknown fields are skipped, and if field 1
			// appears twice the later value wins.
			while ((tag = input.ReadTag()) != 0)
			{
				switch (WireFormat.GetTagFieldNumber(tag))
				{
					default:
						input.SkipLastField();
						break;
					case 1: 
						googlePlayId = input.ReadString();
						break;
				}
			}
		}
	}
}
