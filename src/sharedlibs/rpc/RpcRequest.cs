/*
 * Protobuf message for one outgoing RPC: sequence id, client version, timestamp, header bytes, a
 * list of AuditChangeRequest, ticket, request type and body. Field numbers run 1 to 4 and 6 to 9.
 * Scalars, strings and byte arrays are written only when non-default, while the audit list is
 * encoded through protobuf.FieldCodec using the static auditChangesMeta. RpcService stamps id,
 * requestType and authenticationTicket just before each send.
 */
using System.Collections.Generic;
using protobuf;

namespace sharedlibs.rpc
{
	public class RpcRequest : Google.Protobuf.IMessage<RpcRequest>, Google.Protobuf.IMessage, System.IEquatable<RpcRequest>, Google.Protobuf.IDeepCloneable<RpcRequest>
	{
		/// <summary>
		/// sequence id: client generated the id is it not 0, to ensure rpc going with order
		/// </summary>
		public int id = 0;
		/// <summary>
		/// client version: updated with client version
		/// </summary>
		public string clientVersion;
		/// <summary>
		/// timestamp: updated with client's timestamp
		/// </summary>
		public long timestamp = 0L;
		/// <summary>
		/// rpc header: should see RpcClientHeader
		/// </summary>
		public byte[] rpcHeader = null;
		/// <summary>
		/// Describes field 6 as length-delimited, with a codec that builds a new AuditChangeRequest
		/// for each element read; WriteTo, CalculateSize and ReadFrom share it.
		/// </summary>
		public static protobuf.FieldMeta<sharedlibs.rpc.AuditChangeRequest> auditChangesMeta = new protobuf.FieldMeta<sharedlibs.rpc.AuditChangeRequest>(false, 6, Google.Protobuf.WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<sharedlibs.rpc.AuditChangeRequest>(() => new sharedlibs.rpc.AuditChangeRequest()));
		/// <summary>
		/// Non-null after construction; the copy constructor replaces it, while MergeFrom and
		/// ReadFrom append to it.
		/// </summary>
		public List<sharedlibs.rpc.AuditChangeRequest> auditChanges
               = new List<sharedlibs.rpc.AuditChangeRequest>();
		/// <summary>
		/// authentication ticket
		/// </summary>
		public string authenticationTicket;
		/// <summary>
		/// RpcType
		/// </summary>
		public int requestType = 0;
		/// <summary>
		/// request body
		/// </summary>
		public byte[] requestBody = null;

		public RpcRequest ()
		{
		}

		/// <summary>
		/// Strings and byte arrays are shared with other, while the audit list is passed through
		/// protobuf.Cloner.Clone.
		/// </summary>
		public RpcRequest (RpcRequest other) : this ()
		{
			this.id = other.id;
			this.clientVersion = other.clientVersion;
			this.timestamp = other.timestamp;
			this.rpcHeader = other.rpcHeader;
				this.auditChanges = protobuf.Cloner.Clone<sharedlibs.rpc.AuditChangeRequest> (other.auditChanges);
						this.authenticationTicket = other.authenticationTicket;
			this.requestType = other.requestType;
			this.requestBody = other.requestBody;
		}

		public RpcRequest Clone ()
		{
			return new RpcRequest (this);
		}

		public object CloneMessage() {
			return new RpcRequest (this);
		}

		public override bool Equals (object other)
		{
			return this.Equals (other as RpcRequest);
		}

		public bool Equals (RpcRequest other)
		{
			if (object.ReferenceEquals (other, null)) {
				return false;
			}
			if (object.ReferenceEquals (other, this)) {
				return true;
			}
			if (this.id != other.id)
				return false;
				if (!protobuf.Comparator.Equals<string> (this.clientVersion, other.clientVersion))
				return false;
				if (this.timestamp != other.timestamp)
				return false;
				if (!protobuf.Comparator.Equals<byte> (this.rpcHeader, other.rpcHeader))
				return false;
				// The audit lists are compared as a whole through protobuf.Comparator.
				if (!protobuf.Comparator.Equals<sharedlibs.rpc.AuditChangeRequest> (this.auditChanges, other.auditChanges))
				return false;
				if (!protobuf.Comparator.Equals<string> (this.authenticationTicket, other.authenticationTicket))
				return false;
				if (this.requestType != other.requestType)
				return false;
				if (!protobuf.Comparator.Equals<byte> (this.requestBody, other.requestBody))
				return false;

			return true;
		}
		
		public override int GetHashCode ()
		{
			int hash = 1;
			if (this.id != 0) {
				hash ^= this.id.GetHashCode ();
			}
			if (this.clientVersion != null && this.clientVersion.Length > 0) {
				hash ^= this.clientVersion.GetHashCode ();
			}
			if (this.timestamp != 0L) {
				hash ^= this.timestamp.GetHashCode ();
			}
			if (this.rpcHeader != null) {
				hash ^= this.rpcHeader.GetHashCode ();
			}
			// The list is hashed without a null check, unlike the fields around it, which are
			// skipped at their defaults.
			hash ^= this.auditChanges.GetHashCode ();
			if (this.authenticationTicket != null && this.authenticationTicket.Length > 0) {
				hash ^= this.authenticationTicket.GetHashCode ();
			}
			if (this.requestType != 0) {
				hash ^= this.requestType.GetHashCode ();
			}
			if (this.requestBody != null) {
				hash ^= this.requestBody.GetHashCode ();
			}

			return hash;

		}
		
		public void WriteTo (Google.Protobuf.CodedOutputStream output)
		{
			// RpcService increments its counter before stamping the id, so sent requests start at
			// id 1 and always write field 1.
			if (this.id != 0) {
				output.WriteTag (1, Google.Protobuf.WireFormat.WireType.Varint);
				output.WriteInt32 (this.id);
			}
			if (this.clientVersion != null) {
				output.WriteTag (2, Google.Protobuf.WireFormat.WireType.LengthDelimited);
				output.WriteString (this.clientVersion);
			}
			if (this.timestamp != 0L) {
				output.WriteTag (3, Google.Protobuf.WireFormat.WireType.Varint);
				output.WriteInt64 (this.timestamp);
			}
			if (this.rpcHeader != null) {
				output.WriteTag (4, Google.Protobuf.WireFormat.WireType.LengthDelimited);
				output.WriteBytes (this.rpcHeader);
			}
			// Encodes the audit list under tag 6 through auditChangesMeta; CalculateSize sizes it
			// with the same descriptor.
			protobuf.FieldCodec.WriteTo<sharedlibs.rpc.AuditChangeRequest> (output, RpcRequest.auditChangesMeta, this.auditChanges);
			// A null ticket omits tag 7 entirely.
			if (this.authenticationTicket != null) {
				output.WriteTag (7, Google.Protobuf.WireFormat.WireType.LengthDelimited);
				output.WriteString (this.authenticationTicket);
			}
			if (this.requestType != 0) {
				output.WriteTag (8, Google.Protobuf.WireFormat.WireType.Varint);
				output.WriteInt32 (this.requestType);
			}
			if (this.requestBody != null) {
				output.WriteTag (9, Google.Protobuf.WireFormat.WireType.LengthDelimited);
				output.WriteBytes (this.requestBody);
			}

		}
		
		public int CalculateSize ()
		{
			int size = 0;
			if (this.id != 0) {
				size += Google.Protobuf.CodedOutputStream.ComputeTagSize (1) + Google.Protobuf.CodedOutputStream.ComputeInt32Size (this.id);
			}
			if (this.clientVersion != null) {
				size += Google.Protobuf.CodedOutputStream.ComputeTagSize (2) + Google.Protobuf.CodedOutputStream.ComputeStringSize (this.clientVersion);
			}
			if (this.timestamp != 0L) {
				size += Google.Protobuf.CodedOutputStream.ComputeTagSize (3) + Google.Protobuf.CodedOutputStream.ComputeInt64Size (this.timestamp);
			}
			if (this.rpcHeader != null) {
				size += Google.Protobuf.CodedOutputStream.ComputeTagSize (4) + Google.Protobuf.CodedOutputStream.ComputeBytesSize (this.rpcHeader);
			}
			size += protobuf.FieldCodec.CalculateSize<sharedlibs.rpc.AuditChangeRequest> (RpcRequest.auditChangesMeta, this.auditChanges);
			if (this.authenticationTicket != null) {
				size += Google.Protobuf.CodedOutputStream.ComputeTagSize (7) + Google.Protobuf.CodedOutputStream.ComputeStringSize (this.authenticationTicket);
			}
			if (this.requestType != 0) {
				size += Google.Protobuf.CodedOutputStream.ComputeTagSize (8) + Google.Protobuf.CodedOutputStream.ComputeInt32Size (this.requestType);
			}
			if (this.requestBody != null) {
				size += Google.Protobuf.CodedOutputStream.ComputeTagSize (9) + Google.Protobuf.CodedOutputStream.ComputeBytesSize (this.requestBody);
			}

			return size;
		}
		
		/// <summary>
		/// Scalars, strings and arrays are overwritten but audits are appended, so merging the same
		/// request twice doubles its audit list.
		/// </summary>
		public void MergeFrom (RpcRequest other)
		{
			if (other == null) {
				return;
			}
			this.id = other.id;
			this.clientVersion = other.clientVersion;
			this.timestamp = other.timestamp;
			this.rpcHeader = other.rpcHeader;
			this.auditChanges.AddRange (other.auditChanges);
						this.authenticationTicket = other.authenticationTicket;
			this.requestType = other.requestType;
			this.requestBody = other.requestBody;
		}
		
		/// <summary>
		/// Reads until ReadTag returns 0; field 5 and any other unknown number fall to the default
		/// branch and are skipped.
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
						this.clientVersion = input.ReadString ();
						break;
					}
					case 3:
					{
						this.timestamp = input.ReadInt64 ();
						break;
					}
					case 4:
					{
						this.rpcHeader = input.ReadBytesArray ();
						break;
					}
					// Each decoded audit is appended, so reading into an instance that already
					// holds audits keeps the old ones first.
					case 6: {
						protobuf.FieldCodec.ReadInto<sharedlibs.rpc.AuditChangeRequest> (input, RpcRequest.auditChangesMeta, 
						                                 v => { this.auditChanges.Add (v); });
						break;
					}
					case 7:
					{
						this.authenticationTicket = input.ReadString ();
						break;
					}
					case 8:
					{
						this.requestType = input.ReadInt32 ();
						break;
					}
					case 9:
					{
						this.requestBody = input.ReadBytesArray ();
						break;
					}
				}
			}
		}

	}

}
