/*
 * Carries a player id and name, map and room ids, a lobby count and limit, an open flag and a room
 * type, encoded as protobuf fields 1 to 9. Every field is a string, int, bool or enum, so copying,
 * merging and equality work on plain values. CopyFieldsFrom is the single copy routine behind both
 * the copy constructor and MergeFrom. WriteTo and CalculateSize skip default values under
 * identical conditions, and ReadFrom leaves any field absent from the input at its current value.
 */
using pb = global::Google.Protobuf;
using System;
using snake.game.model;
using snake.game.proto;

namespace snake.game.model {
    public class PrivateBattleRequestAllianceNotificationTO : pb::IMessage<PrivateBattleRequestAllianceNotificationTO>, pb::IMessage, IEquatable<PrivateBattleRequestAllianceNotificationTO>, pb::IDeepCloneable<PrivateBattleRequestAllianceNotificationTO> {
        public string playerId;
        public string playerName;
        public string worldMapNodeId;
        public int playersInLobby;
        public int maxPlayers;
        public bool isOpen;
        public string roomId;
        public snake.game.proto.PrivateRoomType privateRoomType;
        public string mapLevelId;

        public PrivateBattleRequestAllianceNotificationTO() {
        }

        public PrivateBattleRequestAllianceNotificationTO(PrivateBattleRequestAllianceNotificationTO other) : this() {
            CopyFieldsFrom(other);
        }

        /// <summary>
        /// Replaces all nine fields with other's values, null and zero included. Strings share
        /// references, which is harmless because they are immutable.
        /// </summary>
        private void CopyFieldsFrom(PrivateBattleRequestAllianceNotificationTO other) {
            playerId = other.playerId;
            playerName = other.playerName;
            worldMapNodeId = other.worldMapNodeId;
            playersInLobby = other.playersInLobby;
            maxPlayers = other.maxPlayers;
            isOpen = other.isOpen;
            roomId = other.roomId;
            privateRoomType = other.privateRoomType;
            mapLevelId = other.mapLevelId;
        }

        public PrivateBattleRequestAllianceNotificationTO Clone() {
            return new PrivateBattleRequestAllianceNotificationTO(this);
        }

        public object CloneMessage() {
            return new PrivateBattleRequestAllianceNotificationTO(this);
        }

        public override bool Equals(object other) {
            return Equals(other as PrivateBattleRequestAllianceNotificationTO);
        }

        /// <summary>
        /// Strings are compared through protobuf.Comparator, while the ints, the bool and the enum
        /// are compared directly. The checks stop at the first differing field.
        /// </summary>
        public bool Equals(PrivateBattleRequestAllianceNotificationTO other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            return protobuf.Comparator.Equals<string>(playerId, other.playerId)
                && protobuf.Comparator.Equals<string>(playerName, other.playerName)
                && protobuf.Comparator.Equals<string>(worldMapNodeId, other.worldMapNodeId)
                && playersInLobby == other.playersInLobby
                && maxPlayers == other.maxPlayers
                && isOpen == other.isOpen
                && protobuf.Comparator.Equals<string>(roomId, other.roomId)
                && privateRoomType == other.privateRoomType
                && protobuf.Comparator.Equals<string>(mapLevelId, other.mapLevelId);
        }

        /// <summary>
        /// Starts from 1 and XORs in each field that differs from its default. Because XOR cancels,
        /// two string fields holding the same text, such as playerId and roomId both "x", remove
        /// each other's contribution. Equal objects still hash equal.
        /// </summary>
        public override int GetHashCode() {
            int hash = 1;
            if (!string.IsNullOrEmpty(playerId)) hash ^= playerId.GetHashCode();
            if (!string.IsNullOrEmpty(playerName)) hash ^= playerName.GetHashCode();
            if (!string.IsNullOrEmpty(worldMapNodeId)) hash ^= worldMapNodeId.GetHashCode();
            if (playersInLobby != 0) hash ^= playersInLobby.GetHashCode();
            if (maxPlayers != 0) hash ^= maxPlayers.GetHashCode();
            if (isOpen) hash ^= isOpen.GetHashCode();
            if (!string.IsNullOrEmpty(roomId)) hash ^= roomId.GetHashCode();
            if (privateRoomType != 0) hash ^= privateRoomType.GetHashCode();
            if (!string.IsNullOrEmpty(mapLevelId)) hash ^= mapLevelId.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Writes fields in number order. A string is written whenever it is non-null, so an empty
        /// string goes out. Ints and the enum are written only when nonzero and isOpen only when
        /// true, so a reader sees an unwritten number as 0.
        /// </summary>
        public void WriteTo(pb::CodedOutputStream output) {
            if (playerId != null) {
                output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
                output.WriteString(playerId);
            }
            if (playerName != null) {
                output.WriteTag(2, pb::WireFormat.WireType.LengthDelimited);
                output.WriteString(playerName);
            }
            if (worldMapNodeId != null) {
                output.WriteTag(3, pb::WireFormat.WireType.LengthDelimited);
                output.WriteString(worldMapNodeId);
            }
            // A negative count is still written. Int32 varints sign-extend, so -1 takes 10 bytes,
            // and ComputeInt32Size in CalculateSize counts the same.
            if (playersInLobby != 0) {
                output.WriteTag(4, pb::WireFormat.WireType.Varint);
                output.WriteInt32(playersInLobby);
            }
            if (maxPlayers != 0) {
                output.WriteTag(5, pb::WireFormat.WireType.Varint);
                output.WriteInt32(maxPlayers);
            }
            if (isOpen) {
                output.WriteTag(6, pb::WireFormat.WireType.Varint);
                output.WriteBool(isOpen);
            }
            if (roomId != null) {
                output.WriteTag(7, pb::WireFormat.WireType.LengthDelimited);
                output.WriteString(roomId);
            }
            if (privateRoomType != 0) {
                output.WriteTag(8, pb::WireFormat.WireType.Varint);
                output.WriteEnum((int)privateRoomType);
            }
            if (mapLevelId != null) {
                output.WriteTag(9, pb::WireFormat.WireType.LengthDelimited);
                output.WriteString(mapLevelId);
            }
        }

        /// <summary>
        /// Mirrors WriteTo condition by condition, and a field added to one must be added to the
        /// other or nested length prefixes will be wrong. For example, maxPlayers = 4 adds 2 bytes:
        /// one for tag 5 and one for the varint 4.
        /// </summary>
        public int CalculateSize() {
            int size = 0;
            if (playerId != null) {
                size += pb::CodedOutputStream.ComputeTagSize(1) + pb::CodedOutputStream.ComputeStringSize(playerId);
            }
            if (playerName != null) {
                size += pb::CodedOutputStream.ComputeTagSize(2) + pb::CodedOutputStream.ComputeStringSize(playerName);
            }
            if (worldMapNodeId != null) {
                size += pb::CodedOutputStream.ComputeTagSize(3) + pb::CodedOutputStream.ComputeStringSize(worldMapNodeId);
            }
            if (playersInLobby != 0) {
                size += pb::CodedOutputStream.ComputeTagSize(4) + pb::CodedOutputStream.ComputeInt32Size(playersInLobby);
            }
            if (maxPlayers != 0) {
                size += pb::CodedOutputStream.ComputeTagSize(5) + pb::CodedOutputStream.ComputeInt32Size(maxPlayers);
            }
            if (isOpen) {
                size += pb::CodedOutputStream.ComputeTagSize(6) + pb::CodedOutputStream.ComputeBoolSize(isOpen);
            }
            if (roomId != null) {
                size += pb::CodedOutputStream.ComputeTagSize(7) + pb::CodedOutputStream.ComputeStringSize(roomId);
            }
            if (privateRoomType != 0) {
                size += pb::CodedOutputStream.ComputeTagSize(8) + pb::CodedOutputStream.ComputeEnumSize((int)privateRoomType);
            }
            if (mapLevelId != null) {
                size += pb::CodedOutputStream.ComputeTagSize(9) + pb::CodedOutputStream.ComputeStringSize(mapLevelId);
            }
            return size;
        }

        /// <summary>
        /// A null other does nothing. Otherwise every field is copied from other, so other's nulls,
        /// zeros and false overwrite values held here.
        /// </summary>
        public void MergeFrom(PrivateBattleRequestAllianceNotificationTO other) {
            if (other == null) {
                return;
            }
            CopyFieldsFrom(other);
        }

        /// <summary>
        /// Each recognized field overwrites the current value, so a repeated field keeps its last
        /// occurrence and fields absent from the input keep what this object held. Unknown field
        /// numbers are skipped.
        /// </summary>
        public void ReadFrom(pb::CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (pb::WireFormat.GetTagFieldNumber(tag)) {
                case 1:
                    playerId = input.ReadString();
                    break;
                case 2:
                    playerName = input.ReadString();
                    break;
                case 3:
                    worldMapNodeId = input.ReadString();
                    break;
                case 4:
                    playersInLobby = input.ReadInt32();
                    break;
                case 5:
                    maxPlayers = input.ReadInt32();
                    break;
                case 6:
                    isOpen = input.ReadBool();
                    break;
                case 7:
                    roomId = input.ReadString();
                    break;
                case 8:
                    // The integer is cast to the enum without a range check, so a number with no
                    // named member is stored as it is.
                    privateRoomType = (snake.game.proto.PrivateRoomType)input.ReadEnum();
                    break;
                case 9:
                    mapLevelId = input.ReadString();
                    break;
                default:
                    input.SkipLastField();
                    break;
                }
            }
        }
    }
}
