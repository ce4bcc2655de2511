/*
 * Holds the settings of a roll-and-bounce spell, which are the common SpellTemplate values plus
 * seven values of its own, and turns them into per-cast RollAndBounceSpellTO state. CreateSpellTO
 * builds fresh state, and ResetSpellTO returns an existing state object to its starting values so
 * it can be reused. ReadFrom parses both the shared protobuf fields and the own fields.
 * WriteSubMessageTo and CalculateSubMessageSize cover only the own fields, numbered 101 and up,
 * and must test the same conditions so that the computed size matches the bytes written.
 * GetDescription and GetStats look up level-specific RollAndBounceSpellStats from GameConfig to
 * build text for display.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using Google.Protobuf.Collections;
using UnityEngine;
using protobuf;
using snake.model.spells;
using snake.model;
using pb = global::Google.Protobuf;

namespace snake.gameconfig.spells
{
	/// <summary>
	/// Equality, hashing, copying and merging all cover the base fields and the seven own fields. A
	/// field added here has to be added to each of them and to the wire methods, or copies will
	/// stop comparing equal to their source.
	/// </summary>
	public class RollAndBounceSpellTemplate : SpellTemplate, 
	IMessage<RollAndBounceSpellTemplate>, IEquatable<RollAndBounceSpellTemplate>, IDeepCloneable<RollAndBounceSpellTemplate>
	{
		
		/// <summary>
		/// Each own field has a protobuf field number from 101 upward, as listed in ReadFrom, and
		/// an int field holding zero is left out when writing.
		/// </summary>
		public int bounceIntervalTicks;

		public int beginAnimationTicks;

		public int endAnimationMS;

		public int maxBounces;

		public string heroReplacePrefab;

		public int blickingBeforeEndDurationMS;

		public int noCollisionTicksAfter;

		public RollAndBounceSpellTemplate()
		{
		}

		/// <summary>
		/// Copies each field one by one. Strings are shared by reference, which is harmless because
		/// C# strings are immutable.
		/// </summary>
		public RollAndBounceSpellTemplate(RollAndBounceSpellTemplate other) : this()
		{
			id = other.id;
			spritesheet = other.spritesheet;
			durationTicks = other.durationTicks;
			castDelayTicks = other.castDelayTicks;
			affectAreaWidth = other.affectAreaWidth;
			affectAreaHeight = other.affectAreaHeight;
			targetType = other.targetType;
			spellVFX = other.spellVFX;
			spellVFXDurationMS = other.spellVFXDurationMS;
			spellApplyDelayInTicks = other.spellApplyDelayInTicks;
			castAreaWidth = other.castAreaWidth;
			castAreaHeight = other.castAreaHeight;
			castAreaViewOffsetY = other.castAreaViewOffsetY;
			castAreaViewOffsetX = other.castAreaViewOffsetX;
			castAreaViewPrefab = other.castAreaViewPrefab;
			cooldownTicks = other.cooldownTicks;
			boostedCooldownTicks = other.boostedCooldownTicks;
			canAim = other.canAim;
			rank = other.rank;
			manualAimExtraRange = other.manualAimExtraRange;
			bounceIntervalTicks = other.bounceIntervalTicks;
			beginAnimationTicks = other.beginAnimationTicks;
			endAnimationMS = other.endAnimationMS;
			maxBounces = other.maxBounces;
			heroReplacePrefab = other.heroReplacePrefab;
			blickingBeforeEndDurationMS = other.blickingBeforeEndDurationMS;
			noCollisionTicksAfter = other.noCollisionTicksAfter;
		}

		/// <summary>
		/// The context, caster and aim position are not used. Each cast starts with zero bounces
		/// and nextTickToBecomeAvailable at 0, and any field not set here keeps whatever
		/// RollAndBounceSpellTO gives it by default.
		/// </summary>
		public override snake.model.spells.SpellTO CreateSpellTO(BattleProcessContext context, snake.model.HeroTO spellCaster, LongPosition aimPosition)
		{
			return new RollAndBounceSpellTO()
			{
				currentNumberOfBounces = 0,
				nextTickToBecomeAvailable = 0
			};
		}

		public override void ResetSpellTO(BattleProcessContext context, snake.model.HeroTO spellCaster, snake.model.spells.SpellTO spell, LongPosition aimPosition)
		{

			// A SpellTO of any other type makes the cast yield null, so the method returns without
			// changing anything and without throwing.
			RollAndBounceSpellTO spellTO = spell as RollAndBounceSpellTO;
			if (spellTO != null)
			{
				spellTO.currentNumberOfBounces = 0;
				spellTO.nextTickToBecomeAvailable = 0;
				spellTO.speedBoostEndTick = 0;
				// The existing collection is cleared in place rather than replaced, so any other
				// holder of a reference to it also sees it empty.
				spellTO.heroesToHideSnakeIndexes.Clear();
				spellTO.areSpellEffectsApplied = false;
				spellTO.isBlinking = false;
			    spellTO.rollingHeroOriginalPrefab = null;
			}
		}
		
		/// <summary>
		/// Returns a field-by-field copy typed as this class, for callers that know the concrete
		/// type.
		/// </summary>
		public RollAndBounceSpellTemplate Clone() {
			return new RollAndBounceSpellTemplate(this);
		}
		
		/// <summary>
		/// Returns the same kind of copy as an object, for callers that only hold the base type.
		/// </summary>
		public override object CloneMessage() {
			return new RollAndBounceSpellTemplate(this);
		}

		/// <summary>
		/// An object of any other type, including a plain SpellTemplate or another subclass,
		/// becomes null through the cast and therefore compares unequal.
		/// </summary>
		public override bool Equals(object other) {
			return Equals(other as RollAndBounceSpellTemplate);
		}

		public bool Equals(RollAndBounceSpellTemplate other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			// String fields go through Comparator.Equals, while numbers, the enum and the bool are
			// compared directly.
			if (!Comparator.Equals(id, other.id)) return false;
			if (!Comparator.Equals(spritesheet, other.spritesheet)) return false;
			if (durationTicks != other.durationTicks) return false;
			if (castDelayTicks != other.castDelayTicks) return false;
			if (affectAreaWidth != other.affectAreaWidth) return false;
			if (affectAreaHeight != other.affectAreaHeight) return false;
			if (targetType != other.targetType) return false;
			if (!Comparator.Equals(spellVFX, other.spellVFX)) return false;
			if (spellVFXDurationMS != other.spellVFXDurationMS) return false;
			if (spellApplyDelayInTicks != other.spellApplyDelayInTicks) return false;
			if (castAreaWidth != other.castAreaWidth) return false;
			if (castAreaHeight != other.castAreaHeight) return false;
			if (castAreaViewOffsetY != other.castAreaViewOffsetY) return false;
			if (castAreaViewOffsetX != other.castAreaViewOffsetX) return false;
			if (!Comparator.Equals(castAreaViewPrefab, other.castAreaViewPrefab)) return false;
			if (cooldownTicks != other.cooldownTicks) return false;
			if (boostedCooldownTicks != other.boostedCooldownTicks) return false;
			if (canAim != other.canAim) return false;
			if (rank != other.rank) return false;
			if (manualAimExtraRange != other.manualAimExtraRange) return false;
			if (bounceIntervalTicks != other.bounceIntervalTicks) return false;
			if (beginAnimationTicks != other.beginAnimationTicks) return false;
			if (endAnimationMS != other.endAnimationMS) return false;
			if (maxBounces != other.maxBounces) return false;
			if(!Comparator.Equals(heroReplacePrefab, other.heroReplacePrefab)) return false;
			if (blickingBeforeEndDurationMS != other.blickingBeforeEndDurationMS) return false;
			if (noCollisionTicksAfter != other.noCollisionTicksAfter) return false;

			return true;
		}
		
		/// <summary>
		/// XORs the hashes of the non-default fields into a seed of 1, so a zero int, a false bool,
		/// or a null or empty string adds nothing. Example: with only durationTicks = 5 set, the
		/// hash is 1 ^ 5 = 4, because int.GetHashCode returns the value itself.
		/// </summary>
		public override int GetHashCode() {
			int hash = 1;
			if (id != null && id.Length != 0) hash ^= id.GetHashCode();
			if (spritesheet != null && spritesheet.Length != 0) hash ^= spritesheet.GetHashCode();
			if (durationTicks != 0) hash ^= durationTicks.GetHashCode();
			if (castDelayTicks != 0) hash ^= castDelayTicks.GetHashCode();
			if (affectAreaWidth != 0) hash ^= affectAreaWidth.GetHashCode();
			if (affectAreaHeight != 0) hash ^= affectAreaHeight.GetHashCode();
			if (targetType != 0) hash ^= targetType.GetHashCode();
			if (spellVFX != null && spellVFX.Length != 0) hash ^= spellVFX.GetHashCode();
			if (spellVFXDurationMS != 0) hash ^= spellVFXDurationMS.GetHashCode();
			if (spellApplyDelayInTicks != 0) hash ^= spellApplyDelayInTicks.GetHashCode();
			if (castAreaWidth != 0) hash ^= castAreaWidth.GetHashCode();
			if (castAreaHeight != 0) hash ^= castAreaHeight.GetHashCode();
			if (castAreaViewOffsetY != 0) hash ^= castAreaViewOffsetY.GetHashCode();
			if (castAreaViewOffsetX != 0) hash ^= castAreaViewOffsetX.GetHashCode();
			if (castAreaViewPrefab != null && castAreaViewPrefab.Length != 0) hash ^= castAreaViewPrefab.GetHashCode();
			if (cooldownTicks != 0) hash ^= cooldownTicks.GetHashCode();
			if (boostedCooldownTicks != 0) hash ^= boostedCooldownTicks.GetHashCode();
			if (canAim != false) hash ^= canAim.GetHashCode();
			if (rank != 0) hash ^= rank.GetHashCode();
			if (manualAimExtraRange != 0) hash ^= manualAimExtraRange.GetHashCode();
			if (bounceIntervalTicks != 0) hash ^= bounceIntervalTicks.GetHashCode();
			if (beginAnimationTicks != 0) hash ^= beginAnimationTicks.GetHashCode();
			if (endAnimationMS != 0) hash ^= endAnimationMS.GetHashCode();
			if (maxBounces != 0) hash ^= maxBounces.GetHashCode();
			if (heroReplacePrefab != null && heroReplacePrefab.Length != 0) hash ^= heroReplacePrefab.GetHashCode();
			if (blickingBeforeEndDurationMS != 0) hash ^= blickingBeforeEndDurationMS.GetHashCode();
			if (noCollisionTicksAfter != 0) hash ^= noCollisionTicksAfter.GetHashCode();
			return hash;
		}
		
		/// <summary>
		/// Writes only this class's own fields. The order, with 106 ahead of 105, does not matter
		/// to ReadFrom, which dispatches on each tag's field number.
		/// </summary>
		public override void WriteSubMessageTo(CodedOutputStream output) {
			if (bounceIntervalTicks != 0) {
				output.WriteTag(101, WireFormat.WireType.Varint);
				output.WriteInt32(bounceIntervalTicks);
			}
			if (beginAnimationTicks != 0) {
				output.WriteTag(103, WireFormat.WireType.Varint);
				output.WriteInt32(beginAnimationTicks);
			}
			if (endAnimationMS != 0) {
				output.WriteTag(104, WireFormat.WireType.Varint);
				output.WriteInt32(endAnimationMS);
			}
			if (maxBounces != 0) {
				output.WriteTag(106, WireFormat.WireType.Varint);
				output.WriteInt32(maxBounces);
			}
			// Unlike the int fields, this string is written whenever it is non-null, so an empty
			// string still goes on the wire. The hash, by contrast, treats an empty string like
			// null.
			if (heroReplacePrefab != null) {
				output.WriteTag(105, WireFormat.WireType.LengthDelimited);
				output.WriteString(heroReplacePrefab);
			}
			if (blickingBeforeEndDurationMS != 0) {
				output.WriteTag(107, WireFormat.WireType.Varint);
				output.WriteInt32(blickingBeforeEndDurationMS);
			}
			if (noCollisionTicksAfter != 0) {
				output.WriteTag(108, WireFormat.WireType.Varint);
				output.WriteInt32(noCollisionTicksAfter);
			}
		}

		/// <summary>
		/// Each tag costs 2 bytes because field numbers from 16 to 2047 need a two-byte varint tag;
		/// for example, field 101 with varint wire type gives tag 808. Example: bounceIntervalTicks
		/// = 5 adds 2 + 1 = 3 bytes, while a negative int32 takes 10 value bytes, for 12 in total.
		/// </summary>
		public override int CalculateSubMessageSize() {
			int size = 0;
			if (bounceIntervalTicks != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(bounceIntervalTicks);
			}
			if (beginAnimationTicks != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(beginAnimationTicks);
			}
			if (endAnimationMS != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(endAnimationMS);
			}
			if (maxBounces != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(maxBounces);
			}
			// ComputeStringSize counts the length prefix as well as the UTF-8 bytes, matching what
			// WriteString emits.
			if (heroReplacePrefab != null) {
				size += 2 + pb::CodedOutputStream.ComputeStringSize(heroReplacePrefab);
			}
			if (blickingBeforeEndDurationMS != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(blickingBeforeEndDurationMS);
			}
			if (noCollisionTicksAfter != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(noCollisionTicksAfter);
			}
			return size;
		}

		/// <summary>
		/// Unlike an ordinary protobuf merge, every field is overwritten, including zero and null
		/// values from other, so the result is a copy of other rather than a combination. A null
		/// other leaves this object unchanged.
		/// </summary>
		public void MergeFrom(RollAndBounceSpellTemplate other) {
			if (other == null) {
				return;
			}
			id = other.id;
			spritesheet = other.spritesheet;
			durationTicks = other.durationTicks;
			castDelayTicks = other.castDelayTicks;
			affectAreaWidth = other.affectAreaWidth;
			affectAreaHeight = other.affectAreaHeight;
			targetType = other.targetType;
			spellVFX = other.spellVFX;
			spellVFXDurationMS = other.spellVFXDurationMS;
			spellApplyDelayInTicks = other.spellApplyDelayInTicks;
			castAreaWidth = other.castAreaWidth;
			castAreaHeight = other.castAreaHeight;
			castAreaViewOffsetY = other.castAreaViewOffsetY;
			castAreaViewOffsetX = other.castAreaViewOffsetX;
			castAreaViewPrefab = other.castAreaViewPrefab;
			cooldownTicks = other.cooldownTicks;
			boostedCooldownTicks = other.boostedCooldownTicks;
			canAim = other.canAim;
			rank = other.rank;
			manualAimExtraRange = other.manualAimExtraRange;
			bounceIntervalTicks = other.bounceIntervalTicks;
			beginAnimationTicks = other.beginAnimationTicks;
			endAnimationMS = other.endAnimationMS;
			maxBounces = other.maxBounces;
			heroReplacePrefab = other.heroReplacePrefab;
			blickingBeforeEndDurationMS = other.blickingBeforeEndDurationMS;
			noCollisionTicksAfter = other.noCollisionTicksAfter;
		}

		/// <summary>
		/// Reads tags until ReadTag returns 0 at the end of the input. Fields absent from the
		/// stream keep their current values, and a field that appears twice keeps the last value
		/// read. Any field number not listed is skipped with SkipLastField, so input carrying extra
		/// fields still parses.
		/// </summary>
		public override void ReadFrom(pb::CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch(WireFormat.GetTagFieldNumber(tag)) {
					default:
						input.SkipLastField();
						break;
					case 1: {
						id = input.ReadString();
						break;
					}
					case 6: {
						spritesheet = input.ReadString();
						break;
					}
					case 8: {
						durationTicks = input.ReadInt32();
						break;
					}
					case 9: {
						castDelayTicks = input.ReadInt32();
						break;
					}
					case 10: {
						affectAreaWidth = input.ReadInt32();
						break;
					}
					case 11: {
						affectAreaHeight = input.ReadInt32();
						break;
					}
					case 12: {
						// The raw enum number is cast straight to SpellTargetType.
						targetType = (SpellTargetType) input.ReadEnum();
						break;
					}
					case 13: {
						spellVFX = input.ReadString();
						break;
					}
					case 14: {
						spellVFXDurationMS = input.ReadInt32();
						break;
					}
					case 15: {
						spellApplyDelayInTicks = input.ReadInt32();
						break;
					}
					case 4: {
						castAreaWidth = input.ReadInt32();
						break;
					}
					case 5: {
						castAreaHeight = input.ReadInt32();
						break;
					}
					case 16: {
						castAreaViewOffsetY = input.ReadInt32();
						break;
					}
					case 17: {
						castAreaViewOffsetX = input.ReadInt32();
						break;
					}
					case 18: {
						castAreaViewPrefab = input.ReadString();
						break;
					}
					case 19: {
						cooldownTicks = input.ReadInt32();
						break;
					}
					case 20: {
						boostedCooldownTicks = input.ReadInt32();
						break;
					}
					case 21: {
						canAim = input.ReadBool();
						break;
					}
					case 22: {
						rank = input.ReadInt32();
						break;
					}
					case 23: {
						manualAimExtraRange = input.ReadInt32();
						break;
					}
					// Numbers 101 and up are this class's own fields and match the tags that
					// WriteSubMessageTo writes.
					case 101: {
						bounceIntervalTicks = input.ReadInt32();
						break;
					}
					
					case 103:
						{
							beginAnimationTicks = input.ReadInt32();
							break;
						}
					case 104:
						{
							endAnimationMS = input.ReadInt32();
						break;
				    }
					case 106:
						{
							maxBounces = input.ReadInt32();
							break;
						}
					case 105:
						{
							heroReplacePrefab = input.ReadString();
							break;
						}
					case 107:
						{
							blickingBeforeEndDurationMS = input.ReadInt32();
							break;
						}
					case 108:
						{
							noCollisionTicksAfter = input.ReadInt32();
							break;
						}
                }
			}
		}

		/// <summary>
		/// Returns an empty string when the stats for this id and level are missing or are not
		/// RollAndBounceSpellStats. Otherwise the localised description serves as a format string,
		/// and its {0} placeholder receives damageOnCollision.
		/// </summary>
		public override string GetDescription(GameConfig config, LocalisationRepository localisationRepository, int level)
		{
			var stats = config.GetSpellStats(id, level) as RollAndBounceSpellStats;
			if (stats == null)
			{
				return string.Empty;
			}
			string desc = localisationRepository.GetSpellDescription(id);
			return String.Format(desc, stats.damageOnCollision);
		}

		/// <summary>
		/// Rows come out in a fixed order: cooldown, then duration for the given level, then the
		/// collision damage taken from that level's RollAndBounceSpellStats under the
		/// Damage_SpellStat translation key.
		/// </summary>
		public override List<SpellViewStat> GetStats(GameConfig config, LocalisationRepository localisationRepository, int level)
		{
			List<SpellViewStat> stats = new List<SpellViewStat>();
			stats.Add(GetCooldownStat(config, localisationRepository));
			stats.Add(GetDurationStat(config, localisationRepository, level));
			var rollStats = config.GetSpellStats(id, level) as RollAndBounceSpellStats;
			SpellViewStat damageStat = new SpellViewStat(localisationRepository.GetTranslation("Damage_SpellStat"), rollStats.damageOnCollision);
			stats.Add(damageStat);

			return stats;
		}
	}
}
