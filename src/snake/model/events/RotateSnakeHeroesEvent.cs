using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.IO;
namespace snake.model.events {
  public class RotateSnakeHeroesEvent : global::snake.model.events.BattleEvent, global::Google.Protobuf.IMessage<RotateSnakeHeroesEvent>, global::System.IEquatable<RotateSnakeHeroesEvent>, global::Google.Protobuf.IDeepCloneable<RotateSnakeHeroesEvent> {
    public RotateSnakeHeroesEvent() {
    }

    public RotateSnakeHeroesEvent(RotateSnakeHeroesEvent other) : this() {
      tickNum = other.tickNum;
      eventKey = other.eventKey != null ? global::protobuf.Cloner.Clone<EventKey>(other.eventKey) : null;
      rejected = other.rejected;
    }

		public override void ApplyEvent (BattleProcessContext context)
		{
      SnakeTO snakeTO = context.progress.GetUniquePlayerSnakeByPlayerId (eventKey.mappedPlayerId);

			if (snakeTO == null) {
				return;
			}

			// A chain of one hero, or none, has nothing to rotate, so nothing is enqueued either.
			if(snakeTO.heroes.Count <= 1){
				return;
			}

			// Slot 0 is the hero that moves back. It is captured before the loop overwrites that
			// slot.
			HeroTO lastHero = snakeTO.heroes [0];

			context.actionEvents.Enqueue (new HideSpellCastAreaEvent (eventKey.mappedPlayerId, lastHero.heroId, lastHero.belongsTOSnakeId));

      // The position, direction and head distance the predecessor had before the rotation.
      snake.gameconfig.LongPosition position = lastHero.position;
      snake.gameconfig.Direction direction = lastHero.direction;
      int distanceToSnakeHead = lastHero.distanceToSnakeHead;

      int i = 0;
      // Each hero shifts one slot toward 0 and takes over its predecessor's position, direction
      // and head distance. The loop stops at the first summon, so summons keep their slots. For
      // example, [A,B,C,S] becomes [B,C,A,S].
      for (; i < snakeTO.heroes.Count - 1; i++) {
        HeroTO nextHero = snakeTO.heroes [i + 1];

				if (nextHero.isSummon) {
					break;
				}

        snakeTO.heroes [i] = nextHero;

				// Update next hero position based on current's
        snake.gameconfig.LongPosition nextPosition = nextHero.position;
        snake.gameconfig.Direction nextDirection = nextHero.direction;
        int nextDistanceToSnakeHead = nextHero.distanceToSnakeHead;
        nextHero.position = position;
        nextHero.direction = direction;
        nextHero.distanceToSnakeHead = distanceToSnakeHead;
        position = nextPosition;
        direction = nextDirection;
        distanceToSnakeHead = nextDistanceToSnakeHead;
      }

      // If heroes[1] is a summon, i stays 0, lastHero keeps its own values, the order is
      // unchanged and the shield stays where it is.
      snakeTO.heroes[i] = lastHero;

			// First moves to the freed slot. Position belongs to the hero that was there.
			lastHero.position = position;
			lastHero.direction = direction;
			lastHero.distanceToSnakeHead = distanceToSnakeHead;

			// Update shield on hero
			var heroService = context.repositoryFactory.heroService;

			// The shield moves only when the front hero changed and only while it is active at the
			// current tick. The new front hero gets the same end tick, so the remaining duration
			// carries over.
			if (i > 0 && heroService.HasShield(lastHero, context.progress.tickNum)) {
				HeroTO newLastHero = snakeTO.heroes[0];

				heroService.SetHeroShield(newLastHero, lastHero.combinedStats.shieldEndTick);
				heroService.DisableHeroShield(lastHero);

				context.actionEvents.Enqueue(new TriggerHeroShieldEvent(lastHero.heroId, false));
				context.actionEvents.Enqueue(new TriggerHeroShieldEvent(newLastHero.heroId, true));
			}

			// Enqueued on every rotation, whether or not a shield moved.
			context.actionEvents.Enqueue (new UpdateSpellInventoryButtonEvent (0, eventKey.mappedPlayerId));
		}

    public RotateSnakeHeroesEvent Clone() {
      return new RotateSnakeHeroesEvent(this);
    }

    public override object CloneMessage() {
      return new RotateSnakeHeroesEvent(this);
    }

    public override bool Equals(object other) {
      return Equals(other as RotateSnakeHeroesEvent);
    }

    public bool Equals(RotateSnakeHeroesEvent other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (tickNum != other.tickNum) return false;
      if (!global::protobuf.Comparator.Equals<EventKey>(eventKey, other.eventKey)) return false;
      if (rejected != other.rejected) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // Fields at their default values are left out of the hash, so a default event hashes to 1.
      if (tickNum != 0) hash ^= tickNum.GetHashCode();
      if (eventKey != null) hash ^= eventKey.GetHashCode();
      if (rejected != false) hash ^= rejected.GetHashCode();
      return hash;
    }

    /// <summary>
    /// This event adds no fields of its own beyond the base, so it writes nothing and reports size
    /// 0.
    /// </summary>
    public override void WriteSubMessageTo(global::Google.Protobuf.CodedOutputStream output) {
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      return size;
    }

    public void MergeFrom(RotateSnakeHeroesEvent other) {
      if (other == null) {
        return;
      }
      // tickNum and rejected are overwritten even when other holds defaults. eventKey is merged,
      // not replaced.
      tickNum = other.tickNum;
      if (other.eventKey != null) {
        if (eventKey == null) {
          eventKey = new EventKey();
        }
        eventKey.MergeFrom(other.eventKey);
      }
      rejected = other.rejected;
    }

    public override void ReadFrom(global::Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (global::Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
          case 1: {
            tickNum = input.ReadInt32();
            break;
          }
          case 2: {
            if (eventKey == null) {
              eventKey = new EventKey();
            }
            input.ReadMessage(eventKey);
            break;
          }
          // Field number 3 is not read here. It falls to the default branch and is skipped, as any
          // unknown field is.
          case 4: {
            rejected = input.ReadBool();
            break;
          }
          default:
            input.SkipLastField();
            break;
        }
      }
    }
  }
}
