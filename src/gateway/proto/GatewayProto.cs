/*
 * Defines protobuf-encoded messages exchanged with a gateway. There is a request envelope and a
 * response envelope, each holding a type code, a header message and an opaque byte payload, plus
 * the two header messages and a version-info message nested in the response header. Every class
 * implements the same contract by hand. WriteTo emits set fields in ascending field-number order
 * and CalculateSize predicts exactly those bytes. ReadFrom loops over tags and skips unknown field
 * numbers, and the copy constructor, Clone, MergeFrom, Equals and GetHashCode cover the same field
 * set. Adding or renumbering a field means changing all of these methods consistently, because a
 * mismatch between WriteTo and CalculateSize corrupts the length prefix an enclosing envelope
 * writes for the header.
 */
using System;
using Google.Protobuf;
using protobuf;

namespace gateway.proto {
    /// <summary>网关请求的头数据</summary>
    public class GatewayRequestHeader : IMessage<GatewayRequestHeader>, IMessage, IEquatable<GatewayRequestHeader>, IDeepCloneable<GatewayRequestHeader>
    {
        /// <summary>
        /// Wire field 1. The fields from version to userId map to field numbers 1 to 9 in
        /// declaration order, and those numbers must agree across WriteTo, CalculateSize and
        /// ReadFrom.
        /// </summary>
        public string version;
        public string service;
        public string tokenid;
        public string authentication;
        public bool ignoreMaintenance;
        public bool supportsCompression;
        public Platform platform;
        public int shard;
        public string userId;

        public GatewayRequestHeader() { }

        /// <summary>
        /// Copies each field by assignment. The strings are immutable and the rest are value types,
        /// so the new header does not change when other is later modified.
        /// </summary>
        public GatewayRequestHeader(GatewayRequestHeader other) : this() {
            version = other.version;
            service = other.service;
            tokenid = other.tokenid;
            authentication = other.authentication;
            ignoreMaintenance = other.ignoreMaintenance;
            supportsCompression = other.supportsCompression;
            platform = other.platform;
            shard = other.shard;
            userId = other.userId;
        }

        /// <summary>
        /// Clone and CloneMessage both delegate to the copy constructor. CloneMessage returns the
        /// same kind of copy typed as object.
        /// </summary>
        public GatewayRequestHeader Clone() {
            return new GatewayRequestHeader(this);
        }

        public object CloneMessage()
        {
            return new GatewayRequestHeader(this);
        }

        public override bool Equals(object other)
        {
            // The as cast turns null or any other type into null, which the typed overload answers
            // with false.
            return Equals(other as GatewayRequestHeader);
        }

        public bool Equals(GatewayRequestHeader other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // Fields are compared in declaration order and the first mismatch returns false.
            // Strings go through Comparator, while the bool, enum and int fields use !=.
            if (!Comparator.Equals(version, other.version)) return false;
            if (!Comparator.Equals(service, other.service)) return false;
            if (!Comparator.Equals(tokenid, other.tokenid)) return false;
            if (!Comparator.Equals(authentication, other.authentication)) return false;
            if (ignoreMaintenance != other.ignoreMaintenance) return false;
            if (supportsCompression != other.supportsCompression) return false;
            if (platform != other.platform) return false;
            if (shard != other.shard) return false;
            if (!Comparator.Equals(userId, other.userId)) return false;

            return true;
        }

        public override int GetHashCode()
        {
            // Starts from 1 and XORs in the hash of each field that is non-empty, true or
            // non-zero. A header with every field at its default therefore hashes to 1, and a null
            // string and an empty string contribute the same way.
            int hash = 1;
            if (version != null && version.Length != 0) hash ^= version.GetHashCode();
            if (service != null && service.Length != 0) hash ^= service.GetHashCode();
            if (tokenid != null && tokenid.Length != 0) hash ^= tokenid.GetHashCode();
            if (authentication != null && authentication.Length != 0) hash ^= authentication.GetHashCode();
            if (ignoreMaintenance != false) hash ^= ignoreMaintenance.GetHashCode();
            if (supportsCompression != false) hash ^= supportsCompression.GetHashCode();
            if (platform != 0) hash ^= platform.GetHashCode();
            if (shard != 0) hash ^= shard.GetHashCode();
            if (userId != null && userId.Length != 0) hash ^= userId.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Writes each set field as a tag followed by its value. Strings are written whenever they
        /// are non-null, so an empty string still costs a tag byte and a zero length byte, while
        /// bool, enum and int fields are omitted at false or 0. Example: version "1.0" alone
        /// produces 0x0A, 0x03 and then the three UTF-8 bytes.
        /// </summary>
        public void WriteTo(CodedOutputStream output)
        {
            if (version != null) {
                // The tag is (field number << 3) | wire type, here (1 << 3) | 2 = 10 for a
                // length-delimited field 1.
                output.WriteTag(1, WireFormat.WireType.LengthDelimited);
                output.WriteString(version);
            }
            if (service != null) {
                output.WriteTag(2, WireFormat.WireType.LengthDelimited);
                output.WriteString(service);
            }
            if (tokenid != null) {
                output.WriteTag(3, WireFormat.WireType.LengthDelimited);
                output.WriteString(tokenid);
            }
            if (authentication != null) {
                output.WriteTag(4, WireFormat.WireType.LengthDelimited);
                output.WriteString(authentication);
            }
            if (ignoreMaintenance != false) {
                output.WriteTag(5, WireFormat.WireType.Varint);
                output.WriteBool(ignoreMaintenance);
            }
            if (supportsCompression != false) {
                output.WriteTag(6, WireFormat.WireType.Varint);
                output.WriteBool(supportsCompression);
            }
            // The enum travels as its int value. A platform of 0 is never sent, so a reader simply
            // leaves the field at 0.
            if (platform != 0) {
                output.WriteTag(7, WireFormat.WireType.Varint);
                output.WriteEnum((int) platform);
            }
            // Written as a plain int32 varint, so a negative shard takes ten bytes on the wire
            // because protobuf sign-extends negative int32 values to 64 bits.
            if (shard != 0) {
                output.WriteTag(8, WireFormat.WireType.Varint);
                output.WriteInt32(shard);
            }
            if (userId != null) {
                output.WriteTag(9, WireFormat.WireType.LengthDelimited);
                output.WriteString(userId);
            }
        }

        /// <summary>
        /// Must mirror WriteTo condition for condition. Each "1 +" counts the tag byte, which stays
        /// one byte for field numbers up to 15. Example: version "1.0" alone gives 1 + (1 length
        /// byte + 3 bytes) = 5.
        /// </summary>
        public int CalculateSize()
        {
            int size = 0;
            if (version != null) {
                size += 1 + CodedOutputStream.ComputeStringSize(version);
            }
            if (service != null) {
                size += 1 + CodedOutputStream.ComputeStringSize(service);
            }
            if (tokenid != null) {
                size += 1 + CodedOutputStream.ComputeStringSize(tokenid);
            }
            if (authentication != null) {
                size += 1 + CodedOutputStream.ComputeStringSize(authentication);
            }
            if (ignoreMaintenance != false) {
                size += 1 + CodedOutputStream.ComputeBoolSize(ignoreMaintenance);
            }
            if (supportsCompression != false) {
                size += 1 + CodedOutputStream.ComputeBoolSize(supportsCompression);
            }
            if (platform != 0) {
                size += 1 + CodedOutputStream.ComputeEnumSize((int) platform);
            }
            if (shard != 0) {
                size += 1 + CodedOutputStream.ComputeInt32Size(shard);
            }
            if (userId != null) {
                size += 1 + CodedOutputStream.ComputeStringSize(userId);
            }
            return size;
        }

        /// <summary>
        /// Overwrites every field from other, including null strings, false and 0, so afterwards
        /// this header holds other's values field for field. A null other leaves the header
        /// untouched.
        /// </summary>
        public void MergeFrom(GatewayRequestHeader other)
        {
            if (other == null) {
                return;
            }
            version = other.version;
            service = other.service;
            tokenid = other.tokenid;
            authentication = other.authentication;
            ignoreMaintenance = other.ignoreMaintenance;
            supportsCompression = other.supportsCompression;
            platform = other.platform;
            shard = other.shard;
            userId = other.userId;
        }

        /// <summary>
        /// Reads tags until ReadTag returns 0 at the end of the input. The field number of each tag
        /// picks the target field, and a later occurrence of the same field replaces an earlier
        /// one.
        /// </summary>
        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch(WireFormat.GetTagFieldNumber(tag)) {
                    default:
                        // Unrecognised field numbers are skipped according to their wire type, so
                        // input carrying extra fields still parses.
                        input.SkipLastField();
                        break;
                    case 1:
                        version = input.ReadString();
                        break;
                    case 2:
                        service = input.ReadString();
                        break;
                    case 3:
                        tokenid = input.ReadString();
                        break;
                    case 4:
                        authentication = input.ReadString();
                        break;
                    case 5:
                        ignoreMaintenance = input.ReadBool();
                        break;
                    case 6:
                        supportsCompression = input.ReadBool();
                        break;
                    case 7:
                        // The int is cast without checking it against Platform's declared members,
                        // so an unknown number is kept as an undefined enum value.
                        platform = (Platform) input.ReadEnum();
                        break;
                    case 8:
                        shard = input.ReadInt32();
                        break;
                    case 9:
                        userId = input.ReadString();
                        break;
                }
            }
        }
    }

    /// <summary>网关响应的数据</summary>
    public class GatewayResponseHeader : IMessage<GatewayResponseHeader>, IMessage, IEquatable<GatewayResponseHeader>, IDeepCloneable<GatewayResponseHeader>
    {
        /// <summary>
        /// Field numbers: version 1, timestamp 2, tokenid 3, newversion 4, status 5, compressed 7,
        /// redirectHost 8, redirectPort 9 and gameName 10. Number 6 is not used by any member.
        /// </summary>
        public string version;
        public long timestamp;
        public string tokenid;
        public VersionInfoTO newversion;
        public GatewayStatus status;
        public bool compressed;
        public string redirectHost;
        public int redirectPort;
        public string gameName;

        public GatewayResponseHeader() { }

        public GatewayResponseHeader(GatewayResponseHeader other) : this() {
            version = other.version;
            timestamp = other.timestamp;
            tokenid = other.tokenid;
            // newversion is a nested message, so it is copied through Cloner rather than by
            // assignment. A null source stays null.
            if (other.newversion != null)
            {
                newversion = Cloner.Clone(other.newversion);
            }
            else
            {
                newversion = null;
            }
            status = other.status;
            compressed = other.compressed;
            redirectHost = other.redirectHost;
            redirectPort = other.redirectPort;
            gameName = other.gameName;
        }

        public GatewayResponseHeader Clone() {
            return new GatewayResponseHeader(this);
        }

        public object CloneMessage()
        {
            return new GatewayResponseHeader(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as GatewayResponseHeader);
        }

        public bool Equals(GatewayResponseHeader other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (!Comparator.Equals(version, other.version)) return false;
            if (timestamp != other.timestamp) return false;
            if (!Comparator.Equals(tokenid, other.tokenid)) return false;
            if (!Comparator.Equals(newversion, other.newversion)) return false;
            if (status != other.status) return false;
            if (compressed != other.compressed) return false;
            if (!Comparator.Equals(redirectHost, other.redirectHost)) return false;
            if (redirectPort != other.redirectPort) return false;
            if (!Comparator.Equals(gameName, other.gameName)) return false;

            return true;
        }

        public override int GetHashCode()
        {
            int hash = 1;
            if (version != null && version.Length != 0) hash ^= version.GetHashCode();
            if (timestamp != 0) hash ^= timestamp.GetHashCode();
            if (tokenid != null && tokenid.Length != 0) hash ^= tokenid.GetHashCode();
            // A set newversion always contributes, even when all its own fields are default,
            // because only null is skipped here. An all-default VersionInfoTO hashes to 1, so this
            // step flips the low bit.
            if (newversion != null) hash ^= newversion.GetHashCode();
            if (status != 0) hash ^= status.GetHashCode();
            if (compressed != false) hash ^= compressed.GetHashCode();
            if (redirectHost != null && redirectHost.Length != 0) hash ^= redirectHost.GetHashCode();
            if (redirectPort != 0) hash ^= redirectPort.GetHashCode();
            if (gameName != null && gameName.Length != 0) hash ^= gameName.GetHashCode();
            return hash;
        }

        public void WriteTo(CodedOutputStream output)
        {
            if (version != null) {
                output.WriteTag(1, WireFormat.WireType.LengthDelimited);
                output.WriteString(version);
            }
            // timestamp is written only when it is non-zero, so a zero timestamp and an absent one
            // read back identically. Negative values take ten bytes as an int64 varint.
            if (timestamp != 0) {
                output.WriteTag(2, WireFormat.WireType.Varint);
                output.WriteInt64(timestamp);
            }
            if (tokenid != null) {
                output.WriteTag(3, WireFormat.WireType.LengthDelimited);
                output.WriteString(tokenid);
            }
            // The nested message goes out under tag (4 << 3) | 2 = 34, followed by its length and
            // its own encoded fields. This is why its size is taken with ComputeMessageSize.
            if (newversion != null) {
                output.WriteTag(4, WireFormat.WireType.LengthDelimited);
                output.WriteMessage(newversion);
            }
            if (status != 0) {
                output.WriteTag(5, WireFormat.WireType.Varint);
                output.WriteEnum((int) status);
            }
            if (compressed != false) {
                // Field 7 follows field 5 directly. Keep this number in step with case 7 in
                // ReadFrom.
                output.WriteTag(7, WireFormat.WireType.Varint);
                output.WriteBool(compressed);
            }
            if (redirectHost != null) {
                output.WriteTag(8, WireFormat.WireType.LengthDelimited);
                output.WriteString(redirectHost);
            }
            if (redirectPort != 0) {
                output.WriteTag(9, WireFormat.WireType.Varint);
                output.WriteInt32(redirectPort);
            }
            if (gameName != null) {
                // The tag for field 10 is (10 << 3) | 2 = 82, which still fits in one byte, so the
                // "1 +" in CalculateSize remains correct. A field number of 16 or more would need
                // a two-byte tag.
                output.WriteTag(10, WireFormat.WireType.LengthDelimited);
                output.WriteString(gameName);
            }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (version != null) {
                size += 1 + CodedOutputStream.ComputeStringSize(version);
            }
            if (timestamp != 0) {
                size += 1 + CodedOutputStream.ComputeInt64Size(timestamp);
            }
            if (tokenid != null) {
                size += 1 + CodedOutputStream.ComputeStringSize(tokenid);
            }
            // Counts the nested length prefix plus the nested size. Example: a VersionInfoTO with
            // only forcedUpgrade true measures 2 bytes, so this adds 1 + 1 + 2 = 4.
            if (newversion != null) {
                size += 1 + CodedOutputStream.ComputeMessageSize(newversion);
            }
            if (status != 0) {
                size += 1 + CodedOutputStream.ComputeEnumSize((int) status);
            }
            if (compressed != false) {
                size += 1 + CodedOutputStream.ComputeBoolSize(compressed);
            }
            if (redirectHost != null) {
                size += 1 + CodedOutputStream.ComputeStringSize(redirectHost);
            }
            if (redirectPort != 0) {
                size += 1 + CodedOutputStream.ComputeInt32Size(redirectPort);
            }
            if (gameName != null) {
                size += 1 + CodedOutputStream.ComputeStringSize(gameName);
            }
            return size;
        }

        public void MergeFrom(GatewayResponseHeader other)
        {
            if (other == null) {
                return;
            }
            version = other.version;
            timestamp = other.timestamp;
            tokenid = other.tokenid;
            // Unlike the scalar fields, newversion is merged into the existing instance, which is
            // created first if missing. A null newversion in other leaves this one as it was.
            if (other.newversion != null) {
                if (newversion == null) {
                    newversion = new VersionInfoTO();
                }
                newversion.MergeFrom(other.newversion);
            }
            status = other.status;
            compressed = other.compressed;
            redirectHost = other.redirectHost;
            redirectPort = other.redirectPort;
            gameName = other.gameName;
        }

        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch(WireFormat.GetTagFieldNumber(tag)) {
                    default:
                        input.SkipLastField();
                        break;
                    case 1:
                        version = input.ReadString();
                        break;
                    case 2:
                        timestamp = input.ReadInt64();
                        break;
                    case 3:
                        tokenid = input.ReadString();
                        break;
                    case 4:
                        // An existing newversion object is reused, and a new one is created only
                        // when the field is first seen.
                        if (newversion == null) {
                            newversion = new VersionInfoTO();
                        }
                        input.ReadMessage(newversion);
                        break;
                    case 5:
                        status = (GatewayStatus) input.ReadEnum();
                        break;
                    // There is no case 6, so a field 6 on the wire falls to default and is skipped
                    // like any unknown field.
                    case 7:
                        compressed = input.ReadBool();
                        break;
                    case 8:
                        redirectHost = input.ReadString();
                        break;
                    case 9:
                        redirectPort = input.ReadInt32();
                        break;
                    case 10:
                        gameName = input.ReadString();
                        break;
                }
            }
        }
    }

    /// <summary>请求gateway</summary>
    public class ReqGatewayMessage : IMessage<ReqGatewayMessage>, IMessage, IEquatable<ReqGatewayMessage>, IDeepCloneable<ReqGatewayMessage>
    {
        /// <summary>
        /// dataType is field 1, header is field 2 and rpcPayload is field 4. Field 3 has no case in
        /// ReadFrom and is skipped on read.
        /// </summary>
        public GatewayRequestType dataType;
        public GatewayRequestHeader header;
        public byte[] rpcPayload;

        public ReqGatewayMessage() { }

        /// <summary>
        /// The header gets its own copy through Cloner, but rpcPayload is assigned by reference.
        /// The copy and the source therefore share one byte array, and writes into it show up in
        /// both.
        /// </summary>
        public ReqGatewayMessage(ReqGatewayMessage other) : this() {
            dataType = other.dataType;
            if (other.header != null)
            {
                header = Cloner.Clone(other.header);
            }
            else
            {
                header = null;
            }
            rpcPayload = other.rpcPayload;
        }

        public ReqGatewayMessage Clone() {
            return new ReqGatewayMessage(this);
        }

        public object CloneMessage()
        {
            return new ReqGatewayMessage(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as ReqGatewayMessage);
        }

        public bool Equals(ReqGatewayMessage other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (dataType != other.dataType) return false;
            if (!Comparator.Equals(header, other.header)) return false;
            if (!Comparator.Equals(rpcPayload, other.rpcPayload)) return false;

            return true;
        }

        public override int GetHashCode()
        {
            int hash = 1;
            if (dataType != 0) hash ^= dataType.GetHashCode();
            if (header != null) hash ^= header.GetHashCode();
            if (rpcPayload != null) hash ^= rpcPayload.GetHashCode();
            return hash;
        }

        public void WriteTo(CodedOutputStream output)
        {
            if (dataType != 0) {
                output.WriteTag(1, WireFormat.WireType.Varint);
                output.WriteEnum((int) dataType);
            }
            if (header != null) {
                output.WriteTag(2, WireFormat.WireType.LengthDelimited);
                output.WriteMessage(header);
            }
            // A non-null payload is written even when it is empty, as tag 34 followed by a zero
            // length.
            if (rpcPayload != null) {
                output.WriteTag(4, WireFormat.WireType.LengthDelimited);
                output.WriteBytes(rpcPayload);
            }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (dataType != 0) {
                size += 1 + CodedOutputStream.ComputeEnumSize((int) dataType);
            }
            if (header != null) {
                size += 1 + CodedOutputStream.ComputeMessageSize(header);
            }
            if (rpcPayload != null) {
                // Includes the length prefix and the bytes. Example: a 200-byte payload needs a
                // two-byte length varint, so this adds 1 + 2 + 200 = 203.
                size += 1 + CodedOutputStream.ComputeBytesSize(rpcPayload);
            }
            return size;
        }

        /// <summary>
        /// dataType and rpcPayload are overwritten from other. header is merged through
        /// GatewayRequestHeader.MergeFrom, which itself overwrites every header field, and a null
        /// header in other keeps the current one.
        /// </summary>
        public void MergeFrom(ReqGatewayMessage other)
        {
            if (other == null) {
                return;
            }
            dataType = other.dataType;
            if (other.header != null) {
                if (header == null) {
                    header = new GatewayRequestHeader();
                }
                header.MergeFrom(other.header);
            }
            rpcPayload = other.rpcPayload;
        }

        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch(WireFormat.GetTagFieldNumber(tag)) {
                    default:
                        input.SkipLastField();
                        break;
                    case 1:
                        dataType = (GatewayRequestType) input.ReadEnum();
                        break;
                    case 2:
                        // An existing header object is reused, so the nested bytes are read into
                        // the instance callers may already hold.
                        if (header == null) {
                            header = new GatewayRequestHeader();
                        }
                        input.ReadMessage(header);
                        break;
                    case 4:
                        rpcPayload = input.ReadBytesArray();
                        break;
                }
            }
        }
    }

    /// <summary>网关响应</summary>
    public class RespGatewayMessage : IMessage<RespGatewayMessage>, IMessage, IEquatable<RespGatewayMessage>, IDeepCloneable<RespGatewayMessage>
    {
        /// <summary>
        /// Same layout as the request envelope: field 1 is the type, field 2 the header and field 4
        /// the payload. Only the header type differs.
        /// </summary>
        public GatewayResponeType dataType;
        public GatewayResponseHeader header;
        public byte[] rpcPayload;

        public RespGatewayMessage() { }

        /// <summary>
        /// As in the request envelope, the header is copied through Cloner and the payload array is
        /// shared by reference.
        /// </summary>
        public RespGatewayMessage(RespGatewayMessage other) : this() {
            dataType = other.dataType;
            if (other.header != null)
            {
                header = Cloner.Clone(other.header);
            }
            else
            {
                header = null;
            }
            rpcPayload = other.rpcPayload;
        }

        public RespGatewayMessage Clone() {
            return new RespGatewayMessage(this);
        }

        public object CloneMessage()
        {
            return new RespGatewayMessage(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as RespGatewayMessage);
        }

        public bool Equals(RespGatewayMessage other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (dataType != other.dataType) return false;
            if (!Comparator.Equals(header, other.header)) return false;
            if (!Comparator.Equals(rpcPayload, other.rpcPayload)) return false;

            return true;
        }

        public override int GetHashCode()
        {
            int hash = 1;
            if (dataType != 0) hash ^= dataType.GetHashCode();
            if (header != null) hash ^= header.GetHashCode();
            if (rpcPayload != null) hash ^= rpcPayload.GetHashCode();
            return hash;
        }

        public void WriteTo(CodedOutputStream output)
        {
            if (dataType != 0) {
                output.WriteTag(1, WireFormat.WireType.Varint);
                output.WriteEnum((int) dataType);
            }
            if (header != null) {
                output.WriteTag(2, WireFormat.WireType.LengthDelimited);
                output.WriteMessage(header);
            }
            if (rpcPayload != null) {
                output.WriteTag(4, WireFormat.WireType.LengthDelimited);
                output.WriteBytes(rpcPayload);
            }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (dataType != 0) {
                size += 1 + CodedOutputStream.ComputeEnumSize((int) dataType);
            }
            if (header != null) {
                size += 1 + CodedOutputStream.ComputeMessageSize(header);
            }
            if (rpcPayload != null) {
                size += 1 + CodedOutputStream.ComputeBytesSize(rpcPayload);
            }
            return size;
        }

        /// <summary>
        /// Keeps any existing header object and merges into it, so the newversion inside it is
        /// merged as well rather than replaced.
        /// </summary>
        public void MergeFrom(RespGatewayMessage other)
        {
            if (other == null) {
                return;
            }
            dataType = other.dataType;
            if (other.header != null) {
                if (header == null) {
                    header = new GatewayResponseHeader();
                }
                header.MergeFrom(other.header);
            }
            rpcPayload = other.rpcPayload;
        }

        /// <summary>
        /// Uses the same reuse-or-create step for the header as the request envelope. If the
        /// payload appears twice, the last one read is kept.
        /// </summary>
        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch(WireFormat.GetTagFieldNumber(tag)) {
                    default:
                        input.SkipLastField();
                        break;
                    case 1:
                        dataType = (GatewayResponeType) input.ReadEnum();
                        break;
                    case 2:
                        if (header == null) {
                            header = new GatewayResponseHeader();
                        }
                        input.ReadMessage(header);
                        break;
                    case 4:
                        rpcPayload = input.ReadBytesArray();
                        break;
                }
            }
        }
    }

    /// <summary>版本信息</summary>
    public class VersionInfoTO : IMessage<VersionInfoTO>, IMessage, IEquatable<VersionInfoTO>, IDeepCloneable<VersionInfoTO>
    {
        /// <summary>
        /// Fields 1 to 4 in declaration order. The whole message is carried as field 4 of
        /// GatewayResponseHeader.
        /// </summary>
        public string latestVersion;
        public string appleUpgradeUrl;
        public string androidUpgradeUrl;
        public bool forcedUpgrade;

        public VersionInfoTO() { }

        /// <summary>
        /// All four fields are immutable strings or a bool, so plain assignment gives an
        /// independent copy.
        /// </summary>
        public VersionInfoTO(VersionInfoTO other) : this() {
            latestVersion = other.latestVersion;
            appleUpgradeUrl = other.appleUpgradeUrl;
            androidUpgradeUrl = other.androidUpgradeUrl;
            forcedUpgrade = other.forcedUpgrade;
        }

        public VersionInfoTO Clone() {
            return new VersionInfoTO(this);
        }

        public object CloneMessage()
        {
            return new VersionInfoTO(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as VersionInfoTO);
        }

        public bool Equals(VersionInfoTO other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (!Comparator.Equals(latestVersion, other.latestVersion)) return false;
            if (!Comparator.Equals(appleUpgradeUrl, other.appleUpgradeUrl)) return false;
            if (!Comparator.Equals(androidUpgradeUrl, other.androidUpgradeUrl)) return false;
            if (forcedUpgrade != other.forcedUpgrade) return false;

            return true;
        }

        /// <summary>
        /// An all-default instance hashes to 1. Setting only forcedUpgrade gives 1 ^
        /// true.GetHashCode(), which is 1 ^ 1 = 0.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 1;
            if (latestVersion != null && latestVersion.Length != 0) hash ^= latestVersion.GetHashCode();
            if (appleUpgradeUrl != null && appleUpgradeUrl.Length != 0) hash ^= appleUpgradeUrl.GetHashCode();
            if (androidUpgradeUrl != null && androidUpgradeUrl.Length != 0) hash ^= androidUpgradeUrl.GetHashCode();
            if (forcedUpgrade != false) hash ^= forcedUpgrade.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Writes only non-null strings and a true forcedUpgrade. An instance with every field at
        /// its default writes nothing, and CalculateSize reports 0 for it.
        /// </summary>
        public void WriteTo(CodedOutputStream output)
        {
            if (latestVersion != null) {
                output.WriteTag(1, WireFormat.WireType.LengthDelimited);
                output.WriteString(latestVersion);
            }
            if (appleUpgradeUrl != null) {
                output.WriteTag(2, WireFormat.WireType.LengthDelimited);
                output.WriteString(appleUpgradeUrl);
            }
            if (androidUpgradeUrl != null) {
                output.WriteTag(3, WireFormat.WireType.LengthDelimited);
                output.WriteString(androidUpgradeUrl);
            }
            if (forcedUpgrade != false) {
                output.WriteTag(4, WireFormat.WireType.Varint);
                output.WriteBool(forcedUpgrade);
            }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (latestVersion != null) {
                size += 1 + CodedOutputStream.ComputeStringSize(latestVersion);
            }
            if (appleUpgradeUrl != null) {
                size += 1 + CodedOutputStream.ComputeStringSize(appleUpgradeUrl);
            }
            if (androidUpgradeUrl != null) {
                size += 1 + CodedOutputStream.ComputeStringSize(androidUpgradeUrl);
            }
            if (forcedUpgrade != false) {
                size += 1 + CodedOutputStream.ComputeBoolSize(forcedUpgrade);
            }
            return size;
        }

        /// <summary>
        /// Overwrites all four fields from other, null strings and false included.
        /// </summary>
        public void MergeFrom(VersionInfoTO other)
        {
            if (other == null) {
                return;
            }
            latestVersion = other.latestVersion;
            appleUpgradeUrl = other.appleUpgradeUrl;
            androidUpgradeUrl = other.androidUpgradeUrl;
            forcedUpgrade = other.forcedUpgrade;
        }

        /// <summary>
        /// Uses the same tag loop as the headers. For field 4, any non-zero varint reads as true.
        /// </summary>
        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch(WireFormat.GetTagFieldNumber(tag)) {
                    default:
                        input.SkipLastField();
                        break;
                    case 1:
                        latestVersion = input.ReadString();
                        break;
                    case 2:
                        appleUpgradeUrl = input.ReadString();
                        break;
                    case 3:
                        androidUpgradeUrl = input.ReadString();
                        break;
                    case 4:
                        forcedUpgrade = input.ReadBool();
                        break;
                }
            }
        }
    }
}
