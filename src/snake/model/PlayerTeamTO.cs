/*
 * Carries a player id, team id and NPC flag as a three-field protobuf message. WriteTo and
 * CalculateSize skip the same zero or false values, so the computed size matches the bytes
 * written. ReadFrom maps field numbers 1 to 3 back, and omitted fields read back as defaults.
 */
using System;
using Google.Protobuf;
using protobuf;

namespace snake.model {
	[System.SerializableAttribute()]
	public class PlayerTeamTO : Google.Protobuf.IMessage<PlayerTeamTO> {
		public int playerId;
		public int teamId;
		public bool isNPC;

		public PlayerTeamTO() {}
		public PlayerTeamTO(PlayerTeamTO other)
				: this() {
			playerId = other.playerId;
			teamId = other.teamId;
			isNPC = other.isNPC;
		}

		public PlayerTeamTO Clone() {
			return new PlayerTeamTO(this);
		}

		public object CloneMessage() {
			return new PlayerTeamTO(this);
		}

		public override bool Equals(object other) {
			// The as cast turns null and any other type into null, and the typed overload answers
			// null with false.
			return Equals(other as PlayerTeamTO);
		}

		public bool Equals(PlayerTeamTO other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (playerId != other.playerId) return false;
			if (teamId != other.teamId) return false;
			if (isNPC != other.isNPC) return false;
			return true;
		}

		public override int GetHashCode() {
			// XORs only non-default fields into 1: playerId 3, teamId 5 and isNPC false give 1^3^5
			// = 7.
			int hash = 1;
			if (playerId != 0) hash ^= playerId.GetHashCode();
			if (teamId != 0) hash ^= teamId.GetHashCode();
			if (isNPC != false) hash ^= isNPC.GetHashCode();
			return hash;
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output) {
			if (playerId != 0) {
				// A tag is the field number times 8 plus the wire type, so 8 is field 1 as a
				// varint; 16 and 24 are fields 2 and 3.
				output.WriteRawTag(8);
				output.WriteInt32(playerId);
			}
			if (teamId != 0) {
				output.WriteRawTag(16);
				output.WriteInt32(teamId);
			}
			if (isNPC != false) {
				output.WriteRawTag(24);
				output.WriteBool(isNPC);
			}
		}

		public int CalculateSize() {
			int size = 0;
			if (playerId != 0) {
				// One tag byte plus the varint: a playerId of 300 costs 1 + 2 = 3 bytes.
				size += 1 + CodedOutputStream.ComputeInt32Size(playerId);
			}
			if (teamId != 0) {
				size += 1 + CodedOutputStream.ComputeInt32Size(teamId);
			}
			if (isNPC != false) {
				size += 1 + 1;
			}
			return size;
		}

		public void MergeFrom(PlayerTeamTO other) {
			if (other == null) {
				return;
			}
			// All three fields are overwritten, zeros and false included.
			playerId = other.playerId;
			teamId = other.teamId;
			isNPC = other.isNPC;
		}

		public void ReadFrom(Google.Protobuf.CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch (WireFormat.GetTagFieldNumber(tag)) {
					default:
						input.SkipLastField();
						break;
					case 1: {
						playerId = input.ReadInt32();
						break;
					}
					case 2: {
						teamId = input.ReadInt32();
						break;
					}
					case 3: {
						isNPC = input.ReadBool();
						break;
					}
				}
			}
		}
	}

}
