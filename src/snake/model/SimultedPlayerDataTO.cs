/*
 * Pairs a next-simulation tick with an optional nested BehaviourStateTO and encodes them as
 * protobuf fields 1 and 2. WriteTo, CalculateSize and GetHashCode all leave out a tick of 0 and a
 * null state, so the size matches the bytes written. ReadFrom and MergeFrom fill any existing
 * BehaviourStateTO in place and create one only when it is missing.
 */
using System;
using Google.Protobuf;
using protobuf;

namespace snake.model {
	[System.SerializableAttribute()]
	public class SimultedPlayerDataTO : Google.Protobuf.IMessage<SimultedPlayerDataTO> {
		public int nextSimulationTick;
		public BehaviourStateTO behaviourState;

		public SimultedPlayerDataTO() {}
		public SimultedPlayerDataTO(SimultedPlayerDataTO other)
				: this() {
			nextSimulationTick = other.nextSimulationTick;
			// The nested state goes through Cloner only when it is present, and null stays null.
			behaviourState = other.behaviourState != null ? protobuf.Cloner.Clone(other.behaviourState) : null;
		}

		public SimultedPlayerDataTO Clone() {
			return new SimultedPlayerDataTO(this);
		}

		public object CloneMessage() {
			return new SimultedPlayerDataTO(this);
		}

		public override bool Equals(object other) {
			return Equals(other as SimultedPlayerDataTO);
		}

		public bool Equals(SimultedPlayerDataTO other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (nextSimulationTick != other.nextSimulationTick) return false;
			if (!protobuf.Comparator.Equals(behaviourState, other.behaviourState)) return false;
			return true;
		}

		public override int GetHashCode() {
			// Mixes only non-default values into 1: a tick of 4 with no state hashes to 1^4 = 5.
			int hash = 1;
			if (nextSimulationTick != 0) hash ^= nextSimulationTick.GetHashCode();
			if (behaviourState != null) hash ^= behaviourState.GetHashCode();
			return hash;
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output) {
			if (nextSimulationTick != 0) {
				// Tag 8 is field 1 as a varint, and 18 below is field 2 length-delimited, which
				// frames the nested message by its length.
				output.WriteRawTag(8);
				output.WriteInt32(nextSimulationTick);
			}
			if (behaviourState != null) {
				output.WriteRawTag(18);
				output.WriteMessage(behaviourState);
			}
		}

		public int CalculateSize() {
			int size = 0;
			if (nextSimulationTick != 0) {
				size += 1 + CodedOutputStream.ComputeInt32Size(nextSimulationTick);
			}
			if (behaviourState != null) {
				size += 1 + CodedOutputStream.ComputeMessageSize(behaviourState);
			}
			return size;
		}

		public void MergeFrom(SimultedPlayerDataTO other) {
			if (other == null) {
				return;
			}
			// The tick is overwritten even when other's tick is 0, but a null behaviourState on
			// other leaves this one unchanged.
			nextSimulationTick = other.nextSimulationTick;
			if (other.behaviourState != null) {
				if (behaviourState == null) {
					behaviourState = new BehaviourStateTO();
				}
				behaviourState.MergeFrom(other.behaviourState);
			}
		}

		public void ReadFrom(Google.Protobuf.CodedInputStream input) {
			uint tag;
			// Reads until ReadTag returns 0; unknown fields are skipped, and a repeated field 2
			// keeps reading into the same BehaviourStateTO.
			while ((tag = input.ReadTag()) != 0) {
				switch (WireFormat.GetTagFieldNumber(tag)) {
					default:
						input.SkipLastField();
						break;
					case 1: {
						nextSimulationTick = input.ReadInt32();
						break;
					}
					case 2: {
						if (behaviourState == null) {
							behaviourState = new BehaviourStateTO();
						}
						input.ReadMessage(behaviourState);
						break;
					}
				}
			}
		}
	}

}
