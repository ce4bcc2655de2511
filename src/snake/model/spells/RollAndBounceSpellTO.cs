/*
 * Runs a timed roll-and-bounce spell in the battle simulation, and handles its protobuf
 * serialization, cloning and equality. UpdateSpell moves the spell through its stages. On the tick
 * where remainingTicks equals the configured duration, StartRolling cuts the caster's snake down
 * to the caster hero alone, parks the other heroes in inactiveHeroes and records their ids. On
 * later ticks, while areSpellEffectsApplied is set, TickRolling runs collision checks ahead of the
 * snake and swaps the caster's view. Reaching the bounce limit ends the spell through EndSpell,
 * which reverses StartRolling using heroesToHideSnakeIndexes and rollingHeroOriginalPrefab, so
 * those fields are serialized with the rest of the state.
 */
using System;
using System.Collections.Generic;
using common;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using protobuf;
using snake.gameconfig;
using snake.gameconfig.spells;
using snake.model.effects;

namespace snake.model.spells
{
	public class RollAndBounceSpellTO : SpellTO, IMessage<RollAndBounceSpellTO>, IMessage, IEquatable<RollAndBounceSpellTO>, IDeepCloneable<RollAndBounceSpellTO>
	{
		/// <summary>
		/// Codec descriptor for the repeated int field 103, shared by WriteSubMessageTo,
		/// CalculateSubMessageSize and ReadFrom so all three use the same field number and varint
		/// encoding.
		/// </summary>
		public static FieldMeta<int> heroesToHideSnakeIndexesMeta = new FieldMeta<int>(false, 103, WireFormat.WireType.Varint, new Int32MessageCodec());
		/// <summary>
		/// Absolute tick at which the speed boost ends, set in StartRolling. It also ends the
		/// caster's auto-attack block, and EndSpell passes it to RemoveEffect to find that boost.
		/// </summary>
		public int speedBoostEndTick;
		/// <summary>
		/// Holds the heroId of each hero that StartRolling moved out of the active list, not list
		/// positions; EndSpell matches inactive heroes against these ids to restore them.
		/// </summary>
		public List<int> heroesToHideSnakeIndexes = new List<int>();
		/// <summary>
		/// Set by StartRolling and cleared once the spell ends. It gates the blinking check,
		/// TickRolling and EndSpell, so EndSpell only undoes state that StartRolling actually
		/// changed.
		/// </summary>
		public bool areSpellEffectsApplied;
		/// <summary>
		/// Prefab path of the caster's normal view, captured before the rolling view is swapped in
		/// so that EndSpell can swap it back.
		/// </summary>
		public string rollingHeroOriginalPrefab;
		/// <summary>
		/// Compared against the template's maxBounces on each active tick; this class only reads
		/// it.
		/// </summary>
		public int currentNumberOfBounces;
		/// <summary>
		/// Tick from which collision processing may run again; while it is ahead of the current
		/// tick, TickRolling skips the collision passes.
		/// </summary>
		public int nextTickToBecomeAvailable;
		/// <summary>
		/// Set once the blinking warning event is queued, so the event is not queued again on later
		/// ticks.
		/// </summary>
		public bool isBlinking;
		public RollAndBounceSpellTO()
		{
		}
		/// <summary>
		/// Copy constructor behind Clone and CloneMessage; it copies the inherited fields and this
		/// type's fields one by one.
		/// </summary>
		public RollAndBounceSpellTO(RollAndBounceSpellTO other)
		{
			this.remainingTicks = other.remainingTicks;
			this.templateId = other.templateId;
			this.mappedOwnerPlayerId = other.mappedOwnerPlayerId;
			this.spellCasterHeroTemplateId = other.spellCasterHeroTemplateId;
			this.spellCasterHeroId = other.spellCasterHeroId;
			this.spellCasterSnakeId = other.spellCasterSnakeId;
			this.spellTriggeredAtTick = other.spellTriggeredAtTick;
			this.spellLevel = other.spellLevel;
			this.speedBoostEndTick = other.speedBoostEndTick;
			this.heroesToHideSnakeIndexes = Cloner.CloneImmutables<int>(other.heroesToHideSnakeIndexes);
			this.areSpellEffectsApplied = other.areSpellEffectsApplied;
			this.rollingHeroOriginalPrefab = other.rollingHeroOriginalPrefab;
			this.currentNumberOfBounces = other.currentNumberOfBounces;
			this.nextTickToBecomeAvailable = other.nextTickToBecomeAvailable;
			this.isBlinking = other.isBlinking;
		}
		protected override void UpdateSpell(BattleProcessContext context)
		{
			// The method returns without acting when the template or stats for templateId are not
			// the roll-and-bounce kinds, or when the caster's snake has no heroes.
			RollAndBounceSpellTemplate rollAndBounceSpellTemplate = context.repositoryFactory.battleConfigHandler.config.GetSpellTemplate(this.templateId) as RollAndBounceSpellTemplate;
			if (rollAndBounceSpellTemplate == null)
			{
				return;
			}
			RollAndBounceSpellStats rollAndBounceSpellStats = context.repositoryFactory.battleConfigHandler.config.GetSpellStats(this.templateId, this.spellLevel) as RollAndBounceSpellStats;
			if (rollAndBounceSpellStats == null)
			{
				return;
			}
			SnakeTO snakeTO = context.LookupSnakeById(this.spellCasterSnakeId);
			if (snakeTO.heroes.Count == 0)
			{
				return;
			}
			// Ticks are converted to milliseconds to compare with the template's millisecond blink
			// window. For example, 10 ticks at 50 ms gives 500 ms, which starts blinking if
			// blickingBeforeEndDurationMS is 500 or more.
			int remainingMs = this.remainingTicks * context.tickConstants.tickIntervalMs;
			if (remainingMs <= rollAndBounceSpellTemplate.blickingBeforeEndDurationMS && !this.isBlinking && this.areSpellEffectsApplied)
			{
				this.isBlinking = true;
				context.actionEvents.Enqueue(new PlayHeroBlinkingAnimationEvent(this.spellCasterHeroId, this.spellCasterSnakeId, rollAndBounceSpellTemplate.blickingBeforeEndDurationMS));
			}
			// The start tick is found by remainingTicks still equaling the full duration;
			// returning afterwards keeps TickRolling from running on that same tick.
			if (rollAndBounceSpellTemplate.GetDuration(rollAndBounceSpellStats) == this.remainingTicks)
			{
				this.StartRolling(context, snakeTO, rollAndBounceSpellStats, rollAndBounceSpellTemplate);
				return;
			}
			if (this.areSpellEffectsApplied)
			{
				// Reaching maxBounces ends the spell. EndSpell must run before the flag is
				// cleared, because it returns at once when areSpellEffectsApplied is false;
				// clearing it afterwards makes later EndSpell calls, such as from
				// ShouldRemoveSpellOnOwnerKilled, do nothing.
				if (this.currentNumberOfBounces == rollAndBounceSpellTemplate.maxBounces)
				{
					this.EndSpell(context);
					this.areSpellEffectsApplied = false;
					return;
				}
				this.TickRolling(context, snakeTO, rollAndBounceSpellTemplate, rollAndBounceSpellStats);
			}
		}
		/// <summary>
		/// Puts the snake into the rolling state. For example, at tickNum 100 with 60 remaining
		/// ticks, the boost ends at tick 160 and the caster cannot auto-attack until then.
		/// </summary>
		private void StartRolling(BattleProcessContext context, SnakeTO spellOwnerSnake, RollAndBounceSpellStats stats, RollAndBounceSpellTemplate template)
		{
			this.speedBoostEndTick = context.progress.tickNum + this.remainingTicks;
			context.repositoryFactory.snakeService.AddSpeedBoostEffect(spellOwnerSnake, stats.speedBoost, this.speedBoostEndTick);
			// Automatic collision stays off until EndSpell turns it back on.
			spellOwnerSnake.dynamicAutoCollision = false;
			List<HeroTO> list = new List<HeroTO>();
			// Cleared first so that ids from an earlier start are not kept alongside this one's.
			this.heroesToHideSnakeIndexes.Clear();
			// Every non-caster hero goes to inactiveHeroes and has its id recorded; the caster is
			// the only hero placed in the new active list.
			for (int i = 0; i < spellOwnerSnake.heroes.Count; i++)
			{
				HeroTO heroTO = spellOwnerSnake.heroes[i];
				if (heroTO.heroId != this.spellCasterHeroId)
				{
					spellOwnerSnake.inactiveHeroes.Add(heroTO);
					this.heroesToHideSnakeIndexes.Add(heroTO.heroId);
				}
				else
				{
					HeroTemplate heroTemplate = context.repositoryFactory.battleConfigHandler.config.HeroById(heroTO.templateId);
					this.rollingHeroOriginalPrefab = this.GetSpellCasterHeroPrefabPath(heroTemplate, heroTO.skinId);
					list.Add(heroTO);
					heroTO.noAutoAttackUntilTick = this.speedBoostEndTick;
				}
			}
			// The active list is replaced only after the loop, which reads the original list
			// throughout.
			spellOwnerSnake.heroes = list;
			// Hidden heroes' views move toward the caster over beginAnimationTicks converted to
			// milliseconds, the same tick count after which TickRolling swaps in the caster's
			// rolling prefab.
			context.actionEvents.Enqueue(new MoveHeroViewsToTargetHero(this.heroesToHideSnakeIndexes, spellOwnerSnake.snakeId, this.spellCasterHeroId, template.beginAnimationTicks * context.tickConstants.tickIntervalMs));
			this.areSpellEffectsApplied = true;
			HeroTO casterHero = context.LookupHeroById(this.spellCasterHeroId);
			context.actionEvents.Enqueue(new VFXPlayEvent(template.spellVFX, casterHero.position, null, template.spellVFXDurationMS, this.spellCasterHeroId, false));
		}
		/// <summary>
		/// Runs on each active tick after the start. Collisions are processed only while the snake
		/// is alive and the cooldown tick has been reached; SetStates hands this spell, its
		/// template and the snake to the shared handler before the hero pass, and the
		/// attack-blocking pass uses its own handler on the same box ahead of the leader.
		/// </summary>
		private void TickRolling(BattleProcessContext context, SnakeTO spellOwnerSnake, RollAndBounceSpellTemplate template, RollAndBounceSpellStats stats)
		{
			SnakeService snakeService = context.repositoryFactory.snakeService;
			if (snakeService.IsSnakeAlive(spellOwnerSnake) && this.nextTickToBecomeAvailable <= context.progress.tickNum)
			{
				BoundingBoxTO infrontOfSnakeLeaderBoundingBox = snakeService.GetInfrontOfSnakeLeaderBoundingBox(spellOwnerSnake);
				context.repositoryFactory.rollAndBounceCollisionHandler.SetStates(this, template, spellOwnerSnake);
				context.heroesCollisionRepository.ProcessCollisions<BattleProcessContext>(infrontOfSnakeLeaderBoundingBox, context.repositoryFactory.rollAndBounceCollisionHandler, context);
				context.attackBlockingCollisionRepository.ProcessCollisions<BattleProcessContext>(infrontOfSnakeLeaderBoundingBox, context.repositoryFactory.rollAndBounceAttackBlockingCollisionHandler, context);
			}
			// Ticks since the start. With a 200-tick duration and 190 remaining, 10 ticks have
			// passed; if beginAnimationTicks is 10, the caster's view is swapped to the rolling
			// prefab on exactly that tick, and only once.
			int elapsedTicks = template.GetDuration(stats) - this.remainingTicks;
			if (elapsedTicks == template.beginAnimationTicks)
			{
				HeroTO spellCasterHero = this.GetSpellCasterHero(spellOwnerSnake);
				HeroTemplate heroTemplate = context.repositoryFactory.battleConfigHandler.config.HeroById(spellCasterHero.templateId);
				// The rolling view path appends the skin id straight after the template's
				// replacement prefab, unlike GetSpellCasterHeroPrefabPath, which inserts
				// "_Skins/".
				string heroPath = "World/Heroes/" + template.heroReplacePrefab + spellCasterHero.skinId;
				context.actionEvents.Enqueue(new SwapHeroViewPrefabEvent(this.spellCasterHeroId, heroPath, heroTemplate.id, heroTemplate.scaleFactor, this.mappedOwnerPlayerId, 0, null, 0));
			}
		}
		/// <summary>
		/// Reverses StartRolling. It returns early if the roll never started or was already undone,
		/// or if the config or snake lookup fails.
		/// </summary>
		protected override void EndSpell(BattleProcessContext context)
		{
			if (!this.areSpellEffectsApplied)
			{
				return;
			}
			GameConfig config = context.repositoryFactory.battleConfigHandler.config;
			RollAndBounceSpellTemplate rollAndBounceSpellTemplate = config.GetSpellTemplate(this.templateId) as RollAndBounceSpellTemplate;
			if (rollAndBounceSpellTemplate == null)
			{
				return;
			}
			RollAndBounceSpellStats rollAndBounceSpellStats = config.GetSpellStats(this.templateId, this.spellLevel) as RollAndBounceSpellStats;
			if (rollAndBounceSpellStats == null)
			{
				return;
			}
			// The grace period is converted to milliseconds with the battle config's tick interval
			// rather than context.tickConstants, and is passed to the view events below.
			int noCollisionDurationMs = rollAndBounceSpellTemplate.noCollisionTicksAfter * config.root.battleConfig.battleTickIntervalMs;
			SnakeTO snakeTO = context.LookupSnakeById(this.spellCasterSnakeId);
			if (snakeTO == null)
			{
				return;
			}
			// Each currently active hero has its auto-attack block cleared and gets a no-collision
			// grace of noCollisionTicksAfter ticks from now.
			for (int i = 0; i < snakeTO.heroes.Count; i++)
			{
				HeroTO heroTO = snakeTO.heroes[i];
				heroTO.noAutoAttackUntilTick = 0;
				heroTO.noCollisionUntilTick = context.progress.tickNum + rollAndBounceSpellTemplate.noCollisionTicksAfter;
			}
			// The boost to remove is identified by the end tick stored in StartRolling.
			context.repositoryFactory.snakeService.RemoveEffect(snakeTO, EffectType.SpeedEffect, this.speedBoostEndTick);
			bool shieldDisabled = false;
			// Taken before the hidden heroes are re-added, so it records whether any hero, such as
			// the caster, was still active when the spell ended.
			bool snakeHasNoHeroes = snakeTO.heroes.Count <= 0;
			// Only inactive heroes whose ids StartRolling recorded are restored. Each is placed at
			// the snake's position, re-inserted in order and given the same grace, and loses its
			// shield if the shield's end tick has already passed. The break stops at the first
			// matching id.
			for (int j = 0; j < snakeTO.inactiveHeroes.Count; j++)
			{
				HeroTO inactiveHero = snakeTO.inactiveHeroes[j];
				for (int k = 0; k < this.heroesToHideSnakeIndexes.Count; k++)
				{
					int heroIdToShow = this.heroesToHideSnakeIndexes[k];
					if (inactiveHero.heroId == heroIdToShow)
					{
						inactiveHero.position = snakeTO.snakePosition.Clone();
						context.repositoryFactory.snakeService.AddHeroToSnakeOrdered(snakeTO, inactiveHero, context, -1);
						inactiveHero.noCollisionUntilTick = context.progress.tickNum + rollAndBounceSpellTemplate.noCollisionTicksAfter;
						if (context.repositoryFactory.heroService.IsHeroShielded(inactiveHero) && inactiveHero.combinedStats.shieldEndTick < context.progress.tickNum)
						{
							context.repositoryFactory.heroService.DisableHeroShield(inactiveHero);
							shieldDisabled = true;
						}
						break;
					}
				}
			}
			snakeTO.dynamicAutoCollision = true;
			// The event receives the inactive list itself. Assigning a fresh list afterwards,
			// rather than clearing it, leaves the list held by the event unchanged.
			context.actionEvents.Enqueue(new CreateAndMoveHeroViewsToModelPositions(snakeTO.inactiveHeroes, snakeTO.snakeId, this.spellCasterHeroId, rollAndBounceSpellTemplate.endAnimationMS, noCollisionDurationMs));
			snakeTO.inactiveHeroes = new List<HeroTO>();
			// Transparency is reset only when at least one restored hero lost its shield.
			if (shieldDisabled)
			{
				context.actionEvents.Enqueue(new SnakeTransparencyEvent(snakeTO.snakeId, TransparencyLevel.NotTransparent));
			}
			// The caster's original prefab is restored only if the snake still had active heroes
			// and the caster is among them; the end-spell event is carried along with the swap.
			if (!snakeHasNoHeroes)
			{
				HeroTO spellCasterHero = this.GetSpellCasterHero(snakeTO);
				if (spellCasterHero != null)
				{
					string templateId = spellCasterHero.templateId;
					HeroTemplate heroTemplate = context.repositoryFactory.battleConfigHandler.config.HeroById(templateId);
					HeroEndSpellEvent heroEndSpellEvent = new HeroEndSpellEvent(rollAndBounceSpellTemplate.id, this.mappedOwnerPlayerId);
					context.actionEvents.Enqueue(new SwapHeroViewPrefabEvent(this.spellCasterHeroId, this.rollingHeroOriginalPrefab, heroTemplate.id, heroTemplate.scaleFactor, this.mappedOwnerPlayerId, 0, heroEndSpellEvent, noCollisionDurationMs));
				}
			}
		}
		/// <summary>
		/// Ends the roll before reporting that the spell should be removed, so a killed owner's
		/// snake gets back its hidden heroes and loses the speed boost.
		/// </summary>
		public override bool ShouldRemoveSpellOnOwnerKilled(BattleProcessContext context)
		{
			this.EndSpell(context);
			return true;
		}
		private HeroTO GetSpellCasterHero(SnakeTO spellOwnerSnake)
		{
			for (int i = 0; i < spellOwnerSnake.heroes.Count; i++)
			{
				HeroTO heroTO = spellOwnerSnake.heroes[i];
				if (heroTO.heroId == this.spellCasterHeroId)
				{
					return heroTO;
				}
			}
			return null;
		}
		/// <summary>
		/// For example, prefab "Knight" with skin "3" gives "World/Heroes/Knight_Skins/3", and a
		/// null or empty skin gives "World/Heroes/Knight".
		/// </summary>
		private string GetSpellCasterHeroPrefabPath(HeroTemplate heroTemplate, string skinId)
		{
			string text = null;
			if (string.IsNullOrEmpty(skinId))
			{
				text = "World/Heroes/" + heroTemplate.prefab;
			}
			else
			{
				text = string.Concat(new string[]
				{
					"World/Heroes/",
					heroTemplate.prefab,
					"_Skins/",
					skinId
				});
			}
			return text;
		}
		public RollAndBounceSpellTO Clone()
		{
			return new RollAndBounceSpellTO(this);
		}
		public override object CloneMessage()
		{
			return new RollAndBounceSpellTO(this);
		}
		public override bool Equals(object other)
		{
			return this.Equals(other as RollAndBounceSpellTO);
		}
		public bool Equals(RollAndBounceSpellTO other)
		{
			// This compares list contents through Comparator, and GetHashCode below hashes the
			// list contents.
			return other != null && (other == this || ((this.remainingTicks == other.remainingTicks && Comparator.Equals(this.templateId, other.templateId)) && this.mappedOwnerPlayerId == other.mappedOwnerPlayerId && Comparator.Equals(this.spellCasterHeroTemplateId, other.spellCasterHeroTemplateId) && this.spellCasterHeroId == other.spellCasterHeroId && this.spellCasterSnakeId == other.spellCasterSnakeId && this.spellTriggeredAtTick == other.spellTriggeredAtTick && this.spellLevel == other.spellLevel && this.speedBoostEndTick == other.speedBoostEndTick && Comparator.Equals(this.heroesToHideSnakeIndexes, other.heroesToHideSnakeIndexes) && this.areSpellEffectsApplied == other.areSpellEffectsApplied && Comparator.Equals(this.rollingHeroOriginalPrefab, other.rollingHeroOriginalPrefab) && this.currentNumberOfBounces == other.currentNumberOfBounces && this.nextTickToBecomeAvailable == other.nextTickToBecomeAvailable && this.isBlinking == other.isBlinking));
		}
		/// <summary>
		/// Scalars at their default values and empty strings are skipped, while the id list is
		/// always folded in through Comparator.
		/// </summary>
		public override int GetHashCode()
		{
			int hash = 1;
			if (this.remainingTicks != 0)
			{
				hash ^= this.remainingTicks.GetHashCode();
			}
			if (this.templateId != null && this.templateId.Length != 0)
			{
				hash ^= this.templateId.GetHashCode();
			}
			if (this.mappedOwnerPlayerId != 0)
			{
				hash ^= this.mappedOwnerPlayerId.GetHashCode();
			}
			if (this.spellCasterHeroTemplateId != null && this.spellCasterHeroTemplateId.Length != 0)
			{
				hash ^= this.spellCasterHeroTemplateId.GetHashCode();
			}
			if (this.spellCasterHeroId != 0)
			{
				hash ^= this.spellCasterHeroId.GetHashCode();
			}
			if (this.spellCasterSnakeId != 0)
			{
				hash ^= this.spellCasterSnakeId.GetHashCode();
			}
			if (this.spellTriggeredAtTick != 0)
			{
				hash ^= this.spellTriggeredAtTick.GetHashCode();
			}
			if (this.spellLevel != 0)
			{
				hash ^= this.spellLevel.GetHashCode();
			}
			if (this.speedBoostEndTick != 0)
			{
				hash ^= this.speedBoostEndTick.GetHashCode();
			}
			hash ^= Comparator.GetHashCode(this.heroesToHideSnakeIndexes);
			if (this.areSpellEffectsApplied)
			{
				hash ^= this.areSpellEffectsApplied.GetHashCode();
			}
			if (this.rollingHeroOriginalPrefab != null && this.rollingHeroOriginalPrefab.Length != 0)
			{
				hash ^= this.rollingHeroOriginalPrefab.GetHashCode();
			}
			if (this.currentNumberOfBounces != 0)
			{
				hash ^= this.currentNumberOfBounces.GetHashCode();
			}
			if (this.nextTickToBecomeAvailable != 0)
			{
				hash ^= this.nextTickToBecomeAvailable.GetHashCode();
			}
			if (this.isBlinking)
			{
				hash ^= this.isBlinking.GetHashCode();
			}
			return hash;
		}
		/// <summary>
		/// Writes only this type's own fields, numbered 101 and up. Each scalar is skipped at its
		/// default value, but rollingHeroOriginalPrefab is written whenever it is non-null, even if
		/// empty.
		/// </summary>
		public override void WriteSubMessageTo(CodedOutputStream output)
		{
			if (this.speedBoostEndTick != 0)
			{
				output.WriteTag(101, WireFormat.WireType.Varint);
				output.WriteInt32(this.speedBoostEndTick);
			}
			FieldCodec.WriteTo<int>(output, RollAndBounceSpellTO.heroesToHideSnakeIndexesMeta, this.heroesToHideSnakeIndexes);
			if (this.areSpellEffectsApplied)
			{
				output.WriteTag(104, WireFormat.WireType.Varint);
				output.WriteBool(this.areSpellEffectsApplied);
			}
			if (this.rollingHeroOriginalPrefab != null)
			{
				output.WriteTag(106, WireFormat.WireType.LengthDelimited);
				output.WriteString(this.rollingHeroOriginalPrefab);
			}
			if (this.currentNumberOfBounces != 0)
			{
				output.WriteTag(107, WireFormat.WireType.Varint);
				output.WriteInt32(this.currentNumberOfBounces);
			}
			if (this.nextTickToBecomeAvailable != 0)
			{
				output.WriteTag(108, WireFormat.WireType.Varint);
				output.WriteInt32(this.nextTickToBecomeAvailable);
			}
			if (this.isBlinking)
			{
				output.WriteTag(109, WireFormat.WireType.Varint);
				output.WriteBool(this.isBlinking);
			}
		}
		/// <summary>
		/// Uses the same skip conditions as WriteSubMessageTo so the computed size matches what
		/// that method writes.
		/// </summary>
		public override int CalculateSubMessageSize()
		{
			int size = 0;
			if (this.speedBoostEndTick != 0)
			{
				size += CodedOutputStream.ComputeTagSize(101) + CodedOutputStream.ComputeInt32Size(this.speedBoostEndTick);
			}
			size += FieldCodec.CalculateSize<int>(RollAndBounceSpellTO.heroesToHideSnakeIndexesMeta, this.heroesToHideSnakeIndexes);
			if (this.areSpellEffectsApplied)
			{
				size += CodedOutputStream.ComputeTagSize(104) + CodedOutputStream.ComputeBoolSize(this.areSpellEffectsApplied);
			}
			if (this.rollingHeroOriginalPrefab != null)
			{
				size += CodedOutputStream.ComputeTagSize(106) + CodedOutputStream.ComputeStringSize(this.rollingHeroOriginalPrefab);
			}
			if (this.currentNumberOfBounces != 0)
			{
				size += CodedOutputStream.ComputeTagSize(107) + CodedOutputStream.ComputeInt32Size(this.currentNumberOfBounces);
			}
			if (this.nextTickToBecomeAvailable != 0)
			{
				size += CodedOutputStream.ComputeTagSize(108) + CodedOutputStream.ComputeInt32Size(this.nextTickToBecomeAvailable);
			}
			if (this.isBlinking)
			{
				size += CodedOutputStream.ComputeTagSize(109) + CodedOutputStream.ComputeBoolSize(this.isBlinking);
			}
			return size;
		}
		/// <summary>
		/// Scalars and strings overwrite this instance's values, but the id list is appended to, so
		/// merging into an instance that already has ids keeps both sets.
		/// </summary>
		public void MergeFrom(RollAndBounceSpellTO other)
		{
			if (other == null)
			{
				return;
			}
			this.remainingTicks = other.remainingTicks;
			this.templateId = other.templateId;
			this.mappedOwnerPlayerId = other.mappedOwnerPlayerId;
			this.spellCasterHeroTemplateId = other.spellCasterHeroTemplateId;
			this.spellCasterHeroId = other.spellCasterHeroId;
			this.spellCasterSnakeId = other.spellCasterSnakeId;
			this.spellTriggeredAtTick = other.spellTriggeredAtTick;
			this.spellLevel = other.spellLevel;
			this.speedBoostEndTick = other.speedBoostEndTick;
			this.heroesToHideSnakeIndexes.AddRange(other.heroesToHideSnakeIndexes);
			this.areSpellEffectsApplied = other.areSpellEffectsApplied;
			this.rollingHeroOriginalPrefab = other.rollingHeroOriginalPrefab;
			this.currentNumberOfBounces = other.currentNumberOfBounces;
			this.nextTickToBecomeAvailable = other.nextTickToBecomeAvailable;
			this.isBlinking = other.isBlinking;
		}
		/// <summary>
		/// Reads until the end tag 0. It accepts the inherited fields 1 to 9 as well as this type's
		/// 101 to 109, and skips any other field number.
		/// </summary>
		public override void ReadFrom(CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0u)
			{
				switch (WireFormat.GetTagFieldNumber(tag))
				{
				default:
					input.SkipLastField();
					break;
				case 1:
					this.remainingTicks = input.ReadInt32();
					break;
				case 2:
					this.templateId = input.ReadString();
					break;
				case 3:
					this.mappedOwnerPlayerId = input.ReadInt32();
					break;
				case 5:
					this.spellCasterHeroTemplateId = input.ReadString();
					break;
				case 6:
					this.spellCasterHeroId = input.ReadInt32();
					break;
				case 7:
					this.spellCasterSnakeId = input.ReadInt32();
					break;
				case 8:
					this.spellTriggeredAtTick = input.ReadInt32();
					break;
				case 9:
					this.spellLevel = input.ReadInt32();
					break;
				case 101:
					this.speedBoostEndTick = input.ReadInt32();
					break;
				case 103:
					// Each decoded id is appended, so reading into an existing instance adds to
					// its current list.
					FieldCodec.ReadInto<int>(input, RollAndBounceSpellTO.heroesToHideSnakeIndexesMeta, delegate(int v)
					{
						this.heroesToHideSnakeIndexes.Add(v);
					});
					break;
				case 104:
					this.areSpellEffectsApplied = input.ReadBool();
					break;
				case 106:
					this.rollingHeroOriginalPrefab = input.ReadString();
					break;
				case 107:
					this.currentNumberOfBounces = input.ReadInt32();
					break;
				case 108:
					this.nextTickToBecomeAvailable = input.ReadInt32();
					break;
				case 109:
					this.isBlinking = input.ReadBool();
					break;
				}
			}
		}
	}
}
