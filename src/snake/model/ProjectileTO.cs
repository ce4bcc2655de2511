/*
 * Encodes a projectile's ids, two LongPosition vectors, timing, damage, type and a list of hero
 * ids as a protobuf message with field numbers 1 to 15. WriteTo and CalculateSize walk the same
 * fields in the same order and skip the same defaults, so the size matches the bytes written.
 * ReadFrom maps each field number back. The repeated hero-id field goes through the shared
 * continueToHeroIdsMeta in all three methods. MergeFrom and ReadFrom both update in place, so a
 * reused instance keeps its earlier list entries and its nested position objects.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using protobuf;
using snake.gameconfig;

namespace snake.model {
	[System.SerializableAttribute()]
	public class ProjectileTO : Google.Protobuf.IMessage<ProjectileTO> {
		public int projectileId;
		public string templateId;
		public int mappedPlayerId;
		public snake.gameconfig.LongPosition position;
		public snake.gameconfig.LongPosition direction;
		public int ticks;
		public int damage;
		public snake.gameconfig.ProjectileType projectileType;
		public int currentFollowingHeroId;
		public bool affectsDestructableObstacles;
		public int spellLevel;
		public int periodicEffectId;
		public int nextCollisionActiveTick;
		public int damageRadius;
		/// <summary>
		/// Starts as an empty list rather than null, so ReadFrom and MergeFrom can append to it
		/// straight away.
		/// </summary>
		public List<int> continueToHeroIds = new List<int>();

		public ProjectileTO() {}
		public ProjectileTO(ProjectileTO other)
				: this() {
			projectileId = other.projectileId;
			templateId = other.templateId;
			mappedPlayerId = other.mappedPlayerId;
			// Each position goes through Cloner only when it is present, and null stays null.
			position = other.position != null ? protobuf.Cloner.Clone(other.position) : null;
			direction = other.direction != null ? protobuf.Cloner.Clone(other.direction) : null;
			ticks = other.ticks;
			damage = other.damage;
			projectileType = other.projectileType;
			// The list field is replaced here rather than appended to, so the initializer's empty
			// list is dropped.
			continueToHeroIds = protobuf.Cloner.CloneImmutables(other.continueToHeroIds);
			currentFollowingHeroId = other.currentFollowingHeroId;
			affectsDestructableObstacles = other.affectsDestructableObstacles;
			spellLevel = other.spellLevel;
			periodicEffectId = other.periodicEffectId;
			nextCollisionActiveTick = other.nextCollisionActiveTick;
			damageRadius = other.damageRadius;
		}

		/// <summary>
		/// Shared by WriteTo, CalculateSize and ReadFrom, so all three use field number 9, the
		/// varint wire type and the same int codec for the list.
		/// </summary>
		public static protobuf.FieldMeta<int> continueToHeroIdsMeta = new protobuf.FieldMeta<int>(false,
			9,WireFormat.WireType.Varint,new protobuf.Int32MessageCodec());
		public ProjectileTO Clone() {
			return new ProjectileTO(this);
		}

		public object CloneMessage() {
			return new ProjectileTO(this);
		}

		public override bool Equals(object other) {
			return Equals(other as ProjectileTO);
		}

		public bool Equals(ProjectileTO other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (projectileId != other.projectileId) return false;
			// String != compares content, so equal ids that were read separately still match.
			if (templateId != other.templateId) return false;
			if (mappedPlayerId != other.mappedPlayerId) return false;
			if (!protobuf.Comparator.Equals(position, other.position)) return false;
			if (!protobuf.Comparator.Equals(direction, other.direction)) return false;
			if (ticks != other.ticks) return false;
			if (damage != other.damage) return false;
			if (projectileType != other.projectileType) return false;
			// Lists compare by content, and the hash below is built from the list's content too.
			if (!protobuf.Comparator.Equals(continueToHeroIds, other.continueToHeroIds)) return false;
			if (currentFollowingHeroId != other.currentFollowingHeroId) return false;
			if (affectsDestructableObstacles != other.affectsDestructableObstacles) return false;
			if (spellLevel != other.spellLevel) return false;
			if (periodicEffectId != other.periodicEffectId) return false;
			if (nextCollisionActiveTick != other.nextCollisionActiveTick) return false;
			if (damageRadius != other.damageRadius) return false;
			return true;
		}

		public override int GetHashCode() {
			int hash = 1;
			if (projectileId != 0) hash ^= projectileId.GetHashCode();
			// Both null and empty templateId skip this step, but WriteTo tests only for null and
			// still writes an empty string.
			if (templateId != null && templateId.Length != 0) hash ^= templateId.GetHashCode();
			if (mappedPlayerId != 0) hash ^= mappedPlayerId.GetHashCode();
			if (position != null) hash ^= position.GetHashCode();
			if (direction != null) hash ^= direction.GetHashCode();
			if (ticks != 0) hash ^= ticks.GetHashCode();
			if (damage != 0) hash ^= damage.GetHashCode();
			// NORMAL is treated as the default here and in WriteTo and CalculateSize, so it is
			// neither hashed nor written.
			if (projectileType != global::snake.gameconfig.ProjectileType.NORMAL) hash ^= projectileType.GetHashCode();
			// Each id in the list is mixed in, in order.
			hash ^= protobuf.Comparator.GetHashCode(continueToHeroIds);
			if (currentFollowingHeroId != 0) hash ^= currentFollowingHeroId.GetHashCode();
			if (affectsDestructableObstacles != false) hash ^= affectsDestructableObstacles.GetHashCode();
			if (spellLevel != 0) hash ^= spellLevel.GetHashCode();
			if (periodicEffectId != 0) hash ^= periodicEffectId.GetHashCode();
			if (nextCollisionActiveTick != 0) hash ^= nextCollisionActiveTick.GetHashCode();
			if (damageRadius != 0) hash ^= damageRadius.GetHashCode();
			return hash;
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output) {
			if (projectileId != 0) {
				// 8 is field 1 as a varint, 18 is field 2 length-delimited, 34 and 42 are the
				// nested positions, and 120 is field 15 as a varint.
				output.WriteRawTag(8);
				output.WriteInt32(projectileId);
			}
			// An empty templateId is still written, as tag 18 followed by a zero length.
			if (templateId != null) {
				output.WriteRawTag(18);
				output.WriteString(templateId);
			}
			if (mappedPlayerId != 0) {
				output.WriteRawTag(24);
				output.WriteInt32(mappedPlayerId);
			}
			if (position != null) {
				output.WriteRawTag(34);
				output.WriteMessage(position);
			}
			if (direction != null) {
				output.WriteRawTag(42);
				output.WriteMessage(direction);
			}
			if (ticks != 0) {
				output.WriteRawTag(48);
				output.WriteInt32(ticks);
			}
			if (damage != 0) {
				output.WriteRawTag(56);
				output.WriteInt32(damage);
			}
			if (projectileType != global::snake.gameconfig.ProjectileType.NORMAL) {
				output.WriteRawTag(64);
				output.WriteEnum((int) projectileType);
			}
			// Field 9 is written between fields 8 and 10, which keeps the output in field-number
			// order.
			protobuf.FieldCodec.WriteTo(output, continueToHeroIdsMeta, continueToHeroIds);
			if (currentFollowingHeroId != 0) {
				output.WriteRawTag(80);
				output.WriteInt32(currentFollowingHeroId);
			}
			if (affectsDestructableObstacles != false) {
				output.WriteRawTag(88);
				output.WriteBool(affectsDestructableObstacles);
			}
			if (spellLevel != 0) {
				output.WriteRawTag(96);
				output.WriteInt32(spellLevel);
			}
			if (periodicEffectId != 0) {
				output.WriteRawTag(104);
				output.WriteInt32(periodicEffectId);
			}
			if (nextCollisionActiveTick != 0) {
				output.WriteRawTag(112);
				output.WriteInt32(nextCollisionActiveTick);
			}
			if (damageRadius != 0) {
				output.WriteRawTag(120);
				output.WriteInt32(damageRadius);
			}
		}

		public int CalculateSize() {
			int size = 0;
			if (projectileId != 0) {
				// Each tag is one byte because every field number here is at most 15; a field 16
				// would need a two-byte tag and a change to these 1 + terms.
				size += 1 + CodedOutputStream.ComputeInt32Size(projectileId);
			}
			if (templateId != null) {
				// ComputeStringSize covers the length prefix and the UTF-8 bytes, so a
				// three-letter ASCII id costs 1 + 1 + 3 = 5 bytes.
				size += 1 + CodedOutputStream.ComputeStringSize(templateId);
			}
			if (mappedPlayerId != 0) {
				size += 1 + CodedOutputStream.ComputeInt32Size(mappedPlayerId);
			}
			if (position != null) {
				// ComputeMessageSize includes the nested length prefix that WriteMessage emits.
				size += 1 + CodedOutputStream.ComputeMessageSize(position);
			}
			if (direction != null) {
				size += 1 + CodedOutputStream.ComputeMessageSize(direction);
			}
			if (ticks != 0) {
				size += 1 + CodedOutputStream.ComputeInt32Size(ticks);
			}
			if (damage != 0) {
				size += 1 + CodedOutputStream.ComputeInt32Size(damage);
			}
			if (projectileType != global::snake.gameconfig.ProjectileType.NORMAL) {
				size += 1 + CodedOutputStream.ComputeEnumSize((int) projectileType);
			}
			size += protobuf.FieldCodec.CalculateSize(continueToHeroIdsMeta, continueToHeroIds);
			if (currentFollowingHeroId != 0) {
				size += 1 + CodedOutputStream.ComputeInt32Size(currentFollowingHeroId);
			}
			if (affectsDestructableObstacles != false) {
				// One tag byte plus one byte for the bool.
				size += 1 + 1;
			}
			if (spellLevel != 0) {
				size += 1 + CodedOutputStream.ComputeInt32Size(spellLevel);
			}
			if (periodicEffectId != 0) {
				size += 1 + CodedOutputStream.ComputeInt32Size(periodicEffectId);
			}
			if (nextCollisionActiveTick != 0) {
				size += 1 + CodedOutputStream.ComputeInt32Size(nextCollisionActiveTick);
			}
			if (damageRadius != 0) {
				size += 1 + CodedOutputStream.ComputeInt32Size(damageRadius);
			}
			return size;
		}

		public void MergeFrom(ProjectileTO other) {
			if (other == null) {
				return;
			}
			projectileId = other.projectileId;
			// Scalars and the string are overwritten even when other holds zero or null, while
			// nested positions merge into the existing objects.
			templateId = other.templateId;
			mappedPlayerId = other.mappedPlayerId;
			// A null position on other leaves this one unchanged; otherwise any existing position
			// is merged into rather than replaced.
			if (other.position != null) {
				if (position == null) {
					position = new snake.gameconfig.LongPosition();
				}
				position.MergeFrom(other.position);
			}
			if (other.direction != null) {
				if (direction == null) {
					direction = new snake.gameconfig.LongPosition();
				}
				direction.MergeFrom(other.direction);
			}
			ticks = other.ticks;
			damage = other.damage;
			projectileType = other.projectileType;
			// The list is appended to, not replaced: merging [2] into [1] gives [1, 2].
			this.continueToHeroIds.AddRange(other.continueToHeroIds);
			currentFollowingHeroId = other.currentFollowingHeroId;
			affectsDestructableObstacles = other.affectsDestructableObstacles;
			spellLevel = other.spellLevel;
			periodicEffectId = other.periodicEffectId;
			nextCollisionActiveTick = other.nextCollisionActiveTick;
			damageRadius = other.damageRadius;
		}

		public void ReadFrom(Google.Protobuf.CodedInputStream input) {
			uint tag;
			// Loops until ReadTag returns 0 at the end of input; unlisted field numbers are
			// skipped, and a scalar seen twice keeps its last value.
			while ((tag = input.ReadTag()) != 0) {
				switch (WireFormat.GetTagFieldNumber(tag)) {
					default:
						input.SkipLastField();
						break;
					case 1: {
						projectileId = input.ReadInt32();
						break;
					}
					case 2: {
						templateId = input.ReadString();
						break;
					}
					case 3: {
						mappedPlayerId = input.ReadInt32();
						break;
					}
					case 4: {
						// An existing position is read into in place, so ReadFrom on a reused
						// instance builds on the old object.
						if (position == null) {
							position = new snake.gameconfig.LongPosition();
						}
						input.ReadMessage(position);
						break;
					}
					case 5: {
						if (direction == null) {
							direction = new snake.gameconfig.LongPosition();
						}
						input.ReadMessage(direction);
						break;
					}
					case 6: {
						ticks = input.ReadInt32();
						break;
					}
					case 7: {
						damage = input.ReadInt32();
						break;
					}
					case 8: {
						// The raw int is cast with no range check, so a number with no matching
						// enum member is kept as it is.
						projectileType = (global::snake.gameconfig.ProjectileType) input.ReadEnum();
						break;
					}
					case 9: {
						// ReadInto hands each decoded value to the callback, which appends it, so
						// ids from every field-9 entry pile up after any ids already in the list.
						protobuf.FieldCodec.ReadInto(input, continueToHeroIdsMeta, new System.Action<int>((v) => {
							continueToHeroIds.Add(v);
						}));
						break;
					}
					case 10: {
						currentFollowingHeroId = input.ReadInt32();
						break;
					}
					case 11: {
						affectsDestructableObstacles = input.ReadBool();
						break;
					}
					case 12: {
						spellLevel = input.ReadInt32();
						break;
					}
					case 13: {
						periodicEffectId = input.ReadInt32();
						break;
					}
					case 14: {
						nextCollisionActiveTick = input.ReadInt32();
						break;
					}
					case 15: {
						damageRadius = input.ReadInt32();
						break;
					}
				}
			}
		}
	}

}
