/*
 * Wraps a notification's type and identifier for protobuf transport, with the enum as field 1 and
 * the string as field 2. WriteTo and CalculateSize skip a zero type and a null identifier under
 * matching tests. ReadFrom reverses WriteTo and skips field numbers it does not handle.
 */
using System;
using Google.Protobuf;
using pb = global::Google.Protobuf;

namespace snake.game.model {
  ///<summary>
  /// model for notifications of the server
  ///</summary>
  public class TemporaryNotificationTO : pb::IMessage<TemporaryNotificationTO>, pb::IMessage, IEquatable<TemporaryNotificationTO>, pb::IDeepCloneable<TemporaryNotificationTO> {

    ///<summary>
    /// how was the notification sent
    ///</summary>
    public NotificationType notificationType;

    public string notificationId;

    public TemporaryNotificationTO() {
    }

    /// <summary>
    /// Both fields are either immutable or value types, so the copy shares nothing mutable with
    /// other.
    /// </summary>
    public TemporaryNotificationTO(TemporaryNotificationTO other) : this() {
      notificationType = other.notificationType;
      notificationId = other.notificationId;
    }

    public TemporaryNotificationTO Clone() {
      return new TemporaryNotificationTO(this);
    }

    public object CloneMessage() {
      return new TemporaryNotificationTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as TemporaryNotificationTO);
    }

    public bool Equals(TemporaryNotificationTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (notificationType != other.notificationType) return false;
      if (!protobuf.Comparator.Equals(notificationId, other.notificationId)) return false;
      return true;
    }

    /// <summary>
    /// With both fields at their defaults the hash stays 1. An empty identifier is treated like
    /// null here, although WriteTo still writes it.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (notificationType != 0) hash ^= notificationType.GetHashCode();
      if (notificationId != null && notificationId.Length != 0) hash ^= notificationId.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (notificationType != 0) {
        output.WriteTag(1, pb::WireFormat.WireType.Varint);
        output.WriteEnum((int) notificationType);
      }
      if (notificationId != null) {
        output.WriteTag(2, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(notificationId);
      }
    }

    /// <summary>
    /// Each tag takes one byte, so a type of 2 with an identifier of 5 ASCII characters gives (1 +
    /// 1) + (1 + 1 + 5) = 9 bytes.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (notificationType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) notificationType);
      }
      if (notificationId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(notificationId);
      }
      return size;
    }

    /// <summary>
    /// Both fields are copied as they are, so a zero type or a null id in other replaces the
    /// current value.
    /// </summary>
    public void MergeFrom(TemporaryNotificationTO other) {
      if (other == null) {
        return;
      }
      notificationType = other.notificationType;
      notificationId = other.notificationId;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            // A value outside the named members of NotificationType is kept as the raw integer
            // after the cast.
            notificationType = (global::snake.game.model.NotificationType) input.ReadEnum();
            break;
          }
          case 2: {
            notificationId = input.ReadString();
            break;
          }
        }
      }
    }

  }

}
