/*
 * Stands as an empty protobuf message: it writes no bytes, reports a size of zero and counts any
 * two instances as equal. When read, it skips every field, so the input still moves past the
 * message's bytes.
 */
using System;
using Google.Protobuf;

using pb = global::Google.Protobuf;

namespace snake.game.model {
  /// <summary>
  /// Field 21 of NotificationTO. Nothing reads a value of it, so it holds no fields; a reader skips every field.
  /// </summary>
  public class LeagueChangeNotificationTO : pb::IMessage<LeagueChangeNotificationTO>, pb::IMessage, IEquatable<LeagueChangeNotificationTO>, pb::IDeepCloneable<LeagueChangeNotificationTO> {

    public LeagueChangeNotificationTO() {
    }

    public LeagueChangeNotificationTO(LeagueChangeNotificationTO other) : this() {
    }

    public LeagueChangeNotificationTO Clone() {
      return new LeagueChangeNotificationTO(this);
    }

    public object CloneMessage() {
      return new LeagueChangeNotificationTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as LeagueChangeNotificationTO);
    }

    /// <summary>
    /// Any non-null instance equals any other, which matches GetHashCode always returning 1.
    /// </summary>
    public bool Equals(LeagueChangeNotificationTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
    }

    public int CalculateSize() {
      int size = 0;
      return size;
    }

    public void MergeFrom(LeagueChangeNotificationTO other) {
      if (other == null) {
        return;
      }
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or enclosing message; until then each tag's
      // field is skipped whatever its number.
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
        }
      }
    }

  }
}
