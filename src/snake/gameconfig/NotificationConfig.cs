/*
 * Holds a single int64 player notification lifetime in seconds as protobuf field 1, varint-encoded
 * and omitted when zero. Encoding, sizing, copying, merging and decoding all touch just this one
 * field.
 */
using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig {

  #region Messages  // Message: NotificationConfig
  /// <summary>
  /// Config for notifications in Fortress.
  /// </summary>
  public class NotificationConfig : pb::IMessage<NotificationConfig> {
    /// <summary>
    /// Zero is the default: it is never written, and decoding input without field 1 leaves the
    /// current value.
    /// </summary>
    public long playerNotificationLifetimeSeconds;

    public NotificationConfig () {}

    public NotificationConfig (NotificationConfig other) : this () {
      playerNotificationLifetimeSeconds = other.playerNotificationLifetimeSeconds;
    }

    public NotificationConfig Clone() {
      return new NotificationConfig(this);
    }

		public object CloneMessage()
		{
			return new NotificationConfig (this);
		}

    public override bool Equals(object other) { return Equals(other as NotificationConfig); }

    public bool Equals(NotificationConfig other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (playerNotificationLifetimeSeconds != other.playerNotificationLifetimeSeconds) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // The Int64 hash XORs its upper and lower 32 bits before being mixed into the seed of 1.
      if (playerNotificationLifetimeSeconds != 0L) hash ^= playerNotificationLifetimeSeconds.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (playerNotificationLifetimeSeconds != 0L) {
        output.WriteTag(1, pb::WireFormat.WireType.Varint);
        output.WriteInt64(playerNotificationLifetimeSeconds);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (playerNotificationLifetimeSeconds != 0L) {
        // Example: 86400 seconds needs a 3-byte varint, so the total is 1 + 3 = 4 bytes; a
        // negative value takes 10.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(playerNotificationLifetimeSeconds);
      }
      return size;
    }

    public void MergeFrom(NotificationConfig other) {
      if (other == null) {
        return;
      }
      // Copies the value even when it is 0.
      playerNotificationLifetimeSeconds = other.playerNotificationLifetimeSeconds;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            playerNotificationLifetimeSeconds = input.ReadInt64();
            break;
          }
        }
      }
    }
  }

  #endregion
}
