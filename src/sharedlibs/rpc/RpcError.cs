/*
 * Protobuf message describing an RPC failure: a numeric code, a message text and the retry and
 * reload flags. Serialization is hand-written over Google.Protobuf streams. WriteTo and
 * CalculateSize cover fields 1 to 4 under identical conditions, and ReadFrom decodes them while
 * skipping unknown fields.
 */
using protobuf;

namespace sharedlibs.rpc
{
	public class RpcError : Google.Protobuf.IMessage<RpcError>, Google.Protobuf.IMessage, System.IEquatable<RpcError>, Google.Protobuf.IDeepCloneable<RpcError>
	{
		/// <summary>
		/// error code
		/// </summary>
		public int code = 0;
		/// <summary>
		/// language target message; message will be with the code not defined.
		/// </summary>
		public string message;
		/// <summary>
		/// allow retry
		/// </summary>
		public bool retry = false;
		/// <summary>
		/// reload with any purpose: expire
		/// </summary>
		public bool reload = false;

		public RpcError ()
		{
		}

		/// <summary>
		/// Strings are immutable, so copying these fields yields an independent instance.
		/// </summary>
		public RpcError (RpcError other) : this ()
		{
			this.code = other.code;
			this.message = other.message;
			this.retry = other.retry;
			this.reload = other.reload;
		}

		public RpcError Clone ()
		{
			return new RpcError (this);
		}

		public object CloneMessage() {
			return new RpcError (this);
		}

		public override bool Equals (object other)
		{
			return this.Equals (other as RpcError);
		}

		/// <summary>
		/// message goes through protobuf.Comparator; the other fields compare by value.
		/// </summary>
		public bool Equals (RpcError other)
		{
			if (object.ReferenceEquals (other, null)) {
				return false;
			}
			if (object.ReferenceEquals (other, this)) {
				return true;
			}
			if (this.code != other.code)
				return false;
				if (!protobuf.Comparator.Equals<string> (this.message, other.message))
				return false;
				if (this.retry != other.retry)
				return false;
				if (this.reload != other.reload)
				return false;

			return true;
		}
		
		public override int GetHashCode ()
		{
			int hash = 1;
			if (this.code != 0) {
				hash ^= this.code.GetHashCode ();
			}
			// A null message and an empty one both leave the hash unchanged.
			if (this.message != null && this.message.Length > 0) {
				hash ^= this.message.GetHashCode ();
			}
			if (this.retry != false) {
				hash ^= this.retry.GetHashCode ();
			}
			if (this.reload != false) {
				hash ^= this.reload.GetHashCode ();
			}

			return hash;

		}
		
		public void WriteTo (Google.Protobuf.CodedOutputStream output)
		{
			if (this.code != 0) {
				output.WriteTag (1, Google.Protobuf.WireFormat.WireType.Varint);
				output.WriteInt32 (this.code);
			}
			// Unlike the hash, an empty non-null message is written, as tag 2 with length zero.
			if (this.message != null) {
				output.WriteTag (2, Google.Protobuf.WireFormat.WireType.LengthDelimited);
				output.WriteString (this.message);
			}
			// Flags are written only when true; a missing tag reads back as false.
			if (this.retry != false) {
				output.WriteTag (3, Google.Protobuf.WireFormat.WireType.Varint);
				output.WriteBool (this.retry);
			}
			if (this.reload != false) {
				output.WriteTag (4, Google.Protobuf.WireFormat.WireType.Varint);
				output.WriteBool (this.reload);
			}

		}
		
		public int CalculateSize ()
		{
			int size = 0;
			if (this.code != 0) {
				size += Google.Protobuf.CodedOutputStream.ComputeTagSize (1) + Google.Protobuf.CodedOutputStream.ComputeInt32Size (this.code);
			}
			if (this.message != null) {
				size += Google.Protobuf.CodedOutputStream.ComputeTagSize (2) + Google.Protobuf.CodedOutputStream.ComputeStringSize (this.message);
			}
			if (this.retry != false) {
				size += Google.Protobuf.CodedOutputStream.ComputeTagSize (3) + Google.Protobuf.CodedOutputStream.ComputeBoolSize (this.retry);
			}
			if (this.reload != false) {
				size += Google.Protobuf.CodedOutputStream.ComputeTagSize (4) + Google.Protobuf.CodedOutputStream.ComputeBoolSize (this.reload);
			}

			return size;
		}
		
		/// <summary>
		/// Every field is overwritten, so a false flag or a null message in other clears the value
		/// here.
		/// </summary>
		public void MergeFrom (RpcError other)
		{
			if (other == null) {
				return;
			}
			this.code = other.code;
			this.message = other.message;
			this.retry = other.retry;
			this.reload = other.reload;
		}
		
		/// <summary>
		/// Loops until ReadTag returns 0; unknown tags are skipped, and the last occurrence of a
		/// field wins.
		/// </summary>
		public void ReadFrom (Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag ()) != 0) {
				switch (Google.Protobuf.WireFormat.GetTagFieldNumber (tag)) {
					default:
					input.SkipLastField ();
					break;
					case 1:
					{
						this.code = input.ReadInt32 ();
						break;
					}
					case 2:
					{
						this.message = input.ReadString ();
						break;
					}
					case 3:
					{
						this.retry = input.ReadBool ();
						break;
					}
					case 4:
					{
						this.reload = input.ReadBool ();
						break;
					}
				}
			}
		}

	}

}
