/*
 * Applies a speed change to the leader hero of the player's snake, but only while that snake is
 * alive and its current leader matches heroId. The event is also a protobuf message. The copy
 * constructor backs Clone and CloneMessage, and equality, hashing and MergeFrom cover all five
 * fields. WriteSubMessageTo emits only speed and heroId, as fields 10 and 11. ReadFrom also parses
 * tickNum, eventKey and rejected, and skips any unknown field.
 */
using pb = global::Google.Protobuf;
using snake.model.events;

namespace snake.model.events {
  public class ChangeSpeedEvent : BattleEvent, pb::IMessage<ChangeSpeedEvent>, pb::IMessage, System.IEquatable<ChangeSpeedEvent>, pb::IDeepCloneable<ChangeSpeedEvent> {

    public int speed;
    public int heroId;

    public ChangeSpeedEvent() {
    }

    public ChangeSpeedEvent(ChangeSpeedEvent other) : this() {
      tickNum = other.tickNum;
      // The key is deep-cloned so the copy does not share the key object with the original; a null
      // key stays null.
      eventKey = other.eventKey != null ? protobuf.Cloner.Clone<EventKey>(other.eventKey) : null;
      rejected = other.rejected;
      speed = other.speed;
      heroId = other.heroId;
    }

    public override void ApplyEvent(BattleProcessContext context) {

      // Looks the snake up by the key's mapped player id, so eventKey must be set before the event
      // is applied or this line throws.
      SnakeTO snake = context.progress.GetUniquePlayerSnakeByPlayerId(eventKey.mappedPlayerId);
      if (snake == null || snake.IsDead()) {
        return;
      }
      HeroTO snakeLeader = snake.GetSnakeLeader();
      // If the snake is now led by a different hero, the change is dropped rather than given to
      // that hero.
      if (snakeLeader == null || snakeLeader.heroId != this.heroId) {
        return;
      }

      context.repositoryFactory.heroService.AddHeroSpeed(snakeLeader, speed);
    }

    public ChangeSpeedEvent Clone() {
      return new ChangeSpeedEvent(this);
    }

    #region CloneMessage
    public override object CloneMessage() =>new ChangeSpeedEvent(this);
    #endregion

    #region Equals
    public override bool Equals(object other) {
      return Equals(other as ChangeSpeedEvent);
    }

    public bool Equals(ChangeSpeedEvent other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (tickNum != other.tickNum) return false;
      if (!protobuf.Comparator.Equals(eventKey, other.eventKey)) return false;
      if (rejected != other.rejected) return false;
      if (speed != other.speed) return false;
      if (heroId != other.heroId) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // The hash starts at 1 and only non-default fields are XORed in, so zero, false or null
      // fields leave it unchanged.
      if (tickNum != 0) hash ^= tickNum.GetHashCode();
      if (eventKey != null) hash ^= eventKey.GetHashCode();
      if (rejected != false) hash ^= rejected.GetHashCode();
      if (speed != 0) hash ^= speed.GetHashCode();
      if (heroId != 0) hash ^= heroId.GetHashCode();
      return hash;
    }
    #endregion
    #region CalculateSubMessageSize
    public override int CalculateSubMessageSize() {
      int size = 0;
      // Each non-zero field costs one tag byte plus its varint size, matching what
      // WriteSubMessageTo emits; speed 5 adds 2 bytes, and a negative value adds 11.
      if (speed != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(speed);
      }
      if (heroId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(heroId);
      }
      return size;
    }
    #endregion
    #region MergeFrom
    public void MergeFrom(ChangeSpeedEvent other) {
      if (other == null) {
        return;
      }
      // Scalars are copied even when other holds zero or false, so its defaults overwrite this
      // event's values; only eventKey is merged into the existing key.
      tickNum = other.tickNum;
      if (other.eventKey != null) {
        if (eventKey == null) {
          eventKey = new EventKey();
        }
        eventKey.MergeFrom(other.eventKey);
      }
      rejected = other.rejected;
      speed = other.speed;
      heroId = other.heroId;
    }
    #endregion
    #region WriteSubMessageTo
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (speed != 0) {
        // 0x50 is field 10 with varint wire type (10 << 3 = 80), and 0x58 is field 11 (88).
        output.WriteRawTag(0x50);
        output.WriteInt32(speed);
      }
      if (heroId != 0) {
        output.WriteRawTag(0x58);
        output.WriteInt32(heroId);
      }
    }
    #endregion
    #region ReadFrom
    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch (pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
              tickNum = input.ReadInt32();
              break;
            }
          case 2: {
              // An existing key is reused, so the parsed data merges into it instead of replacing
              // it.
              if (eventKey == null) {
                eventKey = new EventKey();
              }
              input.ReadMessage(eventKey);
              break;
            }
          case 4: {
              rejected = input.ReadBool();
              break;
            }
          case 10: {
              speed = input.ReadInt32();
              break;
            }
          case 11: {
              heroId = input.ReadInt32();
              break;
            }
        }
      }
    }
    #endregion
  }
}
