/*
 * Represents a private-room update response as a protobuf message with three optional fields.
 * WriteTo encodes the fields and ReadFrom decodes them by field number. MergeFrom and the copy
 * constructor combine or duplicate instances. A null notification, a zero rejectCode and a null
 * rejectMessage are left out of the output. CalculateSize must skip exactly the fields WriteTo
 * skips, or a length prefix computed from it would not match the bytes written.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pbc = Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.game.proto {

  #region Messages

  public class RespUpdatePrivateRoom : IMessage<RespUpdatePrivateRoom>, IMessage, System.IEquatable<RespUpdatePrivateRoom>, IDeepCloneable<RespUpdatePrivateRoom> {

    public snake.game.model.BattleWaitingNotificationTO notification;

    public JoinPrivateRoomRejectCode rejectCode;

    public string rejectMessage;

    public RespUpdatePrivateRoom() {
    }

    /// <summary>
    /// Deep-copies notification through the cloner, so editing the copy's notification leaves the
    /// source untouched; the enum and the immutable string are just assigned.
    /// </summary>
    public RespUpdatePrivateRoom(RespUpdatePrivateRoom other) : this() {
      if (other.notification != null) {
      	notification = protobuf.Cloner.Clone<snake.game.model.BattleWaitingNotificationTO>(other.notification);
      } else {
      	notification = null;
      }
      rejectCode = other.rejectCode;
      rejectMessage = other.rejectMessage;
    }

    public RespUpdatePrivateRoom Clone() {
      return new RespUpdatePrivateRoom(this);
    }

    public object CloneMessage() {
      return new RespUpdatePrivateRoom(this);
    }

    public override bool Equals(object other) {
      return Equals(other as RespUpdatePrivateRoom);
    }

    public bool Equals(RespUpdatePrivateRoom other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(notification, other.notification)) return false;
      if (rejectCode != other.rejectCode) return false;
      if (!protobuf.Comparator.Equals(rejectMessage, other.rejectMessage)) return false;
      return true;
    }

    /// <summary>
    /// Starts at 1 and XORs in each non-default field, so a null field and one holding its default
    /// value (zero or an empty string) leave ret unchanged alike.
    /// </summary>
    public override int GetHashCode() {
      int ret = 1;
      if (notification != null) {
        ret ^= notification.GetHashCode();
      }
      if (rejectCode != 0) {
        ret ^= rejectCode.GetHashCode();
      }
      if (rejectMessage != null && rejectMessage.Length != 0) {
        ret ^= rejectMessage.GetHashCode();
      }
      return ret;
    }

    public void WriteTo(CodedOutputStream output) {
      if (notification != null) {
        // A tag is the field number shifted left three bits OR the wire type: 1 << 3 | 2 = 10
        // marks field 1 as length-delimited, 16 is field 2 as a varint, and 26 is field 3 as
        // length-delimited.
        output.WriteRawTag(10);
        output.WriteMessage(notification);
      }
      if (rejectCode != 0) {
        output.WriteRawTag(16);
        output.WriteEnum((int) rejectCode);
      }
      // Only null is skipped, so an empty rejectMessage is still written as its tag followed by a
      // zero length.
      if (rejectMessage != null) {
        output.WriteRawTag(26);
        output.WriteString(rejectMessage);
      }
    }

    public int CalculateSize() {
      int ret = 0;
      if (notification != null) {
        // Every field number here is below 16, so its tag fits in one varint byte, which is the 1
        // added to each term.
        ret += 1 + CodedOutputStream.ComputeMessageSize(notification);
      }
      if (rejectCode != 0) {
        ret += 1 + CodedOutputStream.ComputeEnumSize((int) rejectCode);
      }
      if (rejectMessage != null) {
        ret += 1 + CodedOutputStream.ComputeStringSize(rejectMessage);
      }
      return ret;
    }

    public void MergeFrom(RespUpdatePrivateRoom other) {
      if (other == null) {
        return;
      }
      if (other.notification != null) {
        if (notification == null) {
        	notification = new snake.game.model.BattleWaitingNotificationTO();
        }
        notification.MergeFrom(other.notification);
      }
      // The enum and string are overwritten even when other holds zero or null, while notification
      // is merged field by field into any existing instance.
      rejectCode = other.rejectCode;
      rejectMessage = other.rejectMessage;
    }

    public void ReadFrom(CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, ending the loop; unknown field numbers are skipped,
      // and a repeated field 1 merges into the existing notification instead of replacing it.
      while ((tag = input.ReadTag()) != 0) {
        switch(WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            if (notification == null) {
              notification = new snake.game.model.BattleWaitingNotificationTO();
            }
            input.ReadMessage(notification);
            break;
          }
          case 2: {
            rejectCode = (JoinPrivateRoomRejectCode) input.ReadEnum();
            break;
          }
          case 3: {
            rejectMessage = input.ReadString();
            break;
          }
        }
      }
    }

  }

  #endregion


}
