/*
 * Config template for the invisible snake spell. It holds only the fields inherited from
 * SpellTemplate and produces an InvisibleSnakeSpellTO through CreateSpellTO. ReadFrom reads twenty
 * shared fields by field number, while WriteSubMessageTo and CalculateSubMessageSize add no bytes
 * of their own. The copy constructor, MergeFrom, Equals and GetHashCode each walk the same twenty
 * fields, so a field added to SpellTemplate must be added to all of them and to ReadFrom. For the
 * stats popup, it supplies the localised description, a cooldown stat and a duration stat.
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
	/// Template for the invisible snake ability; it has no fields of its own, so only the shared
	/// spell template fields take part in copy, equality, hashing and serialization.
	/// </summary>
	public class InvisibleSnakeSpellTemplate : SpellTemplate, 
	IMessage<InvisibleSnakeSpellTemplate>, IEquatable<InvisibleSnakeSpellTemplate>, IDeepCloneable<InvisibleSnakeSpellTemplate>
	{

		public InvisibleSnakeSpellTemplate()
		{
		}

		/// <summary>
		/// Assigns all twenty inherited fields in turn. Each is a string, int, bool or enum, so the
		/// copy holds the same values without sharing any mutable state.
		/// </summary>
		public InvisibleSnakeSpellTemplate(InvisibleSnakeSpellTemplate other) : this()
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
		}

		/// <summary>
		/// Ignores the context, the caster and the aim position, and returns a new
		/// InvisibleSnakeSpellTO with default fields, so every cast starts from the same empty
		/// state.
		/// </summary>
		public override snake.model.spells.SpellTO CreateSpellTO(BattleProcessContext context, snake.model.HeroTO spellCaster, LongPosition aimPosition)
		{
			return new InvisibleSnakeSpellTO();
		}

		/// <summary>
		/// Empty because the invisibility state holds nothing that needs resetting between casts.
		/// </summary>
		public override void ResetSpellTO(BattleProcessContext context, snake.model.HeroTO spellCaster, snake.model.spells.SpellTO spell, LongPosition aimPosition)
		{

		}
		
		public InvisibleSnakeSpellTemplate Clone() {
			return new InvisibleSnakeSpellTemplate(this);
		}
		
		/// <summary>
		/// CloneMessage returns object to fit the base override, while Clone returns the typed
		/// copy; both go through the copy constructor.
		/// </summary>
		public override object CloneMessage() {
			return new InvisibleSnakeSpellTemplate(this);
		}

		public override bool Equals(object other) {
			return Equals(other as InvisibleSnakeSpellTemplate);
		}

		public bool Equals(InvisibleSnakeSpellTemplate other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			// Compares all twenty fields in the same order as the copy constructor: strings go
			// through Comparator.Equals and the rest through !=.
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

			return true;
		}
		
		public override int GetHashCode() {
			int hash = 1;
			// Default values (null or empty strings, zeros, false) add nothing to the XOR, so a
			// template with every field at its default hashes to 1.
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
			return hash;
		}
		
		/// <summary>
		/// This class has no extra fields to serialize, so nothing is written here and the matching
		/// size is 0.
		/// </summary>
		public override void WriteSubMessageTo(CodedOutputStream output) {
		}

		public override int CalculateSubMessageSize() {
			int size = 0;
			return size;
		}

		public void MergeFrom(InvisibleSnakeSpellTemplate other) {
			if (other == null) {
				return;
			}
			// Every field is overwritten from other, so defaults in other replace the values here
			// rather than being ignored.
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
		}

		/// <summary>
		/// Reads until ReadTag returns 0; if a field is repeated in the input, the last value wins.
		/// </summary>
		public override void ReadFrom(pb::CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				// Cases match on the field number only. Numbers 2, 3 and 7 have no case and are
				// skipped, and the order in which the cases are listed does not matter.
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
						// The enum is cast from the raw number without a range check, so an
						// unknown value is kept as an undefined SpellTargetType.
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
						// The value is read as a varint, and any nonzero value gives true.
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
                }
			}
		}

		/// <summary>
		/// Config and level are not used, so the text, looked up by id, is the same at every level.
		/// </summary>
		public override string GetDescription(GameConfig config, LocalisationRepository localisationRepository, int level)
		{
			return localisationRepository.GetSpellDescription(id);
		}

		/// <summary>
		/// Builds a new list on each call, with the cooldown stat first and the duration stat
		/// second; only the duration stat receives the level.
		/// </summary>
		public override List<SpellViewStat> GetStats(GameConfig config, LocalisationRepository localisationRepository, int level)
		{
			return new List<SpellViewStat>()
			{
				GetCooldownStat(config, localisationRepository),
				GetDurationStat(config, localisationRepository, level),
			};
		}
	}
}
