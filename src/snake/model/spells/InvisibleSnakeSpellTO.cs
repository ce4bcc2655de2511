/*
 * The class is a protobuf message for a spell that hides the caster's snake. UpdateSpell hides
 * every hero in the snake, and EndSpell shows them again, through SetSnakeInvisible. Each change
 * goes to heroService.SetInvisible and is also queued as a HeroInvisibilityEvent on
 * context.actionEvents, so the battle state and the event stream change together.
 * ShouldRemoveSpellOnOwnerKilled returns false. Serialization reads eight inherited spell fields
 * by number, but writes no bytes of its own.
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
	/// <summary>
	/// Makes every hero in the caster's snake invisible for the spell's duration. It has no fields of
	/// its own on the wire.
	/// </summary>
	public class InvisibleSnakeSpellTO : SpellTO, IMessage<InvisibleSnakeSpellTO>, IMessage, IEquatable<InvisibleSnakeSpellTO>, IDeepCloneable<InvisibleSnakeSpellTO>
	{
		public InvisibleSnakeSpellTO()
		{
		}
		/// <summary>
		/// Every copied field is an int or a string, so plain assignment leaves the copy
		/// independent of other.
		/// </summary>
		public InvisibleSnakeSpellTO(InvisibleSnakeSpellTO other)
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
		/// <summary>
		/// Runs only on the first tick, while remainingTicks still equals the full duration: every
		/// hero of the caster's snake turns invisible.
		/// </summary>
		protected override void UpdateSpell(BattleProcessContext context)
		{
			// The template comes from repositoryFactory.battleConfigHandler, while the stats below
			// come from GetBattleConfigHandler(). If templateId names a template that is not an
			// InvisibleSnakeSpellTemplate, the as-cast gives null and the call does nothing.
			InvisibleSnakeSpellTemplate invisibleSnakeSpellTemplate = context.repositoryFactory.battleConfigHandler.config.GetSpellTemplate(this.templateId) as InvisibleSnakeSpellTemplate;
			if (invisibleSnakeSpellTemplate == null)
			{
				return;
			}
			SpellStats spellStats = context.GetBattleConfigHandler().config.GetSpellStats(this.templateId, this.spellLevel);
			// The heroes are hidden only when remainingTicks equals the duration for this
			// spellLevel. For example, with a duration of 50, a call at remainingTicks 50 hides
			// them, and calls at 49 or below change nothing.
			if (invisibleSnakeSpellTemplate.GetDuration(spellStats) == this.remainingTicks)
			{
				this.SetSnakeInvisible(context, context.LookupSnakeById(this.spellCasterSnakeId), true);
			}
		}
		/// <summary>
		/// The loop walks the snake's heroes as they are at the time of the call. For each hero the
		/// service update comes before its event, and a snake with no heroes produces neither.
		/// </summary>
		private void SetSnakeInvisible(BattleProcessContext context, SnakeTO snake, bool invisible)
		{
			foreach (HeroTO to in snake.heroes)
			{
				context.repositoryFactory.heroService.SetInvisible(to, invisible);
				context.actionEvents.Enqueue(new HeroInvisibilityEvent(to.heroId, invisible));
			}
		}
		/// <summary>
		/// Makes the heroes still in the snake visible again.
		/// </summary>
		protected override void EndSpell(BattleProcessContext context)
		{
			this.SetSnakeInvisible(context, context.LookupSnakeById(this.spellCasterSnakeId), false);
		}
		public override bool ShouldRemoveSpellOnOwnerKilled(BattleProcessContext context)
		{
			return false;
		}
		public InvisibleSnakeSpellTO Clone()
		{
			return new InvisibleSnakeSpellTO(this);
		}
		public override object CloneMessage()
		{
			return new InvisibleSnakeSpellTO(this);
		}
		public override bool Equals(object other)
		{
			return this.Equals(other as InvisibleSnakeSpellTO);
		}
		public bool Equals(InvisibleSnakeSpellTO other)
		{
			// All eight inherited fields must match. The two strings are compared through
			// Comparator.Equals, and the ints are compared directly.
			return other != null && (other == this || ((this.remainingTicks == other.remainingTicks && Comparator.Equals(this.templateId, other.templateId)) && this.mappedOwnerPlayerId == other.mappedOwnerPlayerId && Comparator.Equals(this.spellCasterHeroTemplateId, other.spellCasterHeroTemplateId) && this.spellCasterHeroId == other.spellCasterHeroId && this.spellCasterSnakeId == other.spellCasterSnakeId && this.spellTriggeredAtTick == other.spellTriggeredAtTick && this.spellLevel == other.spellLevel));
		}
		public override int GetHashCode()
		{
			// The hash starts at 1 and XORs in each non-default field, skipping zero ints and null
			// or empty strings. A spell with all fields at their defaults hashes to 1.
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
		/// Nothing is written here, and CalculateSubMessageSize returns 0 to match, so any field
		/// added to one must be added to the other.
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
		/// Every field is overwritten by other's value, including zeros and nulls, so the merge is
		/// a full copy.
		/// </summary>
		public void MergeFrom(InvisibleSnakeSpellTO other)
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
			// Field numbers 1, 2, 3, 5, 6, 7, 8 and 9 are read. Any other number, including 4, is
			// skipped with SkipLastField.
			while ((tag = input.ReadTag()) != 0)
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
