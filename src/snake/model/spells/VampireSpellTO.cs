/*
 * Runs a one-shot area spell and carries its state as a protobuf message. On the tick where
 * remainingTicks still equals the configured duration, UpdateSpell finds the caster, gathers enemy
 * heroes overlapping a circle around it, queues visual events, and hands a vampire effect to the
 * periodic effect service, which schedules its later runs. The rest of the class copies, compares,
 * merges and parses the eight spell fields it inherits from SpellTO. It adds no serialized fields
 * of its own.
 */
using System.Collections.Generic;
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.gameconfig.spells;
using snake.model.effects;

namespace snake.model.spells
{
	public class VampireSpellTO : SpellTO, IMessage<VampireSpellTO>
	{

		public VampireSpellTO ()
		{
		}

		/// <summary>
		/// Field-by-field copy used by both Clone and CloneMessage. Every field is a number or a
		/// string, so nothing nested needs deep cloning.
		/// </summary>
		public VampireSpellTO (VampireSpellTO other) : this()
		{
			remainingTicks = other.remainingTicks;
			templateId = other.templateId;
			mappedOwnerPlayerId = other.mappedOwnerPlayerId;
			spellCasterHeroTemplateId = other.spellCasterHeroTemplateId;
			spellCasterHeroId = other.spellCasterHeroId;
			spellCasterSnakeId = other.spellCasterSnakeId;
			spellTriggeredAtTick = other.spellTriggeredAtTick;
			spellLevel = other.spellLevel;
		}

		/// <summary>
		/// Both `as` casts yield null for a missing entry or for a template or stats object of
		/// another spell type, and in either case the tick does nothing.
		/// </summary>
		protected override void UpdateSpell (BattleProcessContext context)
		{
			VampireSpellTemplate template = context.repositoryFactory.battleConfigHandler.config.GetSpellTemplate(this.templateId) as VampireSpellTemplate;
			if (template == null)
				return;
			
			// Stats are looked up per spellLevel, so the duration used by the next check can
			// differ between levels. For example, with a duration of 10, the body runs only while
			// remainingTicks is 10.
			VampireSpellStats stats = context.repositoryFactory.battleConfigHandler.config.GetSpellStats(this.templateId, this.spellLevel) as VampireSpellStats;
			if (stats == null)
				return;

			//activate vampire only on first tick
			if (this.remainingTicks != template.GetDuration (stats))
				return;

			// If no hero has the caster id, this tick queues no events and creates no effect.
			HeroTO caster = context.LookupHeroById (this.spellCasterHeroId);

			if (caster != null)
			{ 
				//create a bounding box around him
				BoundingCircleTO box = new BoundingCircleTO(caster.position, template.affectAreaWidth);
				// Candidates come only from the hero collision repository. Items that are not
				// AttackableHeroTarget fail the cast below and are skipped.
				List<common.NGQuadTreeItem> collisions = context.heroesCollisionRepository.FindCollisions(box);

				// This list is handed to CreateVampireEffect. It may be empty, and the caster VFX
				// and the effect are still produced in that case.
				List<int> heroIdAffected = new List<int>(); //save list

				for (int i = 0; i < collisions.Count; i++) {
					AttackableHeroTarget target = collisions [i] as AttackableHeroTarget;
					if (target != null) {
						HeroTO targetTO = target.GetHeroTO (context);
						if (targetTO != null) {
							// Skips the caster itself and any hero whose player shares a team with
							// the caster's player according to context.progress.teams. Allies get
							// neither an id entry nor a VFX.
							if (targetTO.heroId != caster.heroId && !context.repositoryFactory.battleModelHelper.ArePlayersOnSameTeam (context.progress.teams, targetTO.mappedPlayerId, caster.mappedPlayerId)) {
							
								heroIdAffected.Add (targetTO.heroId);
							
								//show trigger effect for enemies
								//add to action events
								context.actionEvents.Enqueue (new VFXPlayEvent (template.effectVfxPrefab, targetTO.position, null, template.spellVFXDurationMS, targetTO.heroId, false));
							}
						}
					}
				}

				//add to action events
				context.actionEvents.Enqueue (new VFXPlayEvent (template.spellVFX, caster.position, null, template.spellVFXDurationMS, caster.heroId, false));

				//create status effect and put it into the system
				VampireEffect effect = context.repositoryFactory.periodicEffectService.CreateVampireEffect(context.progress, template, stats, caster, heroIdAffected);

				// The first periodic run is one interval after the current tick. For example,
				// tickNum 100 with tickIntervals 5 schedules tick 105, so nothing is applied on
				// the casting tick.
				context.repositoryFactory.periodicEffectService.ActivateEffectAtTick (context.progress, effect, context.progress.tickNum + effect.tickIntervals);
			}
		}

		/// <summary>
		/// Performs no cleanup. The effect built in UpdateSpell was passed to the periodic effect
		/// service and is not touched here.
		/// </summary>
		protected override void EndSpell (BattleProcessContext context)
		{
			//nop
		}

		/// <summary>
		/// Returning false keeps this spell in play when its owner is killed.
		/// </summary>
		public override bool ShouldRemoveSpellOnOwnerKilled(BattleProcessContext context)
		{
			return false;
		}

		public VampireSpellTO Clone() {
			return new VampireSpellTO(this);
		}

		public override object CloneMessage() {
			return new VampireSpellTO (this);
		}

		/// <summary>
		/// Routes to the typed overload. An object of any other type casts to null and so compares
		/// unequal.
		/// </summary>
		public override bool Equals (object other)
		{
			return Equals (other as VampireSpellTO);
		}

		public bool Equals(VampireSpellTO other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			// Compares all eight fields; the string fields go through protobuf.Comparator.
			if (remainingTicks != other.remainingTicks) return false;
			if (!protobuf.Comparator.Equals(templateId, other.templateId)) return false;
			if (mappedOwnerPlayerId != other.mappedOwnerPlayerId) return false;
			if (!protobuf.Comparator.Equals(spellCasterHeroTemplateId, other.spellCasterHeroTemplateId)) return false;
			if (spellCasterHeroId != other.spellCasterHeroId) return false;
			if (spellCasterSnakeId != other.spellCasterSnakeId) return false;
			if (spellTriggeredAtTick != other.spellTriggeredAtTick) return false;
			if (spellLevel != other.spellLevel) return false;
			return true;
		}

		/// <summary>
		/// Starts at 1 and XORs in only the fields that differ from their defaults, so a spell with
		/// all default values hashes to 1.
		/// </summary>
		public override int GetHashCode()
		{
			int hash = 1;
			if (remainingTicks != 0) hash ^= remainingTicks.GetHashCode();
			if (templateId != null && templateId.Length != 0) hash ^= templateId.GetHashCode();
			if (mappedOwnerPlayerId != 0) hash ^= mappedOwnerPlayerId.GetHashCode();
			if (spellCasterHeroTemplateId != null && spellCasterHeroTemplateId.Length != 0) hash ^= spellCasterHeroTemplateId.GetHashCode();
			if (spellCasterHeroId != 0) hash ^= spellCasterHeroId.GetHashCode();
			if (spellCasterSnakeId != 0) hash ^= spellCasterSnakeId.GetHashCode();
			if (spellTriggeredAtTick != 0) hash ^= spellTriggeredAtTick.GetHashCode();
			if (spellLevel != 0) hash ^= spellLevel.GetHashCode();
			return hash;
		}

		/// <summary>
		/// Writes no bytes of its own, and CalculateSubMessageSize returns 0 to match.
		/// </summary>
		public override void WriteSubMessageTo(Google.Protobuf.CodedOutputStream output) {
		}

		public override int CalculateSubMessageSize() {
			int size = 0;
			return size;
		}

		/// <summary>
		/// Every field is overwritten, defaults included, so a merge acts as a full copy from
		/// other. A null argument leaves this object unchanged.
		/// </summary>
		public void MergeFrom(VampireSpellTO other)
		{
			if (other == null) {
				return;
			}
			remainingTicks = other.remainingTicks;
			templateId = other.templateId;
			mappedOwnerPlayerId = other.mappedOwnerPlayerId;
			spellCasterHeroTemplateId = other.spellCasterHeroTemplateId;
			spellCasterHeroId = other.spellCasterHeroId;
			spellCasterSnakeId = other.spellCasterSnakeId;
			spellTriggeredAtTick = other.spellTriggeredAtTick;
			spellLevel = other.spellLevel;
		}

		/// <summary>
		/// Reads tags until ReadTag returns 0 at the end of input. Field numbers 1–3 and 5–9 fill
		/// the spell fields, and any other number, 4 included, is passed over with SkipLastField.
		/// If a number repeats, the last value read wins.
		/// </summary>
		public override void ReadFrom(Google.Protobuf.CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch(Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
				default:
					input.SkipLastField();
					break;
				case 1: {
						remainingTicks = input.ReadInt32();
						break;
					}
				case 2: {
						templateId = input.ReadString();
						break;
					}
				case 3: {
						mappedOwnerPlayerId = input.ReadInt32();
						break;
					}
				case 5: {
						spellCasterHeroTemplateId = input.ReadString();
						break;
					}
				case 6: {
						spellCasterHeroId = input.ReadInt32();
						break;
					}
				case 7: {
						spellCasterSnakeId = input.ReadInt32();
						break;
					}
				case 8: {
						spellTriggeredAtTick = input.ReadInt32();
						break;
					}
				case 9:
					{
						spellLevel = input.ReadInt32();
						break;
					}
				}
			}
		}
	}
}
