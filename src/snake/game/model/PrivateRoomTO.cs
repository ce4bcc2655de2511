/*
 * Describes a private room: a lead player id, a list of fellow player ids, a change flag, and
 * string, int and enum settings, encoded as protobuf fields 1 to 11. The repeated field 2 goes
 * through the static fellowPlayerIdsMeta, which the protobuf.FieldCodec write, size and read calls
 * share. The other fields are written directly or through the string helpers. The copy constructor
 * and MergeFrom share CopyScalarsFrom for nine fields but treat the id list differently: copying
 * takes it over from other, while merging appends to it.
 */
using pb = global::Google.Protobuf;
using System.Collections.Generic;
using System;
using snake.game.model;
using snake.game.proto;

namespace snake.game.model {
    public class PrivateRoomTO : pb::IMessage<PrivateRoomTO>, pb::IMessage, IEquatable<PrivateRoomTO>, pb::IDeepCloneable<PrivateRoomTO> {
        /// <summary>
        /// Ties the list to field number 2, the length-delimited wire type and a string codec.
        /// WriteTo, CalculateSize and ReadFrom all use this one object, so the list is written,
        /// sized and read alike.
        /// </summary>
        public static protobuf.FieldMeta<string> fellowPlayerIdsMeta = new protobuf.FieldMeta<string>(false, 2, pb::WireFormat.WireType.LengthDelimited, new protobuf.StringMessageCodec());

        public string leadPlayerId;
        public bool hasChanged;
        public string roomId;
        public string mapLevelId;
        public int maxPlayersForRoom;
        public string worldMapNodeId;
        public snake.game.proto.PrivateRoomType privateRoomType;
        public string notificationId;
        public string allianceId;
        public string battleSlotId;
        /// <summary>
        /// Starts as an empty list, so MergeFrom and ReadFrom can append without a null check.
        /// </summary>
        public List<string> fellowPlayerIds = new List<string>();

        public PrivateRoomTO() {
        }

        /// <summary>
        /// leadPlayerId and the list are set here, and the other nine fields come through
        /// CopyScalarsFrom. The list goes through protobuf.Cloner.CloneImmutables instead of a
        /// plain assignment of other's List reference.
        /// </summary>
        public PrivateRoomTO(PrivateRoomTO other) : this() {
            leadPlayerId = other.leadPlayerId;
            fellowPlayerIds = protobuf.Cloner.CloneImmutables<string>(other.fellowPlayerIds);
            CopyScalarsFrom(other);
        }

        /// <summary>
        /// Overwrites the nine fields other than leadPlayerId and fellowPlayerIds, even with null
        /// or zero.
        /// </summary>
        private void CopyScalarsFrom(PrivateRoomTO other) {
            hasChanged = other.hasChanged;
            roomId = other.roomId;
            mapLevelId = other.mapLevelId;
            maxPlayersForRoom = other.maxPlayersForRoom;
            worldMapNodeId = other.worldMapNodeId;
            privateRoomType = other.privateRoomType;
            notificationId = other.notificationId;
            allianceId = other.allianceId;
            battleSlotId = other.battleSlotId;
        }

        public PrivateRoomTO Clone() {
            return new PrivateRoomTO(this);
        }

        public object CloneMessage() {
            return new PrivateRoomTO(this);
        }

        public override bool Equals(object other) {
            return Equals(other as PrivateRoomTO);
        }

        /// <summary>
        /// fellowPlayerIds is compared through protobuf.Comparator in the same chain as the single
        /// fields, and the checks stop at the first mismatch.
        /// </summary>
        public bool Equals(PrivateRoomTO other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            return protobuf.Comparator.Equals<string>(leadPlayerId, other.leadPlayerId)
                && protobuf.Comparator.Equals<string>(fellowPlayerIds, other.fellowPlayerIds)
                && hasChanged == other.hasChanged
                && protobuf.Comparator.Equals<string>(roomId, other.roomId)
                && protobuf.Comparator.Equals<string>(mapLevelId, other.mapLevelId)
                && maxPlayersForRoom == other.maxPlayersForRoom
                && protobuf.Comparator.Equals<string>(worldMapNodeId, other.worldMapNodeId)
                && privateRoomType == other.privateRoomType
                && protobuf.Comparator.Equals<string>(notificationId, other.notificationId)
                && protobuf.Comparator.Equals<string>(allianceId, other.allianceId)
                && protobuf.Comparator.Equals<string>(battleSlotId, other.battleSlotId);
        }

        public override int GetHashCode() {
            int hash = 1;
            if (!string.IsNullOrEmpty(leadPlayerId)) hash ^= leadPlayerId.GetHashCode();
            // Hashes the ids in order, so rooms that Equals calls equal hash the same.
            hash ^= protobuf.Comparator.GetHashCode(fellowPlayerIds);
            if (hasChanged) hash ^= hasChanged.GetHashCode();
            if (!string.IsNullOrEmpty(roomId)) hash ^= roomId.GetHashCode();
            if (!string.IsNullOrEmpty(mapLevelId)) hash ^= mapLevelId.GetHashCode();
            if (maxPlayersForRoom != 0) hash ^= maxPlayersForRoom.GetHashCode();
            if (!string.IsNullOrEmpty(worldMapNodeId)) hash ^= worldMapNodeId.GetHashCode();
            if (privateRoomType != 0) hash ^= privateRoomType.GetHashCode();
            if (!string.IsNullOrEmpty(notificationId)) hash ^= notificationId.GetHashCode();
            if (!string.IsNullOrEmpty(allianceId)) hash ^= allianceId.GetHashCode();
            if (!string.IsNullOrEmpty(battleSlotId)) hash ^= battleSlotId.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Writes fields in number order. Strings go out whenever they are non-null, hasChanged
        /// only when true, and the int and enum only when nonzero.
        /// </summary>
        public void WriteTo(pb::CodedOutputStream output) {
            WriteStringField(output, 1, leadPlayerId);
            protobuf.FieldCodec.WriteTo<string>(output, fellowPlayerIdsMeta, fellowPlayerIds);
            if (hasChanged) {
                output.WriteTag(3, pb::WireFormat.WireType.Varint);
                output.WriteBool(hasChanged);
            }
            WriteStringField(output, 4, roomId);
            WriteStringField(output, 5, mapLevelId);
            if (maxPlayersForRoom != 0) {
                output.WriteTag(6, pb::WireFormat.WireType.Varint);
                output.WriteInt32(maxPlayersForRoom);
            }
            WriteStringField(output, 7, worldMapNodeId);
            if (privateRoomType != 0) {
                output.WriteTag(8, pb::WireFormat.WireType.Varint);
                output.WriteEnum((int)privateRoomType);
            }
            WriteStringField(output, 9, notificationId);
            WriteStringField(output, 10, allianceId);
            WriteStringField(output, 11, battleSlotId);
        }

        /// <summary>
        /// A null string writes nothing, while an empty one still writes its tag and a zero length.
        /// </summary>
        private static void WriteStringField(pb::CodedOutputStream output, int fieldNumber, string value) {
            if (value != null) {
                output.WriteTag(fieldNumber, pb::WireFormat.WireType.LengthDelimited);
                output.WriteString(value);
            }
        }

        /// <summary>
        /// Must match WriteTo field for field, since an enclosing writer uses this value as the
        /// length prefix. For instance, roomId "r1" adds 4 bytes: the tag, the length and two
        /// characters.
        /// </summary>
        public int CalculateSize() {
            int size = 0;
            size += StringFieldSize(1, leadPlayerId);
            size += protobuf.FieldCodec.CalculateSize<string>(fellowPlayerIdsMeta, fellowPlayerIds);
            if (hasChanged) {
                size += pb::CodedOutputStream.ComputeTagSize(3) + pb::CodedOutputStream.ComputeBoolSize(hasChanged);
            }
            size += StringFieldSize(4, roomId);
            size += StringFieldSize(5, mapLevelId);
            if (maxPlayersForRoom != 0) {
                size += pb::CodedOutputStream.ComputeTagSize(6) + pb::CodedOutputStream.ComputeInt32Size(maxPlayersForRoom);
            }
            size += StringFieldSize(7, worldMapNodeId);
            if (privateRoomType != 0) {
                size += pb::CodedOutputStream.ComputeTagSize(8) + pb::CodedOutputStream.ComputeEnumSize((int)privateRoomType);
            }
            size += StringFieldSize(9, notificationId);
            size += StringFieldSize(10, allianceId);
            size += StringFieldSize(11, battleSlotId);
            return size;
        }

        /// <summary>
        /// Returns 0 for null, matching WriteStringField, which writes nothing in that case.
        /// </summary>
        private static int StringFieldSize(int fieldNumber, string value) {
            if (value == null) {
                return 0;
            }
            return pb::CodedOutputStream.ComputeTagSize(fieldNumber) + pb::CodedOutputStream.ComputeStringSize(value);
        }

        /// <summary>
        /// A null other does nothing. leadPlayerId and the nine scalars are replaced outright, but
        /// ids are appended: merging ["b", "a"] into ["a"] gives ["a", "b", "a"], with duplicates
        /// kept.
        /// </summary>
        public void MergeFrom(PrivateRoomTO other) {
            if (other == null) {
                return;
            }
            leadPlayerId = other.leadPlayerId;
            fellowPlayerIds.AddRange(other.fellowPlayerIds);
            CopyScalarsFrom(other);
        }

        /// <summary>
        /// Stops when ReadTag returns 0. Single fields overwrite, so the last occurrence wins.
        /// Field 2 passes each id to the callback, which appends it, so reading into an object that
        /// already has ids adds to them. Unknown field numbers are skipped.
        /// </summary>
        public void ReadFrom(pb::CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (pb::WireFormat.GetTagFieldNumber(tag)) {
                case 1:
                    leadPlayerId = input.ReadString();
                    break;
                case 2:
                    protobuf.FieldCodec.ReadInto<string>(input, fellowPlayerIdsMeta, id => fellowPlayerIds.Add(id));
                    break;
                case 3:
                    hasChanged = input.ReadBool();
                    break;
                case 4:
                    roomId = input.ReadString();
                    break;
                case 5:
                    mapLevelId = input.ReadString();
                    break;
                case 6:
                    maxPlayersForRoom = input.ReadInt32();
                    break;
                case 7:
                    worldMapNodeId = input.ReadString();
                    break;
                case 8:
                    privateRoomType = (snake.game.proto.PrivateRoomType)input.ReadEnum();
                    break;
                case 9:
                    notificationId = input.ReadString();
                    break;
                case 10:
                    allianceId = input.ReadString();
                    break;
                case 11:
                    battleSlotId = input.ReadString();
                    break;
                default:
                    input.SkipLastField();
                    break;
                }
            }
        }
    }
}
