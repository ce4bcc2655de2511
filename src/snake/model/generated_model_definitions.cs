/*
 * Defines the battle data messages: per-player results and ranks, team progress, a battle's init
 * and ongoing parts, recorded events and a whole battle recording. Each class does its own
 * encoding with Google.Protobuf's CodedOutputStream and CodedInputStream. In every class a copy
 * constructor backs Clone and CloneMessage, and Equals compares field by field. WriteTo emits only
 * fields that differ from zero or null, CalculateSize must count exactly the bytes WriteTo writes,
 * and ReadFrom dispatches on each tag's field number and skips unknown ones. BattleRecordingTO
 * nests BattleTO and a list of BattleRecordedEvent, whose polymorphic BattleEvent travels through
 * a PolyMessageBuilder with BattleEventFieldReader.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using Google.Protobuf.Reflection;

namespace snake.model {
	public class BattlePlayerResultTO : IMessage<BattlePlayerResultTO>, IMessage, IEquatable<BattlePlayerResultTO>, IDeepCloneable<BattlePlayerResultTO> {
		public int mappedPlayerId;  // 1
		public BattleRewardType rewardType;  // 2
		
		public BattlePlayerResultTO() {
		}

		/**
		 * Methods
		 */
		public BattlePlayerResultTO(BattlePlayerResultTO other) : this() {	
			// Both fields are value types, so plain assignment gives an independent copy; Clone
			// and CloneMessage both go through this constructor.
			mappedPlayerId = other.mappedPlayerId;
			rewardType = other.rewardType;
		}

		public BattlePlayerResultTO Clone() {
			return new BattlePlayerResultTO(this);
		}
		public object CloneMessage() {
			return new BattlePlayerResultTO(this);
		}
		
		public override bool Equals(object other) {
			// The as cast turns an object of any other type into null, which the typed Equals then
			// rejects.
			return Equals(other as BattlePlayerResultTO);
		}

		/**
		 * IEquatable
		 */
		public bool Equals(BattlePlayerResultTO other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			// Same-reference shortcut only; after it the fields are compared one by one, so two
			// distinct instances holding equal values are equal.
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (mappedPlayerId != other.mappedPlayerId) return false;
			if (rewardType != other.rewardType) return false;
			return true;
			
		}

		/**
		 * Object (overrides)
		 */
		public override int GetHashCode() {
			// Starts at 1 and XORs in each non-zero field; int.GetHashCode returns the value
			// itself, so mappedPlayerId 5 with rewardType 0 gives 1 ^ 5 = 4, and an all-zero
			// instance hashes to 1.
			int hash = 1;
			if (mappedPlayerId != 0) hash ^= mappedPlayerId.GetHashCode();
			if (rewardType != 0) hash ^= rewardType.GetHashCode();
			return hash;
		}

		/**
		 * Message
		 */
		#region Message
			
		public void WriteTo(CodedOutputStream output) {
			// (snake.model.BattlePlayerResultTO) mappedPlayerId
			if (mappedPlayerId != 0) {
				// (snake.model.BattlePlayerResultTO) mappedPlayerId
				output.WriteTag(1, WireFormat.WireType.Varint);
				// Zero is left out entirely; a reader that finds no tag 1 keeps mappedPlayerId at
				// its default 0, so the value still survives the round trip.
				output.WriteInt32(mappedPlayerId);
			};
			
			// (snake.model.BattlePlayerResultTO) rewardType
			if (rewardType != 0) {
				// (snake.model.BattlePlayerResultTO) rewardType
				output.WriteTag(2, WireFormat.WireType.Varint);
				output.WriteEnum((int) rewardType);
			};

		}
		
		/// <summary>
		/// Mirrors WriteTo term by term. mappedPlayerId 5 costs 1 tag byte + 1 value byte = 2,
		/// while -1 costs 1 + 10 = 11, since negative int32 values are written as 10-byte varints.
		/// </summary>
		public int CalculateSize() {
			int size = 0;
			if (mappedPlayerId != 0) {
				size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeInt32Size(mappedPlayerId);
			};
			if (rewardType != 0) {
				size += CodedOutputStream.ComputeTagSize(2) + CodedOutputStream.ComputeEnumSize((int) rewardType);
			};

			return size;
		}
		
		public void MergeFrom(BattlePlayerResultTO other) {
			// A null source leaves this instance unchanged.
			if (other == null) {
				return;
			};
			
			// Copies both values even when other holds zero, so merging an all-zero message resets
			// this one instead of leaving it as it was.
			mappedPlayerId = other.mappedPlayerId;
			rewardType = other.rewardType;
		}
		
		public void ReadFrom(CodedInputStream input) {
				uint tag;
				// ReadTag returns 0 at the end of the input or of the current nested-message
				// limit, which ends the loop.
				while ((tag = input.ReadTag()) != 0) {
				// Only the field number picks the case; the wire type in the tag is not checked
				// here, and SkipLastField uses it to skip an unknown field's bytes.
				switch(WireFormat.GetTagFieldNumber(tag)) {
					default:
						input.SkipLastField();
						break;
					// (snake.model.BattlePlayerResultTO) mappedPlayerId
					case 1: {
						// A repeated tag 1 overwrites the earlier value, so the last occurrence
						// wins.
						mappedPlayerId = input.ReadInt32();
						break;
					}
					// (snake.model.BattlePlayerResultTO) rewardType
					case 2: {
						// Any int read is cast to BattleRewardType as it is, including values with
						// no named member.
						rewardType = (BattleRewardType)input.ReadEnum();
						break;
					}
				};
			};

		}
		
		#endregion
	}

	/// <summary>
	/// Binds a polymorphic BattleEvent to a currentTick value; the event is encoded through
	/// PolyMessageBuilder with BattleEventFieldReader rather than as a plain message.
	/// </summary>
	public class BattleRecordedEvent : IMessage<BattleRecordedEvent>, IMessage, IEquatable<BattleRecordedEvent>, IDeepCloneable<BattleRecordedEvent> {
		public snake.model.events.BattleEvent battleEvent;  // 1
		public int currentTick;  // 2
		
		public BattleRecordedEvent() {
		}

		/**
		 * Methods
		 */
		public BattleRecordedEvent(BattleRecordedEvent other) : this() {	
			// The event goes through protobuf.Cloner only when present, so a null event stays
			// null; the tick is copied by value.
			battleEvent = other.battleEvent != null ? protobuf.Cloner.Clone(other.battleEvent) : null;
			currentTick = other.currentTick;
		}

		public BattleRecordedEvent Clone() {
			return new BattleRecordedEvent(this);
		}
		public object CloneMessage() {
			return new BattleRecordedEvent(this);
		}
		
		public override bool Equals(object other) {
			return Equals(other as BattleRecordedEvent);
		}

		/**
		 * IEquatable
		 */
		public bool Equals(BattleRecordedEvent other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			// Event equality is delegated to protobuf.Comparator, which gets both sides as they
			// are, nulls included.
			if (!protobuf.Comparator.Equals(battleEvent, other.battleEvent)) return false;
			if (currentTick != other.currentTick) return false;
			return true;
			
		}

		/**
		 * Object (overrides)
		 */
		public override int GetHashCode() {
			int hash = 1;
			// A null event and a tick of 0 both leave the hash at 1.
			if (battleEvent != null) hash ^= battleEvent.GetHashCode();
			if (currentTick != 0) hash ^= currentTick.GetHashCode();
			return hash;
		}

		/**
		 * Message
		 */
		#region Message
			
		public void WriteTo(CodedOutputStream output) {
			// (snake.model.BattleRecordedEvent) battleEvent
			if (battleEvent != null) {
				// (snake.model.BattleRecordedEvent) battleEvent
				output.WriteTag(1, WireFormat.WireType.LengthDelimited);
				// The event is wrapped, together with BattleEventFieldReader.instance, in a
				// PolyMessageBuilder and written length-delimited under tag 1.
				output.WriteMessage(new protobuf.PolyMessageBuilder<snake.model.events.BattleEvent>(
					battleEvent,
					snake.model.events.BattleEventFieldReader.instance));
			};
			
			// (snake.model.BattleRecordedEvent) currentTick
			if (currentTick != 0) {
				// (snake.model.BattleRecordedEvent) currentTick
				output.WriteTag(2, WireFormat.WireType.Varint);
				output.WriteInt32(currentTick);
			};

		}
		
		public int CalculateSize() {
			int size = 0;
			if (battleEvent != null) {
				// Builds a second wrapper around the same event, so the size is computed from the
				// same data that WriteTo writes.
				size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeMessageSize(new protobuf.PolyMessageBuilder<snake.model.events.BattleEvent>(
					battleEvent,
					snake.model.events.BattleEventFieldReader.instance));
			};
			if (currentTick != 0) {
				size += CodedOutputStream.ComputeTagSize(2) + CodedOutputStream.ComputeInt32Size(currentTick);
			};

			return size;
		}
		
		public void MergeFrom(BattleRecordedEvent other) {
			if (other == null) {
				return;
			};
			
			// Unlike the nested messages of BattleRecordingTO, the event is replaced by a Cloner
			// result rather than merged; a null event in other keeps the current one.
			if (other.battleEvent != null) {
				battleEvent = protobuf.Cloner.Clone(other.battleEvent);
			};
			// Taken even when it is 0.
			currentTick = other.currentTick;
		}
		
		public void ReadFrom(CodedInputStream input) {
				uint tag;
				while ((tag = input.ReadTag()) != 0) {
				switch(WireFormat.GetTagFieldNumber(tag)) {
					default:
						input.SkipLastField();
						break;
					// (snake.model.BattleRecordedEvent) battleEvent
					case 1: {
						{
							// The builder starts with only the field reader; ReadMessage fills it
							// within the length limit and GetMessage yields the event, which
							// replaces any event read earlier.
							var message = new protobuf.PolyMessageBuilder<snake.model.events.BattleEvent>(
							snake.model.events.BattleEventFieldReader.instance);
							input.ReadMessage(message);
							this.battleEvent = message.GetMessage();
						};
						break;
					}
					// (snake.model.BattleRecordedEvent) currentTick
					case 2: {
						currentTick = input.ReadInt32();
						break;
					}
				};
			};

		}
		
		#endregion
	}

	/// <summary>
	/// Bundles a whole recorded battle as fields 1 to 7: game configuration, battle state, the
	/// ordered recorded events, the player id, the result and two player counters.
	/// </summary>
	public class BattleRecordingTO : IMessage<BattleRecordingTO>, IMessage, IEquatable<BattleRecordingTO>, IDeepCloneable<BattleRecordingTO> {
		public snake.gameconfig.GameConfig gameConfig;  // 1
		public BattleTO battleTO;  // 2
		/// <summary>
		/// Starts as an empty list rather than null; ReadFrom and MergeFrom append to it.
		/// </summary>
		public List<snake.model.BattleRecordedEvent> events = new List<snake.model.BattleRecordedEvent>();  // 3
		public string playerId;  // 4
		public BattleResultTO battleResult;  // 5
		public int playerLevel;  // 6
		public int playerExprPoints;  // 7
		
		public BattleRecordingTO() {
		}

		/**
		 * Methods
		 */
		public BattleRecordingTO(BattleRecordingTO other) : this() {	
			gameConfig = other.gameConfig != null ? protobuf.Cloner.Clone(other.gameConfig) : null;
			battleTO = other.battleTO != null ? protobuf.Cloner.Clone(other.battleTO) : null;
			this.events = protobuf.Cloner.Clone<snake.model.BattleRecordedEvent>(other.events);
			// Strings are immutable, so sharing the reference is enough.
			playerId = other.playerId;
			battleResult = other.battleResult != null ? protobuf.Cloner.Clone(other.battleResult) : null;
			playerLevel = other.playerLevel;
			playerExprPoints = other.playerExprPoints;
		}

		public BattleRecordingTO Clone() {
			return new BattleRecordingTO(this);
		}
		public object CloneMessage() {
			return new BattleRecordingTO(this);
		}
		
		public override bool Equals(object other) {
			return Equals(other as BattleRecordingTO);
		}

		/**
		 * IEquatable
		 */
		public bool Equals(BattleRecordingTO other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (!protobuf.Comparator.Equals(gameConfig, other.gameConfig)) return false;
			if (!protobuf.Comparator.Equals(battleTO, other.battleTO)) return false;
			// The generic Comparator overload compares the two event lists.
			if (!protobuf.Comparator.Equals<snake.model.BattleRecordedEvent>(events, other.events)) return false;
			if (!protobuf.Comparator.Equals(playerId, other.playerId)) return false;
			if (!protobuf.Comparator.Equals(battleResult, other.battleResult)) return false;
			if (playerLevel != other.playerLevel) return false;
			if (playerExprPoints != other.playerExprPoints) return false;
			return true;
			
		}

		/**
		 * Object (overrides)
		 */
		public override int GetHashCode() {
			int hash = 1;
			if (gameConfig != null) hash ^= gameConfig.GetHashCode();
			if (battleTO != null) hash ^= battleTO.GetHashCode();
			hash ^= protobuf.Comparator.GetHashCode(events);
			// Null and empty playerId both leave the hash unchanged.
			if (playerId != null && playerId.Length != 0) hash ^= playerId.GetHashCode();
			if (battleResult != null) hash ^= battleResult.GetHashCode();
			if (playerLevel != 0) hash ^= playerLevel.GetHashCode();
			if (playerExprPoints != 0) hash ^= playerExprPoints.GetHashCode();
			return hash;
		}

		/**
		 * Message
		 */
		#region Message
		public static protobuf.FieldMeta<snake.model.BattleRecordedEvent> eventsMeta = new protobuf.FieldMeta<snake.model.BattleRecordedEvent>(
			false,
			/*fieldNumber:*/3,
			WireFormat.WireType.LengthDelimited,
			new protobuf.MessageClassCodec<snake.model.BattleRecordedEvent>(
				new protobuf.MessageClassCodec<snake.model.BattleRecordedEvent>.Factory(() => {
					// Each call returns a new, empty BattleRecordedEvent for the codec to fill.
					return new snake.model.BattleRecordedEvent();
			})));
			
		/// <summary>
		/// Writes fields in number order 1 to 7; the events list goes through FieldCodec with
		/// eventsMeta instead of per-element code here.
		/// </summary>
		public void WriteTo(CodedOutputStream output) {
			// (snake.model.BattleRecordingTO) gameConfig
			if (gameConfig != null) {
				// (snake.model.BattleRecordingTO) gameConfig
				output.WriteTag(1, WireFormat.WireType.LengthDelimited);
				// WriteMessage puts a length before the child's bytes, taken from the child's
				// CalculateSize, so each nested class's two methods must agree.
				output.WriteMessage(gameConfig);
			};

			// (snake.model.BattleRecordingTO) battleTO
			if (battleTO != null) {
				// (snake.model.BattleRecordingTO) battleTO
				output.WriteTag(2, WireFormat.WireType.LengthDelimited);
				output.WriteMessage(battleTO);
			};

			// (snake.model.BattleRecordingTO) events
			protobuf.FieldCodec.WriteTo(output, eventsMeta, events);

			// (snake.model.BattleRecordingTO) playerId
			if (playerId != null) {
				// (snake.model.BattleRecordingTO) playerId
				output.WriteTag(4, WireFormat.WireType.LengthDelimited);
				// Written whenever playerId is non-null, so an empty string still produces tag 4
				// followed by length 0.
				output.WriteString(playerId);
			};

			// (snake.model.BattleRecordingTO) battleResult
			if (battleResult != null) {
				// (snake.model.BattleRecordingTO) battleResult
				output.WriteTag(5, WireFormat.WireType.LengthDelimited);
				output.WriteMessage(battleResult);
			};

			// (snake.model.BattleRecordingTO) playerLevel
			if (playerLevel != 0) {
				// (snake.model.BattleRecordingTO) playerLevel
				output.WriteTag(6, WireFormat.WireType.Varint);
				output.WriteInt32(playerLevel);
			};

			// (snake.model.BattleRecordingTO) playerExprPoints
			if (playerExprPoints != 0) {
				// (snake.model.BattleRecordingTO) playerExprPoints
				output.WriteTag(7, WireFormat.WireType.Varint);
				output.WriteInt32(playerExprPoints);
			};

		}
		
		/// <summary>
		/// Each term matches one branch of WriteTo; for example playerLevel 3 alone gives 1 + 1 = 2
		/// bytes, and playerId "ab" adds 1 tag byte + 1 length byte + 2 = 4.
		/// </summary>
		public int CalculateSize() {
			int size = 0;
			if (gameConfig != null) {
				size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeMessageSize(gameConfig);
			};
			if (battleTO != null) {
				size += CodedOutputStream.ComputeTagSize(2) + CodedOutputStream.ComputeMessageSize(battleTO);
			};
			// Uses the same eventsMeta as WriteTo, so both counts rest on one field definition.
			size += protobuf.FieldCodec.CalculateSize(eventsMeta, events);
			if (playerId != null) {
				size += CodedOutputStream.ComputeTagSize(4) + CodedOutputStream.ComputeStringSize(playerId);
			};
			if (battleResult != null) {
				size += CodedOutputStream.ComputeTagSize(5) + CodedOutputStream.ComputeMessageSize(battleResult);
			};
			if (playerLevel != 0) {
				size += CodedOutputStream.ComputeTagSize(6) + CodedOutputStream.ComputeInt32Size(playerLevel);
			};
			if (playerExprPoints != 0) {
				size += CodedOutputStream.ComputeTagSize(7) + CodedOutputStream.ComputeInt32Size(playerExprPoints);
			};

			return size;
		}
		
		public void MergeFrom(BattleRecordingTO other) {
			if (other == null) {
				return;
			};
			
			// Nested messages merge recursively: a missing target is first created empty, then
			// other's values are merged in following the child's own MergeFrom rules.
			if (other.gameConfig != null) {
				if (gameConfig == null) {
					gameConfig = new snake.gameconfig.GameConfig();
				}
				gameConfig.MergeFrom(other.gameConfig);
			};
			if (other.battleTO != null) {
				if (battleTO == null) {
					battleTO = new snake.model.BattleTO();
				}
				battleTO.MergeFrom(other.battleTO);
			};
			// Appends other's event objects themselves, not copies, so afterwards both recordings
			// hold the same BattleRecordedEvent instances.
			events.AddRange(other.events);
			// Copied even when null in other, which clears this one.
			playerId = other.playerId;
			if (other.battleResult != null) {
				if (battleResult == null) {
					battleResult = new snake.model.BattleResultTO();
				}
				battleResult.MergeFrom(other.battleResult);
			};
			playerLevel = other.playerLevel;
			playerExprPoints = other.playerExprPoints;
		}
		
		/// <summary>
		/// Tags may arrive in any order; each case handles one field number until the input ends.
		/// </summary>
		public void ReadFrom(CodedInputStream input) {
				uint tag;
				while ((tag = input.ReadTag()) != 0) {
				switch(WireFormat.GetTagFieldNumber(tag)) {
					default:
						input.SkipLastField();
						break;
					// (snake.model.BattleRecordingTO) gameConfig
					case 1: {
						{
							// An existing gameConfig is read into rather than replaced, so a
							// second tag 1 merges into what the first one filled.
							if (gameConfig == null) {
								gameConfig = new snake.gameconfig.GameConfig();
							}
							input.ReadMessage(gameConfig);
						};
						break;
					}
					// (snake.model.BattleRecordingTO) battleTO
					case 2: {
						{
							if (battleTO == null) {
								battleTO = new snake.model.BattleTO();
							}
							input.ReadMessage(battleTO);
						};
						break;
					}
					// (snake.model.BattleRecordingTO) events
					case 3: {
						// Each decoded event is appended through the callback, so events from
						// several tag 3 occurrences accumulate in arrival order, after any already
						// in the list.
						protobuf.FieldCodec.ReadInto(input, eventsMeta, (v) => this.events.Add(v));
						break;
					}
					// (snake.model.BattleRecordingTO) playerId
					case 4: {
						// The last tag 4 read wins.
						playerId = input.ReadString();
						break;
					}
					// (snake.model.BattleRecordingTO) battleResult
					case 5: {
						{
							if (battleResult == null) {
								battleResult = new snake.model.BattleResultTO();
							}
							input.ReadMessage(battleResult);
						};
						break;
					}
					// (snake.model.BattleRecordingTO) playerLevel
					case 6: {
						playerLevel = input.ReadInt32();
						break;
					}
					// (snake.model.BattleRecordingTO) playerExprPoints
					case 7: {
						playerExprPoints = input.ReadInt32();
						break;
					}
				};
			};

		}
		
		#endregion
	}

	/// <summary>
	/// Carries a mapped player id with its rank and points, all int32 varints numbered 1 to 3.
	/// </summary>
	public class BattlePlayerRankTO : IMessage<BattlePlayerRankTO>, IMessage, IEquatable<BattlePlayerRankTO>, IDeepCloneable<BattlePlayerRankTO> {
		public int mappedPlayerId;  // 1
		public int rank;  // 2
		public int points;  // 3
		
		public BattlePlayerRankTO() {
		}

		/**
		 * Methods
		 */
		public BattlePlayerRankTO(BattlePlayerRankTO other) : this() {	
			mappedPlayerId = other.mappedPlayerId;
			rank = other.rank;
			points = other.points;
		}

		public BattlePlayerRankTO Clone() {
			return new BattlePlayerRankTO(this);
		}
		public object CloneMessage() {
			return new BattlePlayerRankTO(this);
		}
		
		public override bool Equals(object other) {
			return Equals(other as BattlePlayerRankTO);
		}

		/**
		 * IEquatable
		 */
		public bool Equals(BattlePlayerRankTO other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (mappedPlayerId != other.mappedPlayerId) return false;
			if (rank != other.rank) return false;
			if (points != other.points) return false;
			return true;
			
		}

		/**
		 * Object (overrides)
		 */
		public override int GetHashCode() {
			// XOR lets equal values cancel: mappedPlayerId 3, rank 3 and points 0 give 1 ^ 3 ^ 3 =
			// 1, the same hash as an all-zero instance, though Equals still tells them apart.
			int hash = 1;
			if (mappedPlayerId != 0) hash ^= mappedPlayerId.GetHashCode();
			if (rank != 0) hash ^= rank.GetHashCode();
			if (points != 0) hash ^= points.GetHashCode();
			return hash;
		}

		/**
		 * Message
		 */
		#region Message
			
		public void WriteTo(CodedOutputStream output) {
			// (snake.model.BattlePlayerRankTO) mappedPlayerId
			if (mappedPlayerId != 0) {
				// (snake.model.BattlePlayerRankTO) mappedPlayerId
				output.WriteTag(1, WireFormat.WireType.Varint);
				output.WriteInt32(mappedPlayerId);
			};
			
			// (snake.model.BattlePlayerRankTO) rank
			if (rank != 0) {
				// (snake.model.BattlePlayerRankTO) rank
				output.WriteTag(2, WireFormat.WireType.Varint);
				output.WriteInt32(rank);
			};

			// (snake.model.BattlePlayerRankTO) points
			if (points != 0) {
				// (snake.model.BattlePlayerRankTO) points
				output.WriteTag(3, WireFormat.WireType.Varint);
				output.WriteInt32(points);
			};

		}
		
		/// <summary>
		/// With rank 1 and points 250 the size is (1 + 1) + (1 + 2) = 5, since 250 is above 127 and
		/// needs two varint bytes.
		/// </summary>
		public int CalculateSize() {
			int size = 0;
			if (mappedPlayerId != 0) {
				size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeInt32Size(mappedPlayerId);
			};
			if (rank != 0) {
				size += CodedOutputStream.ComputeTagSize(2) + CodedOutputStream.ComputeInt32Size(rank);
			};
			if (points != 0) {
				size += CodedOutputStream.ComputeTagSize(3) + CodedOutputStream.ComputeInt32Size(points);
			};

			return size;
		}
		
		public void MergeFrom(BattlePlayerRankTO other) {
			if (other == null) {
				return;
			};
			
			// All three values are overwritten, zeros included.
			mappedPlayerId = other.mappedPlayerId;
			rank = other.rank;
			points = other.points;
		}
		
		public void ReadFrom(CodedInputStream input) {
				uint tag;
				while ((tag = input.ReadTag()) != 0) {
				switch(WireFormat.GetTagFieldNumber(tag)) {
					default:
						input.SkipLastField();
						break;
					// (snake.model.BattlePlayerRankTO) mappedPlayerId
					case 1: {
						mappedPlayerId = input.ReadInt32();
						break;
					}
					// (snake.model.BattlePlayerRankTO) rank
					case 2: {
						rank = input.ReadInt32();
						break;
					}
					// (snake.model.BattlePlayerRankTO) points
					case 3: {
						points = input.ReadInt32();
						break;
					}
				};
			};

		}
		
		#endregion
	}

	/// <summary>
	/// Pairs a team id with battleTeamScore, which uses field number 9; numbers 2 to 8 are not used
	/// by this class.
	/// </summary>
	public class BattleTeamProgressTO : IMessage<BattleTeamProgressTO>, IMessage, IEquatable<BattleTeamProgressTO>, IDeepCloneable<BattleTeamProgressTO> {
		public int teamId;  // 1
		public int battleTeamScore;  // 9
		
		public BattleTeamProgressTO() {
		}

		/**
		 * Methods
		 */
		public BattleTeamProgressTO(BattleTeamProgressTO other) : this() {	
			teamId = other.teamId;
			battleTeamScore = other.battleTeamScore;
		}

		public BattleTeamProgressTO Clone() {
			return new BattleTeamProgressTO(this);
		}
		public object CloneMessage() {
			return new BattleTeamProgressTO(this);
		}
		
		public override bool Equals(object other) {
			return Equals(other as BattleTeamProgressTO);
		}

		/**
		 * IEquatable
		 */
		public bool Equals(BattleTeamProgressTO other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (teamId != other.teamId) return false;
			if (battleTeamScore != other.battleTeamScore) return false;
			return true;
			
		}

		/**
		 * Object (overrides)
		 */
		public override int GetHashCode() {
			int hash = 1;
			if (teamId != 0) hash ^= teamId.GetHashCode();
			if (battleTeamScore != 0) hash ^= battleTeamScore.GetHashCode();
			return hash;
		}

		/**
		 * Message
		 */
		#region Message
			
		public void WriteTo(CodedOutputStream output) {
			// (snake.model.BattleTeamProgressTO) teamId
			if (teamId != 0) {
				// (snake.model.BattleTeamProgressTO) teamId
				output.WriteTag(1, WireFormat.WireType.Varint);
				output.WriteInt32(teamId);
			};
			
			// (snake.model.BattleTeamProgressTO) battleTeamScore
			if (battleTeamScore != 0) {
				// (snake.model.BattleTeamProgressTO) battleTeamScore
				output.WriteTag(9, WireFormat.WireType.Varint);
				// Field 9 still fits a one-byte tag, since 9 << 3 = 72 is below 128; any field
				// number up to 15 does.
				output.WriteInt32(battleTeamScore);
			};
		}
		
		public int CalculateSize() {
			int size = 0;
			if (teamId != 0) {
				size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeInt32Size(teamId);
			};
			if (battleTeamScore != 0) {
				size += CodedOutputStream.ComputeTagSize(9) + CodedOutputStream.ComputeInt32Size(battleTeamScore);
			};
			return size;
		}
		
		public void MergeFrom(BattleTeamProgressTO other) {
			if (other == null) {
				return;
			}
			// Both fields are copied unconditionally, zeros included.
			teamId = other.teamId;
			battleTeamScore = other.battleTeamScore;
		}
		
		public void ReadFrom(CodedInputStream input) {
				uint tag;
				while ((tag = input.ReadTag()) != 0) {
				switch(WireFormat.GetTagFieldNumber(tag)) {
					default:
						// Tags 2 to 8, if present in the input, land here and are skipped.
						input.SkipLastField();
						break;
					// (snake.model.BattleTeamProgressTO) teamId
					case 1: {
						teamId = input.ReadInt32();
						break;
					}

					// (snake.model.BattleTeamProgressTO) battleTeamScore
					case 9: {
						battleTeamScore = input.ReadInt32();
						break;
					}
				};
			};
		}
		
		#endregion
	}

	/// <summary>
	/// Groups a BattleInitTO and a BattleOngoingTO as two nested messages; either may be null and
	/// is then left out of the encoding and the hash.
	/// </summary>
	public class BattleTO : IMessage<BattleTO>, IMessage, IEquatable<BattleTO>, IDeepCloneable<BattleTO> {
		public BattleInitTO initSettings;  // 1
		public BattleOngoingTO progress;  // 2
		
		public BattleTO() {
		}

		/**
		 * Methods
		 */
		public BattleTO(BattleTO other) : this() {	
			// Each part is cloned only when present.
			initSettings = other.initSettings != null ? protobuf.Cloner.Clone(other.initSettings) : null;
			progress = other.progress != null ? protobuf.Cloner.Clone(other.progress) : null;
		}

		public BattleTO Clone() {
			return new BattleTO(this);
		}
		public object CloneMessage() {
			return new BattleTO(this);
		}
		
		public override bool Equals(object other) {
			return Equals(other as BattleTO);
		}

		/**
		 * IEquatable
		 */
		public bool Equals(BattleTO other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (!protobuf.Comparator.Equals(initSettings, other.initSettings)) return false;
			if (!protobuf.Comparator.Equals(progress, other.progress)) return false;
			return true;
			
		}

		/**
		 * Object (overrides)
		 */
		public override int GetHashCode() {
			int hash = 1;
			if (initSettings != null) hash ^= initSettings.GetHashCode();
			if (progress != null) hash ^= progress.GetHashCode();
			return hash;
		}

		/**
		 * Message
		 */
		#region Message
			
		public void WriteTo(CodedOutputStream output) {
			// (snake.model.BattleTO) initSettings
			if (initSettings != null) {
				// (snake.model.BattleTO) initSettings
				output.WriteTag(1, WireFormat.WireType.LengthDelimited);
				output.WriteMessage(initSettings);
			};
			
			// (snake.model.BattleTO) progress
			if (progress != null) {
				// (snake.model.BattleTO) progress
				output.WriteTag(2, WireFormat.WireType.LengthDelimited);
				output.WriteMessage(progress);
			};

		}
		
		/// <summary>
		/// Each nested term is one tag byte plus ComputeMessageSize, which counts the child's
		/// CalculateSize and the varint holding that length.
		/// </summary>
		public int CalculateSize() {
			int size = 0;
			if (initSettings != null) {
				size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeMessageSize(initSettings);
			};
			if (progress != null) {
				size += CodedOutputStream.ComputeTagSize(2) + CodedOutputStream.ComputeMessageSize(progress);
			};

			return size;
		}
		
		public void MergeFrom(BattleTO other) {
			if (other == null) {
				return;
			};
			
			// A null part in other leaves the current part untouched, while a missing part here is
			// created empty and merged into.
			if (other.initSettings != null) {
				if (initSettings == null) {
					initSettings = new snake.model.BattleInitTO();
				}
				initSettings.MergeFrom(other.initSettings);
			};
			if (other.progress != null) {
				if (progress == null) {
					progress = new snake.model.BattleOngoingTO();
				}
				progress.MergeFrom(other.progress);
			};
		}
		
		public void ReadFrom(CodedInputStream input) {
				uint tag;
				while ((tag = input.ReadTag()) != 0) {
				switch(WireFormat.GetTagFieldNumber(tag)) {
					default:
						input.SkipLastField();
						break;
					// (snake.model.BattleTO) initSettings
					case 1: {
						{
							// A second tag 1 merges into the same BattleInitTO instead of starting
							// a new one.
							if (initSettings == null) {
								initSettings = new snake.model.BattleInitTO();
							}
							input.ReadMessage(initSettings);
						};
						break;
					}
					// (snake.model.BattleTO) progress
					case 2: {
						{
							if (progress == null) {
								progress = new snake.model.BattleOngoingTO();
							}
							input.ReadMessage(progress);
						};
						break;
					}
				};
			};

		}
		
		#endregion
	}
}
