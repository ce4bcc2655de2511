/*
 * Holds one alliance notification as a protobuf message: a type, an id, a send time and one
 * payload field per notification kind, plus helpers that check a type together with its payload.
 * WriteTo and CalculateSize emit and measure the same fields under the same conditions, ReadFrom
 * fills an instance from a stream tag by tag, and MergeFrom and the copy constructor combine or
 * copy instances in memory. The payload fields are set independently of each other and of the
 * type, so any number of them can be non-null at once. The helpers at the end report a kind only
 * when the type and its matching payload agree.
 */
using Google.Protobuf;
using System;
using pb = Google.Protobuf;

namespace snake.game.model
{
  /// <summary>
  /// Fields are public and can change at any time, so a size from CalculateSize only holds for the
  /// state it was computed on and must be recomputed after any change before WriteTo is relied on.
  /// </summary>
  public class AllianceNotificationTO : IMessage<AllianceNotificationTO>, IEquatable<AllianceNotificationTO>, IDeepCloneable<AllianceNotificationTO> {
    /// <summary>
    /// Field 1 on the wire; CreateAlliance is treated as the default here, so it is never written
    /// and never hashed, and a reader gets it back only through the value its instance already
    /// holds.
    /// </summary>
    public AllianceNotificationType notificationType;
    /// <summary>
    /// Field 2; WriteTo skips only null, while GetHashCode also skips an empty string.
    /// </summary>
    public string notificationId;
    /// <summary>
    /// Field 3, a signed 64-bit varint written only when non-zero; a negative value takes ten bytes
    /// on the wire.
    /// </summary>
    public long timeSent;
    /// <summary>
    /// Fields 10 to 20 follow, one payload per notification kind; the helpers at the end pair each
    /// type value with one of them.
    /// </summary>
    public CreateAllianceMessageNotificationTO createAllianceMessageNotificationTO;
    public JoinAllianceMessageNotificationTO joinAllianceMessageNotificationTO;
    public LeaveAllianceMessageNotificationTO leaveAllianceMessageNotificationTO;
    public PromoteAllianceMemberMessageNotificationTO promoteAllianceMemberMessageNotificationTO;
    public DemoteAllianceMemberMessageNotificationTO demoteAllianceMemberMessageNotificationTO;
    public RemoveAllianceMemberMessageNotificationTO removeAllianceMemberMessageNotificationTO;
    public TransferAllianceOwnerMessageNotificationTO transferAllianceOwnerMessageNotificationTO;
    public RequestJoinAllianceMessageNotificationTO requestJoinAllianceMessageNotificationTO;
    public MessageAllianceNotificationTO messageAllianceNotificationTO;
    public PrivateBattleRequestAllianceNotificationTO privateBattleRequestAllianceNotificationTO;
    public AllianceReplayNotificationTO allianceReplayNotificationTO;

    /// <summary>
    /// Leaves every payload null, the id null, the time 0 and the type at the enum's default value.
    /// </summary>
    public AllianceNotificationTO() {
    }

    /// <summary>
    /// Strings are immutable and the other scalars are values, so plain assignment copies them;
    /// each non-null payload goes through protobuf.Cloner.Clone and a null one stays null. other is
    /// dereferenced without a check, so a null argument throws a NullReferenceException.
    /// </summary>
    public AllianceNotificationTO(AllianceNotificationTO other) : this() {
      notificationType = other.notificationType;
      notificationId = other.notificationId;
      timeSent = other.timeSent;
      if (other.createAllianceMessageNotificationTO != null) {
        createAllianceMessageNotificationTO = protobuf.Cloner.Clone(other.createAllianceMessageNotificationTO);
      } else {
        createAllianceMessageNotificationTO = null;
      }
      if (other.joinAllianceMessageNotificationTO != null) {
        joinAllianceMessageNotificationTO = protobuf.Cloner.Clone(other.joinAllianceMessageNotificationTO);
      } else {
        joinAllianceMessageNotificationTO = null;
      }
      if (other.leaveAllianceMessageNotificationTO != null) {
        leaveAllianceMessageNotificationTO = protobuf.Cloner.Clone(other.leaveAllianceMessageNotificationTO);
      } else {
        leaveAllianceMessageNotificationTO = null;
      }
      if (other.promoteAllianceMemberMessageNotificationTO != null) {
        promoteAllianceMemberMessageNotificationTO = protobuf.Cloner.Clone(other.promoteAllianceMemberMessageNotificationTO);
      } else {
        promoteAllianceMemberMessageNotificationTO = null;
      }
      if (other.demoteAllianceMemberMessageNotificationTO != null) {
        demoteAllianceMemberMessageNotificationTO = protobuf.Cloner.Clone(other.demoteAllianceMemberMessageNotificationTO);
      } else {
        demoteAllianceMemberMessageNotificationTO = null;
      }
      if (other.removeAllianceMemberMessageNotificationTO != null) {
        removeAllianceMemberMessageNotificationTO = protobuf.Cloner.Clone(other.removeAllianceMemberMessageNotificationTO);
      } else {
        removeAllianceMemberMessageNotificationTO = null;
      }
      if (other.transferAllianceOwnerMessageNotificationTO != null) {
        transferAllianceOwnerMessageNotificationTO = protobuf.Cloner.Clone(other.transferAllianceOwnerMessageNotificationTO);
      } else {
        transferAllianceOwnerMessageNotificationTO = null;
      }
      if (other.requestJoinAllianceMessageNotificationTO != null) {
        requestJoinAllianceMessageNotificationTO = protobuf.Cloner.Clone(other.requestJoinAllianceMessageNotificationTO);
      } else {
        requestJoinAllianceMessageNotificationTO = null;
      }
      if (other.messageAllianceNotificationTO != null) {
        messageAllianceNotificationTO = protobuf.Cloner.Clone(other.messageAllianceNotificationTO);
      } else {
        messageAllianceNotificationTO = null;
      }
      if (other.privateBattleRequestAllianceNotificationTO != null) {
        privateBattleRequestAllianceNotificationTO = protobuf.Cloner.Clone(other.privateBattleRequestAllianceNotificationTO);
      } else {
        privateBattleRequestAllianceNotificationTO = null;
      }
      if (other.allianceReplayNotificationTO != null) {
        allianceReplayNotificationTO = protobuf.Cloner.Clone(other.allianceReplayNotificationTO);
      } else {
        allianceReplayNotificationTO = null;
      }
    }

    /// <summary>
    /// Clone and CloneMessage both build through the copy constructor; CloneMessage only differs in
    /// returning the result as object.
    /// </summary>
    public AllianceNotificationTO Clone() {
      return new AllianceNotificationTO(this);
    }

    public object CloneMessage() {
      return new AllianceNotificationTO(this);
    }

    public override bool Equals(object other) {
      // An argument of any other type becomes null through the as cast and so compares unequal.
      return Equals(other as AllianceNotificationTO);
    }

    /// <summary>
    /// Checks the fields in declaration order and returns false at the first difference; the id and
    /// every payload are compared through protobuf.Comparator.Equals instead of by reference.
    /// </summary>
    public bool Equals(AllianceNotificationTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (notificationType != other.notificationType) {
        return false;
      }
      if (!protobuf.Comparator.Equals(notificationId, other.notificationId)) {
        return false;
      }
      if (timeSent != other.timeSent) {
        return false;
      }
      if (!protobuf.Comparator.Equals(createAllianceMessageNotificationTO, other.createAllianceMessageNotificationTO)) {
        return false;
      }
      if (!protobuf.Comparator.Equals(joinAllianceMessageNotificationTO, other.joinAllianceMessageNotificationTO)) {
        return false;
      }
      if (!protobuf.Comparator.Equals(leaveAllianceMessageNotificationTO, other.leaveAllianceMessageNotificationTO)) {
        return false;
      }
      if (!protobuf.Comparator.Equals(promoteAllianceMemberMessageNotificationTO, other.promoteAllianceMemberMessageNotificationTO)) {
        return false;
      }
      if (!protobuf.Comparator.Equals(demoteAllianceMemberMessageNotificationTO, other.demoteAllianceMemberMessageNotificationTO)) {
        return false;
      }
      if (!protobuf.Comparator.Equals(removeAllianceMemberMessageNotificationTO, other.removeAllianceMemberMessageNotificationTO)) {
        return false;
      }
      if (!protobuf.Comparator.Equals(transferAllianceOwnerMessageNotificationTO, other.transferAllianceOwnerMessageNotificationTO)) {
        return false;
      }
      if (!protobuf.Comparator.Equals(requestJoinAllianceMessageNotificationTO, other.requestJoinAllianceMessageNotificationTO)) {
        return false;
      }
      if (!protobuf.Comparator.Equals(messageAllianceNotificationTO, other.messageAllianceNotificationTO)) {
        return false;
      }
      if (!protobuf.Comparator.Equals(privateBattleRequestAllianceNotificationTO, other.privateBattleRequestAllianceNotificationTO)) {
        return false;
      }
      if (!protobuf.Comparator.Equals(allianceReplayNotificationTO, other.allianceReplayNotificationTO)) {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Starts at 1 and XORs in the hash of each field that differs from its default, so an instance
    /// with every field at its default hashes to 1. Because XOR cancels equal values, two different
    /// fields with the same hash cancel each other out.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      // Uses the same default tests as WriteTo for the type, the time and the payloads, but for
      // the id an empty string is skipped as well as null.
      if (notificationType != AllianceNotificationType.CreateAlliance) {
        hash ^= notificationType.GetHashCode();
      }
      if (notificationId != null && notificationId.Length != 0) {
        hash ^= notificationId.GetHashCode();
      }
      if (timeSent != 0L) {
        hash ^= timeSent.GetHashCode();
      }
      if (createAllianceMessageNotificationTO != null) {
        hash ^= createAllianceMessageNotificationTO.GetHashCode();
      }
      if (joinAllianceMessageNotificationTO != null) {
        hash ^= joinAllianceMessageNotificationTO.GetHashCode();
      }
      if (leaveAllianceMessageNotificationTO != null) {
        hash ^= leaveAllianceMessageNotificationTO.GetHashCode();
      }
      if (promoteAllianceMemberMessageNotificationTO != null) {
        hash ^= promoteAllianceMemberMessageNotificationTO.GetHashCode();
      }
      if (demoteAllianceMemberMessageNotificationTO != null) {
        hash ^= demoteAllianceMemberMessageNotificationTO.GetHashCode();
      }
      if (removeAllianceMemberMessageNotificationTO != null) {
        hash ^= removeAllianceMemberMessageNotificationTO.GetHashCode();
      }
      if (transferAllianceOwnerMessageNotificationTO != null) {
        hash ^= transferAllianceOwnerMessageNotificationTO.GetHashCode();
      }
      if (requestJoinAllianceMessageNotificationTO != null) {
        hash ^= requestJoinAllianceMessageNotificationTO.GetHashCode();
      }
      if (messageAllianceNotificationTO != null) {
        hash ^= messageAllianceNotificationTO.GetHashCode();
      }
      if (privateBattleRequestAllianceNotificationTO != null) {
        hash ^= privateBattleRequestAllianceNotificationTO.GetHashCode();
      }
      if (allianceReplayNotificationTO != null) {
        hash ^= allianceReplayNotificationTO.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Writes the fields in ascending field number order. Each tag is the field number shifted left
    /// three bits with the wire type in the low bits: field 2, length-delimited, gives (2 &lt;&lt;
    /// 3) | 2 = 18.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (notificationType != AllianceNotificationType.CreateAlliance) {
        output.WriteTag(1, pb::WireFormat.WireType.Varint);
        output.WriteEnum((int) notificationType);
      }
      // Only null is skipped, so an empty id still goes out as tag byte 18 followed by a length
      // byte of 0, two bytes in all.
      if (notificationId != null) {
        output.WriteTag(2, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(notificationId);
      }
      // Example: timeSent 300 writes tag byte 24, which is (3 << 3) | 0, then the varint bytes
      // 0xAC 0x02.
      if (timeSent != 0L) {
        output.WriteTag(3, pb::WireFormat.WireType.Varint);
        output.WriteInt64(timeSent);
      }
      // Payloads go out as length-delimited submessages: WriteMessage writes the payload's size
      // first, taken from its own CalculateSize, and then its fields.
      if (createAllianceMessageNotificationTO != null) {
        output.WriteTag(10, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(createAllianceMessageNotificationTO);
      }
      if (joinAllianceMessageNotificationTO != null) {
        output.WriteTag(11, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(joinAllianceMessageNotificationTO);
      }
      if (leaveAllianceMessageNotificationTO != null) {
        output.WriteTag(12, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(leaveAllianceMessageNotificationTO);
      }
      if (promoteAllianceMemberMessageNotificationTO != null) {
        output.WriteTag(13, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(promoteAllianceMemberMessageNotificationTO);
      }
      if (demoteAllianceMemberMessageNotificationTO != null) {
        output.WriteTag(14, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(demoteAllianceMemberMessageNotificationTO);
      }
      if (removeAllianceMemberMessageNotificationTO != null) {
        output.WriteTag(15, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(removeAllianceMemberMessageNotificationTO);
      }
      // From field 16 on, the tag takes two bytes on the wire, which CalculateSize has to count.
      if (transferAllianceOwnerMessageNotificationTO != null) {
        output.WriteTag(16, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(transferAllianceOwnerMessageNotificationTO);
      }
      if (requestJoinAllianceMessageNotificationTO != null) {
        output.WriteTag(17, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(requestJoinAllianceMessageNotificationTO);
      }
      if (messageAllianceNotificationTO != null) {
        output.WriteTag(18, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(messageAllianceNotificationTO);
      }
      if (privateBattleRequestAllianceNotificationTO != null) {
        output.WriteTag(19, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(privateBattleRequestAllianceNotificationTO);
      }
      if (allianceReplayNotificationTO != null) {
        output.WriteTag(20, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(allianceReplayNotificationTO);
      }
    }

    /// <summary>
    /// Must test exactly the same conditions as WriteTo, field by field. An enclosing message's
    /// length prefix comes from this value, so if the two drift apart that prefix no longer matches
    /// the bytes written.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (notificationType != AllianceNotificationType.CreateAlliance) {
        // The leading 1 is the tag byte: any field number up to 15 fits in one varint byte
        // together with its wire type.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) notificationType);
      }
      if (notificationId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(notificationId);
      }
      if (timeSent != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(timeSent);
      }
      if (createAllianceMessageNotificationTO != null) {
        // ComputeMessageSize counts the payload's length prefix as well as its body, so even an
        // empty payload costs 1 + 1 = 2 bytes here.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(createAllianceMessageNotificationTO);
      }
      if (joinAllianceMessageNotificationTO != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(joinAllianceMessageNotificationTO);
      }
      if (leaveAllianceMessageNotificationTO != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(leaveAllianceMessageNotificationTO);
      }
      if (promoteAllianceMemberMessageNotificationTO != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(promoteAllianceMemberMessageNotificationTO);
      }
      if (demoteAllianceMemberMessageNotificationTO != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(demoteAllianceMemberMessageNotificationTO);
      }
      if (removeAllianceMemberMessageNotificationTO != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(removeAllianceMemberMessageNotificationTO);
      }
      if (transferAllianceOwnerMessageNotificationTO != null) {
        // Fields 16 to 20 need a two-byte tag: for field 16, length-delimited, (16 << 3) | 2 =
        // 130, which is above 127 and so takes two varint bytes, while field 15 gives 122 and fits
        // in one.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(transferAllianceOwnerMessageNotificationTO);
      }
      if (requestJoinAllianceMessageNotificationTO != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(requestJoinAllianceMessageNotificationTO);
      }
      if (messageAllianceNotificationTO != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(messageAllianceNotificationTO);
      }
      if (privateBattleRequestAllianceNotificationTO != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(privateBattleRequestAllianceNotificationTO);
      }
      if (allianceReplayNotificationTO != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(allianceReplayNotificationTO);
      }
      return size;
    }

    /// <summary>
    /// The type, id and time are overwritten from other unconditionally, even when other holds
    /// defaults, so merging a fresh instance resets all three. A payload merges only when other has
    /// one; a payload that other lacks is left as it was. For example, merging an instance that has
    /// only a leave payload into one that has a join payload leaves both set.
    /// </summary>
    public void MergeFrom(AllianceNotificationTO other) {
      if (other == null) {
        return;
      }
      notificationType = other.notificationType;
      notificationId = other.notificationId;
      timeSent = other.timeSent;
      if (other.createAllianceMessageNotificationTO != null) {
        // Merging into a new empty target rather than assigning other's payload keeps the two
        // instances from sharing one payload object.
        if (createAllianceMessageNotificationTO == null) {
          createAllianceMessageNotificationTO = new CreateAllianceMessageNotificationTO();
        }
        createAllianceMessageNotificationTO.MergeFrom(other.createAllianceMessageNotificationTO);
      }
      if (other.joinAllianceMessageNotificationTO != null) {
        if (joinAllianceMessageNotificationTO == null) {
          joinAllianceMessageNotificationTO = new JoinAllianceMessageNotificationTO();
        }
        joinAllianceMessageNotificationTO.MergeFrom(other.joinAllianceMessageNotificationTO);
      }
      if (other.leaveAllianceMessageNotificationTO != null) {
        if (leaveAllianceMessageNotificationTO == null) {
          leaveAllianceMessageNotificationTO = new LeaveAllianceMessageNotificationTO();
        }
        leaveAllianceMessageNotificationTO.MergeFrom(other.leaveAllianceMessageNotificationTO);
      }
      if (other.promoteAllianceMemberMessageNotificationTO != null) {
        if (promoteAllianceMemberMessageNotificationTO == null) {
          promoteAllianceMemberMessageNotificationTO = new PromoteAllianceMemberMessageNotificationTO();
        }
        promoteAllianceMemberMessageNotificationTO.MergeFrom(other.promoteAllianceMemberMessageNotificationTO);
      }
      if (other.demoteAllianceMemberMessageNotificationTO != null) {
        if (demoteAllianceMemberMessageNotificationTO == null) {
          demoteAllianceMemberMessageNotificationTO = new DemoteAllianceMemberMessageNotificationTO();
        }
        demoteAllianceMemberMessageNotificationTO.MergeFrom(other.demoteAllianceMemberMessageNotificationTO);
      }
      if (other.removeAllianceMemberMessageNotificationTO != null) {
        if (removeAllianceMemberMessageNotificationTO == null) {
          removeAllianceMemberMessageNotificationTO = new RemoveAllianceMemberMessageNotificationTO();
        }
        removeAllianceMemberMessageNotificationTO.MergeFrom(other.removeAllianceMemberMessageNotificationTO);
      }
      if (other.transferAllianceOwnerMessageNotificationTO != null) {
        if (transferAllianceOwnerMessageNotificationTO == null) {
          transferAllianceOwnerMessageNotificationTO = new TransferAllianceOwnerMessageNotificationTO();
        }
        transferAllianceOwnerMessageNotificationTO.MergeFrom(other.transferAllianceOwnerMessageNotificationTO);
      }
      if (other.requestJoinAllianceMessageNotificationTO != null) {
        if (requestJoinAllianceMessageNotificationTO == null) {
          requestJoinAllianceMessageNotificationTO = new RequestJoinAllianceMessageNotificationTO();
        }
        requestJoinAllianceMessageNotificationTO.MergeFrom(other.requestJoinAllianceMessageNotificationTO);
      }
      if (other.messageAllianceNotificationTO != null) {
        if (messageAllianceNotificationTO == null) {
          messageAllianceNotificationTO = new MessageAllianceNotificationTO();
        }
        messageAllianceNotificationTO.MergeFrom(other.messageAllianceNotificationTO);
      }
      if (other.privateBattleRequestAllianceNotificationTO != null) {
        if (privateBattleRequestAllianceNotificationTO == null) {
          privateBattleRequestAllianceNotificationTO = new PrivateBattleRequestAllianceNotificationTO();
        }
        privateBattleRequestAllianceNotificationTO.MergeFrom(other.privateBattleRequestAllianceNotificationTO);
      }
      if (other.allianceReplayNotificationTO != null) {
        if (allianceReplayNotificationTO == null) {
          allianceReplayNotificationTO = new AllianceReplayNotificationTO();
        }
        allianceReplayNotificationTO.MergeFrom(other.allianceReplayNotificationTO);
      }
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0, which marks the end of the input. Dispatch uses the
    /// field number alone.
    /// </summary>
    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
          switch (pb::WireFormat.GetTagFieldNumber(tag)) {
            default:
              // Field numbers this class does not know are passed over; SkipLastField uses the
              // wire type of the tag just read to find how many bytes to skip.
              input.SkipLastField();
              break;
            case 1: {
              // If a scalar field appears more than once, each read overwrites the earlier value,
              // so the last one wins.
              notificationType = (AllianceNotificationType) input.ReadEnum();
              break;
            }
            case 2: {
              notificationId = input.ReadString();
              break;
            }
            case 3: {
              timeSent = input.ReadInt64();
              break;
            }
            // A payload already present, from an earlier occurrence in the stream or from the
            // instance's prior state, is read into in place rather than replaced. Repeated
            // occurrences of a payload field therefore merge.
            case 10: {
              if (createAllianceMessageNotificationTO == null) {
                createAllianceMessageNotificationTO = new CreateAllianceMessageNotificationTO();
              }
              input.ReadMessage(createAllianceMessageNotificationTO);
              break;
            }
            case 11: {
              if (joinAllianceMessageNotificationTO == null) {
                joinAllianceMessageNotificationTO = new JoinAllianceMessageNotificationTO();
              }
              input.ReadMessage(joinAllianceMessageNotificationTO);
              break;
            }
            case 12: {
              if (leaveAllianceMessageNotificationTO == null) {
                leaveAllianceMessageNotificationTO = new LeaveAllianceMessageNotificationTO();
              }
              input.ReadMessage(leaveAllianceMessageNotificationTO);
              break;
            }
            case 13: {
              if (promoteAllianceMemberMessageNotificationTO == null) {
                promoteAllianceMemberMessageNotificationTO = new PromoteAllianceMemberMessageNotificationTO();
              }
              input.ReadMessage(promoteAllianceMemberMessageNotificationTO);
              break;
            }
            case 14: {
              if (demoteAllianceMemberMessageNotificationTO == null) {
                demoteAllianceMemberMessageNotificationTO = new DemoteAllianceMemberMessageNotificationTO();
              }
              input.ReadMessage(demoteAllianceMemberMessageNotificationTO);
              break;
            }
            case 15: {
              if (removeAllianceMemberMessageNotificationTO == null) {
                removeAllianceMemberMessageNotificationTO = new RemoveAllianceMemberMessageNotificationTO();
              }
              input.ReadMessage(removeAllianceMemberMessageNotificationTO);
              break;
            }
            case 16: {
              if (transferAllianceOwnerMessageNotificationTO == null) {
                transferAllianceOwnerMessageNotificationTO = new TransferAllianceOwnerMessageNotificationTO();
              }
              input.ReadMessage(transferAllianceOwnerMessageNotificationTO);
              break;
            }
            case 17: {
              if (requestJoinAllianceMessageNotificationTO == null) {
                requestJoinAllianceMessageNotificationTO = new RequestJoinAllianceMessageNotificationTO();
              }
              input.ReadMessage(requestJoinAllianceMessageNotificationTO);
              break;
            }
            case 18: {
              if (messageAllianceNotificationTO == null) {
                messageAllianceNotificationTO = new MessageAllianceNotificationTO();
              }
              input.ReadMessage(messageAllianceNotificationTO);
              break;
            }
            case 19: {
              if (privateBattleRequestAllianceNotificationTO == null) {
                privateBattleRequestAllianceNotificationTO = new PrivateBattleRequestAllianceNotificationTO();
              }
              input.ReadMessage(privateBattleRequestAllianceNotificationTO);
              break;
            }
            case 20: {
              if (allianceReplayNotificationTO == null) {
                allianceReplayNotificationTO = new AllianceReplayNotificationTO();
              }
              input.ReadMessage(allianceReplayNotificationTO);
              break;
            }
          }
        }
    }

    /// <summary>
    /// True only when the type is MessageAlliance, that payload exists and its message is set; if
    /// any one of the three is missing, the result is false.
    /// </summary>
    public bool IsMessageNotification() {
      return notificationType == AllianceNotificationType.MessageAlliance && messageAllianceNotificationTO != null && messageAllianceNotificationTO.message != null;
    }

    /// <summary>
    /// Each type must come with its own payload: a JoinAlliance type that holds only a leave
    /// payload gives false.
    /// </summary>
    public bool IsJoinOrLeaveNotification() {
      return (notificationType == AllianceNotificationType.LeaveAlliance && leaveAllianceMessageNotificationTO != null) || (notificationType == AllianceNotificationType.JoinAlliance && joinAllianceMessageNotificationTO != null);
    }

    /// <summary>
    /// As in the other helpers, a matching type without its payload gives false, and so does a
    /// payload under another type.
    /// </summary>
    public bool IsPrivateRoomNotification() {
      return notificationType == AllianceNotificationType.PrivateBattleRequest && privateBattleRequestAllianceNotificationTO != null;
    }

    public bool IsReplayNotification() {
      return notificationType == AllianceNotificationType.AllianceReplay && allianceReplayNotificationTO != null;
    }
  }
}
