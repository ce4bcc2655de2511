/*
 * Protobuf message for one audit change, carried in repeated field 6 of RpcRequest, with
 * hand-written serialization over Google.Protobuf's coded streams. WriteTo emits fields 1 to 4
 * only when they differ from their defaults, CalculateSize gives the byte count for those same
 * fields, and ReadFrom decodes them while skipping unknown tags. Copying, merging and equality all
 * work field by field.
 */
using System;
using protobuf;

namespace sharedlibs.rpc
{
	public class AuditChangeRequest : Google.Protobuf.IMessage<AuditChangeRequest>, Google.Protobuf.IMessage, System.IEquatable<AuditChangeRequest>, Google.Protobuf.IDeepCloneable<AuditChangeRequest>
	{
		/// <summary>
		/// tag id: client-generated
		/// </summary>
		public int id = 0;
		/// <summary>
		/// header: reversed for the service defined
		/// </summary>
		public byte[] header = null;
		/// <summary>
		/// type: should be defined on the 2nd level; default valuefor each message only 1 type is allowed
		/// </summary>
		public int auditType = 0;
		/// <summary>
		/// body
		/// </summary>
		public byte[] body = null;

		public AuditChangeRequest ()
		{
		}

		/// <summary>
		/// Shares the header and body arrays with other rather than copying them, so editing bytes
		/// in one instance shows in the other.
		/// </summary>
		public AuditChangeRequest (AuditChangeRequest other) : this ()
		{
			this.id = other.id;
			this.header = other.header;
			this.auditType = other.auditType;
			this.body = other.body;
		}

		public AuditChangeRequest Clone ()
		{
			return new AuditChangeRequest (this);
		}

		public object CloneMessage() {
			return new AuditChangeRequest (this);
		}

		/// <summary>
		/// The as-cast makes null and any other type compare unequal.
		/// </summary>
		public override bool Equals (object other)
		{
			return this.Equals (other as AuditChangeRequest);
		}

		public bool Equals (AuditChangeRequest other)
		{
			if (object.ReferenceEquals (other, null)) {
				return false;
			}
			if (object.ReferenceEquals (other, this)) {
				return true;
			}
			if (this.id != other.id)
				return false;
				if (!protobuf.Comparator.Equals<byte> (this.header, other.header))
				return false;
				if (this.auditType != other.auditType)
				return false;
				if (!protobuf.Comparator.Equals<byte> (this.body, other.body))
				return false;

			return true;
		}
		
		/// <summary>
		/// Fields at their defaults are skipped, so an all-default message hashes to 1.
		/// </summary>
		public override int GetHashCode ()
		{
			int hash = 1;
			if (this.id != 0) {
				hash ^= this.id.GetHashCode ();
			}
			if (this.header != null) {
				hash ^= this.header.GetHashCode ();
			}
			if (this.auditType != 0) {
				hash ^= this.auditType.GetHashCode ();
			}
			if (this.body != null) {
				hash ^= this.body.GetHashCode ();
			}

			return hash;

		}
		
		/// <summary>
		/// id 0 and null arrays are omitted; an empty but non-null array is still written as a
		/// zero-length field.
		/// </summary>
		public void WriteTo (Google.Protobuf.CodedOutputStream output)
		{
			if (this.id != 0) {
				output.WriteTag (1, Google.Protobuf.WireFormat.WireType.Varint);
				output.WriteInt32 (this.id);
			}
			if (this.header != null) {
				output.WriteTag (2, Google.Protobuf.WireFormat.WireType.LengthDelimited);
				output.WriteBytes (this.header);
			}
			if (this.auditType != 0) {
				output.WriteTag (3, Google.Protobuf.WireFormat.WireType.Varint);
				output.WriteInt32 (this.auditType);
			}
			if (this.body != null) {
				output.WriteTag (4, Google.Protobuf.WireFormat.WireType.LengthDelimited);
				output.WriteBytes (this.body);
			}

		}
		
		/// <summary>
		/// Sums tag and value sizes under exactly the conditions WriteTo uses; the two must change
		/// together.
		/// </summary>
		public int CalculateSize ()
		{
			int size = 0;
			if (this.id != 0) {
				size += Google.Protobuf.CodedOutputStream.ComputeTagSize (1) + Google.Protobuf.CodedOutputStream.ComputeInt32Size (this.id);
			}
			if (this.header != null) {
				size += Google.Protobuf.CodedOutputStream.ComputeTagSize (2) + Google.Protobuf.CodedOutputStream.ComputeBytesSize (this.header);
			}
			if (this.auditType != 0) {
				size += Google.Protobuf.CodedOutputStream.ComputeTagSize (3) + Google.Protobuf.CodedOutputStream.ComputeInt32Size (this.auditType);
			}
			if (this.body != null) {
				size += Google.Protobuf.CodedOutputStream.ComputeTagSize (4) + Google.Protobuf.CodedOutputStream.ComputeBytesSize (this.body);
			}

			return size;
		}
		
		/// <summary>
		/// Overwrites every field, defaults included, so merging in a fresh instance resets this
		/// one; a null other is ignored.
		/// </summary>
		public void MergeFrom (AuditChangeRequest other)
		{
			if (other == null) {
				return;
			}
			this.id = other.id;
			this.header = other.header;
			this.auditType = other.auditType;
			this.body = other.body;
		}
		
		/// <summary>
		/// Reads until ReadTag returns 0 at the end of input; unknown field numbers are skipped,
		/// and a repeated field keeps its last value.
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
						this.id = input.ReadInt32 ();
						break;
					}
					case 2:
					{
						this.header = input.ReadBytesArray ();
						break;
					}
					case 3:
					{
						this.auditType = input.ReadInt32 ();
						break;
					}
					case 4:
					{
						this.body = input.ReadBytesArray ();
						break;
					}
				}
			}
		}

	}

}
