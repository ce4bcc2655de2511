/*
 * Defines a battle event whose ApplyEvent does nothing, so applying it leaves the battle context
 * unchanged. It carries only the tick number, event key and rejected flag. The other members copy,
 * compare, hash, merge and read those three fields through protobuf, and the class writes no
 * fields of its own.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.IO;
namespace snake.model.events {
  public class ToggleSnakeMovementEvent : global::snake.model.events.BattleEvent, global::Google.Protobuf.IMessage<ToggleSnakeMovementEvent>, global::System.IEquatable<ToggleSnakeMovementEvent>, global::Google.Protobuf.IDeepCloneable<ToggleSnakeMovementEvent> {
    public ToggleSnakeMovementEvent() {
    }

    /// <summary>
    /// The copy deep-clones the event key through the protobuf cloner, so later changes to one
    /// instance's key do not reach the other.
    /// </summary>
    public ToggleSnakeMovementEvent(ToggleSnakeMovementEvent other) : this() {
      tickNum = other.tickNum;
      eventKey = other.eventKey != null ? global::protobuf.Cloner.Clone<EventKey>(other.eventKey) : null;
      rejected = other.rejected;
    }

		/// <summary>
		/// Running this changes no state and queues no action events.
		/// </summary>
		public override void ApplyEvent (BattleProcessContext context)
		{
		}

    public ToggleSnakeMovementEvent Clone() {
      return new ToggleSnakeMovementEvent(this);
    }

    public override object CloneMessage() {
      return new ToggleSnakeMovementEvent(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ToggleSnakeMovementEvent);
    }

    public bool Equals(ToggleSnakeMovementEvent other) {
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

    /// <summary>
    /// Starting at 1 and XORing in only the non-default fields makes an instance with all defaults
    /// hash to 1.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (tickNum != 0) hash ^= tickNum.GetHashCode();
      if (eventKey != null) hash ^= eventKey.GetHashCode();
      if (rejected != false) hash ^= rejected.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Nothing is written here, and the size of 0 agrees with that.
    /// </summary>
    public override void WriteSubMessageTo(global::Google.Protobuf.CodedOutputStream output) {
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      return size;
    }

    public void MergeFrom(ToggleSnakeMovementEvent other) {
      if (other == null) {
        return;
      }
      // Tick number and rejected flag are copied even when they are defaults in the source, while
      // the event key is merged field by field.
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
        // Tags 1, 2 and 4 fill the tick number, event key and rejected flag; unknown fields are
        // skipped until the stream returns tag 0.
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
