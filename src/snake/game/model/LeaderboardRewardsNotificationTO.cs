/*
 * Protobuf message with no fields: any two non-null instances are equal, every instance hashes to
 * 1, writing emits nothing and the size is always 0.
 */
using System;
using Google.Protobuf;

using pb = global::Google.Protobuf;

namespace snake.game.model {
  /// <summary>
  /// Field 20 of NotificationTO. Nothing reads a value of it, so it holds no fields; a reader skips every field.
  /// </summary>
  public class LeaderboardRewardsNotificationTO : pb::IMessage<LeaderboardRewardsNotificationTO>, pb::IMessage, IEquatable<LeaderboardRewardsNotificationTO>, pb::IDeepCloneable<LeaderboardRewardsNotificationTO> {

    public LeaderboardRewardsNotificationTO() {
    }

    /// <summary>
    /// The copy constructor has nothing to copy, so Clone and CloneMessage each return a new empty
    /// instance.
    /// </summary>
    public LeaderboardRewardsNotificationTO(LeaderboardRewardsNotificationTO other) : this() {
    }

    public LeaderboardRewardsNotificationTO Clone() {
      return new LeaderboardRewardsNotificationTO(this);
    }

    public object CloneMessage() {
      return new LeaderboardRewardsNotificationTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as LeaderboardRewardsNotificationTO);
    }

    public bool Equals(LeaderboardRewardsNotificationTO other) {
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

    public void MergeFrom(LeaderboardRewardsNotificationTO other) {
      if (other == null) {
        return;
      }
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag yields 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            // SkipLastField consumes the value of the tag just read according to its wire type, so
            // the next ReadTag starts at the following field.
            input.SkipLastField();
            break;
        }
      }
    }

  }
}
