/*
 * Runs a team-shield spell that uses the same message handling as the other spells but has no
 * fields of its own. On the tick where remainingTicks equals the configured duration, UpdateSpell
 * queues shield-trigger events for heroes not yet shielded. It then shields every hero in the
 * caster's snake until the current tick plus that duration. EndSpell removes the shield from the
 * snake's current heroes, and the spell is kept, not ended, when its owner is killed.
 */
using System;
using common;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using protobuf;
using snake.gameconfig.spells;
using snake.model.effects;
using System.Collections.Generic;

namespace snake.model.spells
{
	public class ShieldTeamSpellTO : SpellTO, IMessage<ShieldTeamSpellTO>, IMessage, IEquatable<ShieldTeamSpellTO>, IDeepCloneable<ShieldTeamSpellTO>
	{
		public ShieldTeamSpellTO()
		{
		}
		public ShieldTeamSpellTO(ShieldTeamSpellTO other)
		{
			this.remainingTicks = other.remainingTicks;
			this.templateId = other.templateId;
			this.mappedOwnerPlayerId = other.mappedOwnerPlayerId;
			this.spellCasterHeroTemplateId = other.spellCasterHeroTemplateId;
			this.spellCasterHeroId = other.spellCasterHeroId;
			this.spellCasterSnakeId = other.spellCasterSnakeId;
			this.spellTriggeredAtTick = other.spellTriggeredAtTick;
			this.spellLevel = other.spellLevel;
		}
		protected override void UpdateSpell(BattleProcessContext context)
		{
			ShieldTeamSpellTemplate shieldTeamSpellTemplate = context.repositoryFactory.battleConfigHandler.config.GetSpellTemplate(this.templateId) as ShieldTeamSpellTemplate;
			if (shieldTeamSpellTemplate == null)
			{
				return;
			}
			SpellStats spellStats = context.GetBattleConfigHandler().config.GetSpellStats(this.templateId, this.spellLevel);
			// Only the start tick does anything. For example, a duration of 100 at tickNum 40
			// gives every hero a shield ending at tick 140.
			if (shieldTeamSpellTemplate.GetDuration(spellStats) == this.remainingTicks)
			{
				SnakeTO snake = context.LookupSnakeById(this.spellCasterSnakeId);
				// The events are built before SetSnakeShield runs, so IsHeroShielded sees each
				// hero's state from before this cast, and only heroes that were unshielded get a
				// trigger event.
				context.actionEvents.EnqueueRange(this.CreateEventsForUnshieldedHeroes(snake.heroes, context.repositoryFactory.heroService, context.tickConstants.tickIntervalMs));
				this.SetSnakeShield(snake, context.progress.tickNum + shieldTeamSpellTemplate.GetDuration(spellStats), context.repositoryFactory.heroService);
			}
		}
		/// <summary>
		/// Returns a queue so that the caller can append it in one EnqueueRange call.
		/// </summary>
		private Queue<ActionEvent> CreateEventsForUnshieldedHeroes(List<HeroTO> heroes, HeroService heroService, int tickIntervalMs)
		{
			int duration = this.remainingTicks * tickIntervalMs;
			Queue<ActionEvent> queue = new Queue<ActionEvent>();
			foreach (HeroTO to in heroes)
			{
				if (!heroService.IsHeroShielded(to))
				{
					queue.Enqueue(new TriggerHeroShieldEvent(to.heroId, true));
				}
			}
			return queue;
		}
		/// <summary>
		/// Applies the same end tick to every hero in the snake at this moment; heroes added later
		/// are not covered by this call.
		/// </summary>
		private void SetSnakeShield(SnakeTO snake, int endShieldTick, HeroService heroService)
		{
			foreach (HeroTO to in snake.heroes)
			{
				heroService.SetHeroShield(to, endShieldTick);
			}
		}
		private void DisableSnakeShield(SnakeTO snake, HeroService heroService)
		{
			foreach (HeroTO to in snake.heroes)
			{
				heroService.DisableHeroShield(to);
			}
		}
		protected override void EndSpell(BattleProcessContext context)
		{
			SnakeTO snakeTO = context.LookupSnakeById(this.spellCasterSnakeId);
			// A snake with no heroes has nothing to unshield, so the method returns.
			if (snakeTO.heroes.Count == 0)
			{
				return;
			}
			this.DisableSnakeShield(snakeTO, context.repositoryFactory.heroService);
		}
		/// <summary>
		/// The spell is not ended here, so the shields stay until EndSpell runs.
		/// </summary>
		public override bool ShouldRemoveSpellOnOwnerKilled(BattleProcessContext context)
		{
			return false;
		}
		public ShieldTeamSpellTO Clone()
		{
			return new ShieldTeamSpellTO(this);
		}
		public override object CloneMessage()
		{
			return new ShieldTeamSpellTO(this);
		}
		public override bool Equals(object other)
		{
			return this.Equals(other as ShieldTeamSpellTO);
		}
		public bool Equals(ShieldTeamSpellTO other)
		{
			return other != null && (other == this || ((this.remainingTicks == other.remainingTicks && Comparator.Equals(this.templateId, other.templateId)) && this.mappedOwnerPlayerId == other.mappedOwnerPlayerId && Comparator.Equals(this.spellCasterHeroTemplateId, other.spellCasterHeroTemplateId) && this.spellCasterHeroId == other.spellCasterHeroId && this.spellCasterSnakeId == other.spellCasterSnakeId && this.spellTriggeredAtTick == other.spellTriggeredAtTick && this.spellLevel == other.spellLevel));
		}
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
			return hash;
		}
		/// <summary>
		/// With no fields of its own, nothing is written and the size is zero; ReadFrom still reads
		/// the inherited fields 1 to 9.
		/// </summary>
		public override void WriteSubMessageTo(CodedOutputStream output)
		{
		}
		public override int CalculateSubMessageSize()
		{
			int size = 0;
			return size;
		}
		/// <summary>
		/// Every field is overwritten from a non-null source; a null source leaves this instance
		/// unchanged.
		/// </summary>
		public void MergeFrom(ShieldTeamSpellTO other)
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
		}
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
				}
			}
		}
	}
}
