/*
 * Defines response messages that read and write themselves in the protobuf wire format through
 * Google.Protobuf coded streams. Each class follows one pattern: public fields hold the data, and
 * WriteTo and CalculateSize walk the same fields in the same order with the same skip rules.
 * ReadFrom dispatches on field number, and MergeFrom, the copy constructor, Equals and GetHashCode
 * each cover every field. Repeated fields go through FieldCodec with a static FieldMeta per field,
 * while scalars and nested messages are written inline with hand-coded tags. Nested messages are
 * created only when first needed, so unset ones stay null.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
using protobuf;
using snake.game.model;
namespace snake.game.proto {

  #region Messages
  /// <summary>
  /// Carries server time, notifications, chat messages, config info, the player and unapplied
  /// changes in one message with field numbers 1 through 9. Fields 2, 3, 6, 7 and 9 are repeated
  /// and handled by FieldCodec. Fields 1, 4, 5 and 8 are encoded inline.
  /// </summary>
  public class RespHeaders : pb::IMessage<RespHeaders> {
    /// <summary>
    /// Describes how FieldCodec encodes each repeated field: its field number, a length-delimited
    /// wire type and a codec that creates an element. The number given here must match the case
    /// label in ReadFrom, or decoded elements land in the wrong list or are skipped.
    /// </summary>
    public static FieldMeta<NotificationTO> notificationsMeta = new FieldMeta<NotificationTO>(false, 2, pb::WireFormat.WireType.LengthDelimited, new MessageClassCodec<NotificationTO>(() => new NotificationTO()));
    public static FieldMeta<AllianceNotificationTO> allianceNotificationsMeta = new FieldMeta<AllianceNotificationTO>(false, 3, pb::WireFormat.WireType.LengthDelimited, new MessageClassCodec<AllianceNotificationTO>(() => new AllianceNotificationTO()));
    public static FieldMeta<ChatMessageTO> newGlobalChatMessagesMeta = new FieldMeta<ChatMessageTO>(false, 6, pb::WireFormat.WireType.LengthDelimited, new MessageClassCodec<ChatMessageTO>(() => new ChatMessageTO()));
    public static FieldMeta<ChatMessageTO> newBattleChatMessagesMeta = new FieldMeta<ChatMessageTO>(false, 7, pb::WireFormat.WireType.LengthDelimited, new MessageClassCodec<ChatMessageTO>(() => new ChatMessageTO()));
    public static FieldMeta<string> unappliedChangesMeta = new FieldMeta<string>(false, 9, pb::WireFormat.WireType.LengthDelimited, new StringMessageCodec());
  
    /// <summary>
    /// Field 1, a varint. A value of 0 is treated as unset and is neither written nor hashed.
    /// </summary>
    public long serverTime;

    public scg::List<NotificationTO> notifications;

    public scg::List<AllianceNotificationTO> allianceNotifications;

    public ConfigInfo gameConfigInfo;

    public ConfigInfo localisationInfo;

    public scg::List<ChatMessageTO> newGlobalChatMessages;

    public scg::List<ChatMessageTO> newBattleChatMessages;

    public PlayerTO player;

    public scg::List<string> unappliedChanges;

    /// <summary>
    /// Every list is allocated up front, so the list fields are non-null after construction.
    /// MergeFrom and ReadFrom depend on this because they call Add or AddRange on the lists without
    /// checking for null.
    /// </summary>
    public RespHeaders() {
      notifications = new scg::List<NotificationTO>();
      allianceNotifications = new scg::List<AllianceNotificationTO>();
      newGlobalChatMessages = new scg::List<ChatMessageTO>();
      newBattleChatMessages = new scg::List<ChatMessageTO>();
      unappliedChanges = new scg::List<string>();
    }

    /// <summary>
    /// Chains to the default constructor, then replaces each list with one produced by Cloner.
    /// Nested messages are cloned only when present, so a null in the source stays null in the
    /// copy. String elements go through CloneImmutables rather than Clone.
    /// </summary>
    public RespHeaders(RespHeaders other) : this() {
      serverTime = other.serverTime;
      notifications = Cloner.Clone(other.notifications);
      allianceNotifications = Cloner.Clone(other.allianceNotifications);
      gameConfigInfo = other.gameConfigInfo != null ? Cloner.Clone(other.gameConfigInfo) : null;
      localisationInfo = other.localisationInfo != null ? Cloner.Clone(other.localisationInfo) : null;
      newGlobalChatMessages = Cloner.Clone(other.newGlobalChatMessages);
      newBattleChatMessages = Cloner.Clone(other.newBattleChatMessages);
      player = other.player != null ? Cloner.Clone(other.player) : null;
      unappliedChanges = Cloner.CloneImmutables(other.unappliedChanges);
    }

    public RespHeaders Clone() {
      return new RespHeaders(this);
    }

    /// <summary>
    /// Returns the same copy as Clone, typed as object.
    /// </summary>
    public object CloneMessage() {
      return new RespHeaders(this);
    }

    public override bool Equals(object other) {
      return Equals(other as RespHeaders);
    }

    /// <summary>
    /// Compares fields in declaration order and stops at the first mismatch. Lists and nested
    /// messages are compared through Comparator rather than by reference, so two separately decoded
    /// but identical messages compare equal.
    /// </summary>
    public bool Equals(RespHeaders other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (serverTime != other.serverTime) return false;
      if (!Comparator.Equals(notifications, other.notifications)) return false;
      if (!Comparator.Equals(allianceNotifications, other.allianceNotifications)) return false;
      if (!Comparator.Equals(gameConfigInfo, other.gameConfigInfo)) return false;
      if (!Comparator.Equals(localisationInfo, other.localisationInfo)) return false;
      if (!Comparator.Equals(newGlobalChatMessages, other.newGlobalChatMessages)) return false;
      if (!Comparator.Equals(newBattleChatMessages, other.newBattleChatMessages)) return false;
      if (!Comparator.Equals(player, other.player)) return false;
      if (!Comparator.Equals(unappliedChanges, other.unappliedChanges)) return false;
      return true;
    }

    /// <summary>
    /// Starts at 1 and XORs in each field's hash. Zero server time and null nested messages are
    /// skipped, so they contribute nothing. Lists always contribute through Comparator, even when
    /// empty.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (serverTime != 0L) hash ^= serverTime.GetHashCode();
      hash ^= Comparator.GetHashCode(notifications);
      hash ^= Comparator.GetHashCode(allianceNotifications);
      if (gameConfigInfo != null) hash ^= gameConfigInfo.GetHashCode();
      if (localisationInfo != null) hash ^= localisationInfo.GetHashCode();
      hash ^= Comparator.GetHashCode(newGlobalChatMessages);
      hash ^= Comparator.GetHashCode(newBattleChatMessages);
      if (player != null) hash ^= player.GetHashCode();
      hash ^= Comparator.GetHashCode(unappliedChanges);
      return hash;
    }

    /// <summary>
    /// Writes fields in ascending field number. Each inline tag is the field number shifted left by
    /// three, plus the wire type (0 for varint, 2 for length-delimited).
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (serverTime != 0L) {
        // Tag 8 is field 1 with wire type 0 (1<<3 | 0).
        output.WriteRawTag(8);
        output.WriteInt64(serverTime);
      }
      FieldCodec.WriteTo(output, notificationsMeta, notifications);
      FieldCodec.WriteTo(output, allianceNotificationsMeta, allianceNotifications);
      if (gameConfigInfo != null) {
        // Tag 34 is field 4 with wire type 2 (4<<3 | 2). WriteMessage adds the length prefix
        // before the body.
        output.WriteRawTag(34);
        output.WriteMessage(gameConfigInfo);
      }
      if (localisationInfo != null) {
        // Tag 42 is field 5 with wire type 2 (5<<3 | 2).
        output.WriteRawTag(42);
        output.WriteMessage(localisationInfo);
      }
      FieldCodec.WriteTo(output, newGlobalChatMessagesMeta, newGlobalChatMessages);
      FieldCodec.WriteTo(output, newBattleChatMessagesMeta, newBattleChatMessages);
      if (player != null) {
        // Tag 66 is field 8 with wire type 2 (8<<3 | 2).
        output.WriteRawTag(66);
        output.WriteMessage(player);
      }
      FieldCodec.WriteTo(output, unappliedChangesMeta, unappliedChanges);
    }

    /// <summary>
    /// Must count exactly the bytes WriteTo emits, under the same null and zero checks. A length
    /// prefix computed from this method would otherwise disagree with the body actually written.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (serverTime != 0L) {
        // The leading 1 is the one-byte tag, since every field number here is at most 15. For
        // example, serverTime = 300 encodes as a two-byte varint, giving a size of 3.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(serverTime);
      }
      size += FieldCodec.CalculateSize(notificationsMeta, notifications);
      size += FieldCodec.CalculateSize(allianceNotificationsMeta, allianceNotifications);
      if (gameConfigInfo != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(gameConfigInfo);
      }
      if (localisationInfo != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(localisationInfo);
      }
      size += FieldCodec.CalculateSize(newGlobalChatMessagesMeta, newGlobalChatMessages);
      size += FieldCodec.CalculateSize(newBattleChatMessagesMeta, newBattleChatMessages);
      if (player != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(player);
      }
      size += FieldCodec.CalculateSize(unappliedChangesMeta, unappliedChanges);
      return size;
    }

    /// <summary>
    /// Scalars are taken from other, lists are appended, and nested messages are merged
    /// recursively. A null other leaves this instance unchanged.
    /// </summary>
    public void MergeFrom(RespHeaders other) {
      if (other == null) {
        return;
      }
      // Copied without a zero check, so merging a message whose server time is 0 resets this one
      // to 0.
      serverTime = other.serverTime;
      // Appends rather than replaces. Merging the same source twice therefore duplicates its
      // entries, and the element objects are added without being cloned here.
      notifications.AddRange(other.notifications);
      allianceNotifications.AddRange(other.allianceNotifications);
      // A nested message present in other is merged into the existing one, which is created first
      // if missing. One absent in other leaves the current value untouched.
      if (other.gameConfigInfo != null) {
        if (gameConfigInfo == null) {
          gameConfigInfo = new ConfigInfo();
        }
        gameConfigInfo.MergeFrom(other.gameConfigInfo);
      }
      if (other.localisationInfo != null) {
        if (localisationInfo == null) {
          localisationInfo = new ConfigInfo();
        }
        localisationInfo.MergeFrom(other.localisationInfo);
      }
      newGlobalChatMessages.AddRange(other.newGlobalChatMessages);
      newBattleChatMessages.AddRange(other.newBattleChatMessages);
      if (other.player != null) {
        if (player == null) {
          player = new PlayerTO();
        }
        player.MergeFrom(other.player);
      }
      unappliedChanges.AddRange(other.unappliedChanges);
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of the input. Only the field number chooses
    /// the branch. Repeated occurrences of a list field append, and repeated nested-message fields
    /// read into the same object.
    /// </summary>
    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            // Unknown field numbers are skipped with SkipLastField, so newer senders can add
            // fields without breaking this reader.
            input.SkipLastField();
            break;
          case 1: {
            serverTime = input.ReadInt64();
            break;
          }
          case 2: {
            // FieldCodec decodes the element with the meta's codec and hands it to the callback,
            // which appends it to the list allocated in the constructor.
            FieldCodec.ReadInto(input, notificationsMeta, v => {notifications.Add(v);});
            break;
          }
          case 3: {
            FieldCodec.ReadInto(input, allianceNotificationsMeta, v => {allianceNotifications.Add(v);});
            break;
          }
          case 4: {
            // Reuses an existing instance, so a second occurrence of field 4, or a ReadFrom into a
            // populated message, fills the same object instead of replacing it.
            if (gameConfigInfo == null) {
              gameConfigInfo = new ConfigInfo();
            }
            input.ReadMessage(gameConfigInfo);
            break;
          }
          case 5: {
            if (localisationInfo == null) {
              localisationInfo = new ConfigInfo();
            }
            input.ReadMessage(localisationInfo);
            break;
          }
          case 6: {
            FieldCodec.ReadInto(input, newGlobalChatMessagesMeta, v => {newGlobalChatMessages.Add(v);});
            break;
          }
          case 7: {
            FieldCodec.ReadInto(input, newBattleChatMessagesMeta, v => {newBattleChatMessages.Add(v);});
            break;
          }
          case 8: {
            if (player == null) {
              player = new PlayerTO();
            }
            input.ReadMessage(player);
            break;
          }
          case 9: {
            FieldCodec.ReadInto(input, unappliedChangesMeta, v => {unappliedChanges.Add(v);});
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Holds the status of a join request (field 1, an enum varint) and the alliance (field 2, a
  /// nested message). The nested field stays null until set, merged or read.
  /// </summary>
  public class RespJoinAlliance : pb::IMessage<RespJoinAlliance> {

    public JoinAllianceRespStatus respStatus;

    public AllianceTO alliance;

    public RespJoinAlliance() {
    }

    public RespJoinAlliance(RespJoinAlliance other) : this() {
      respStatus = other.respStatus;
      alliance = other.alliance != null ? Cloner.Clone(other.alliance) : null;
    }

    public RespJoinAlliance Clone() {
      return new RespJoinAlliance(this);
    }

    public object CloneMessage() {
      return new RespJoinAlliance(this);
    }

    public override bool Equals(object other) {
      return Equals(other as RespJoinAlliance);
    }

    public bool Equals(RespJoinAlliance other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (respStatus != other.respStatus) return false;
      if (!Comparator.Equals(alliance, other.alliance)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // Status 0 counts as unset and is left out of the hash, matching WriteTo, which skips it.
      if (respStatus != 0) hash ^= respStatus.GetHashCode();
      if (alliance != null) hash ^= alliance.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (respStatus != 0) {
        // Tag 8 marks field 1 as a varint. The enum is written as its int value.
        output.WriteRawTag(8);
        output.WriteEnum((int) respStatus);
      }
      if (alliance != null) {
        // Tag 18 is field 2 with wire type 2 (2<<3 | 2).
        output.WriteRawTag(18);
        output.WriteMessage(alliance);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (respStatus != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) respStatus);
      }
      if (alliance != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(alliance);
      }
      return size;
    }

    public void MergeFrom(RespJoinAlliance other) {
      if (other == null) {
        return;
      }
      // Status is copied unconditionally, so merging from a message with status 0 clears it here.
      respStatus = other.respStatus;
      if (other.alliance != null) {
        if (alliance == null) {
          alliance = new AllianceTO();
        }
        alliance.MergeFrom(other.alliance);
      }
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            // A C# enum cast accepts any int, so a number with no named member is kept as is
            // rather than rejected.
            respStatus = (JoinAllianceRespStatus) input.ReadEnum();
            break;
          }
          case 2: {
            if (alliance == null) {
              alliance = new AllianceTO();
            }
            input.ReadMessage(alliance);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Pairs a waiting notification (field 1, a nested message) with a status enum (field 2). The
  /// message field comes first in field order, so its tag precedes the enum's.
  /// </summary>
  public class RespJoinLobby : pb::IMessage<RespJoinLobby> {

    public BattleWaitingNotificationTO notification;

    public JoinLobbyRespStatus status;

    public RespJoinLobby() {
    }

    public RespJoinLobby(RespJoinLobby other) : this() {
      notification = other.notification != null ? Cloner.Clone(other.notification) : null;
      status = other.status;
    }

    public RespJoinLobby Clone() {
      return new RespJoinLobby(this);
    }

    public object CloneMessage() {
      return new RespJoinLobby(this);
    }

    public override bool Equals(object other) {
      return Equals(other as RespJoinLobby);
    }

    public bool Equals(RespJoinLobby other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!Comparator.Equals(notification, other.notification)) return false;
      if (status != other.status) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (notification != null) hash ^= notification.GetHashCode();
      if (status != 0) hash ^= status.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (notification != null) {
        // Tag 10 is field 1 with wire type 2 (1<<3 | 2), with the length prefix added by
        // WriteMessage.
        output.WriteRawTag(10);
        output.WriteMessage(notification);
      }
      if (status != 0) {
        // Tag 16 is field 2 with wire type 0 (2<<3 | 0).
        output.WriteRawTag(16);
        output.WriteEnum((int) status);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (notification != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(notification);
      }
      if (status != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) status);
      }
      return size;
    }

    public void MergeFrom(RespJoinLobby other) {
      if (other == null) {
        return;
      }
      if (other.notification != null) {
        if (notification == null) {
          notification = new BattleWaitingNotificationTO();
        }
        notification.MergeFrom(other.notification);
      }
      // Overwritten even when other's status is 0.
      status = other.status;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            if (notification == null) {
              notification = new BattleWaitingNotificationTO();
            }
            input.ReadMessage(notification);
            break;
          }
          case 2: {
            status = (JoinLobbyRespStatus) input.ReadEnum();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Holds the outcome of a private-room join. It carries a waiting notification, a reject code,
  /// two strings and the room itself as fields 1 to 5. Strings start as null, and null means absent
  /// on the wire.
  /// </summary>
  public class RespJoinPrivateRoom : pb::IMessage<RespJoinPrivateRoom> {

    public BattleWaitingNotificationTO notification;

    public JoinPrivateRoomRejectCode rejectCode;

    public string rejectMessage;

    public string notificationId;

    public PrivateRoomTO privateRoomTO;

    public RespJoinPrivateRoom() {
    }

    public RespJoinPrivateRoom(RespJoinPrivateRoom other) : this() {
      notification = other.notification != null ? Cloner.Clone(other.notification) : null;
      rejectCode = other.rejectCode;
      rejectMessage = other.rejectMessage;
      notificationId = other.notificationId;
      privateRoomTO = other.privateRoomTO != null ? Cloner.Clone(other.privateRoomTO) : null;
    }

    public RespJoinPrivateRoom Clone() {
      return new RespJoinPrivateRoom(this);
    }

    public object CloneMessage() {
      return new RespJoinPrivateRoom(this);
    }

    public override bool Equals(object other) {
      return Equals(other as RespJoinPrivateRoom);
    }

    public bool Equals(RespJoinPrivateRoom other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!Comparator.Equals(notification, other.notification)) return false;
      if (rejectCode != other.rejectCode) return false;
      if (!Comparator.Equals(rejectMessage, other.rejectMessage)) return false;
      if (!Comparator.Equals(notificationId, other.notificationId)) return false;
      if (!Comparator.Equals(privateRoomTO, other.privateRoomTO)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (notification != null) hash ^= notification.GetHashCode();
      if (rejectCode != 0) hash ^= rejectCode.GetHashCode();
      // A null or empty string adds nothing to the hash.
      if (rejectMessage != null && rejectMessage.Length != 0) hash ^= rejectMessage.GetHashCode();
      if (notificationId != null && notificationId.Length != 0) hash ^= notificationId.GetHashCode();
      if (privateRoomTO != null) hash ^= privateRoomTO.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (notification != null) {
        output.WriteRawTag(10);
        output.WriteMessage(notification);
      }
      if (rejectCode != 0) {
        output.WriteRawTag(16);
        output.WriteEnum((int) rejectCode);
      }
      // Only null suppresses the field. An empty string is still written as tag 26 (field 3,
      // length-delimited) followed by a zero length byte, 2 bytes in all.
      if (rejectMessage != null) {
        output.WriteRawTag(26);
        output.WriteString(rejectMessage);
      }
      if (notificationId != null) {
        output.WriteRawTag(34);
        output.WriteString(notificationId);
      }
      if (privateRoomTO != null) {
        output.WriteRawTag(42);
        output.WriteMessage(privateRoomTO);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (notification != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(notification);
      }
      if (rejectCode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) rejectCode);
      }
      if (rejectMessage != null) {
        // For "ab", ComputeStringSize returns 3 (a one-byte length plus two bytes), so this adds 4
        // with the tag.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(rejectMessage);
      }
      if (notificationId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(notificationId);
      }
      if (privateRoomTO != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(privateRoomTO);
      }
      return size;
    }

    public void MergeFrom(RespJoinPrivateRoom other) {
      if (other == null) {
        return;
      }
      if (other.notification != null) {
        if (notification == null) {
          notification = new BattleWaitingNotificationTO();
        }
        notification.MergeFrom(other.notification);
      }
      rejectCode = other.rejectCode;
      // Both strings are copied without a null check, so a null in other clears the value here.
      rejectMessage = other.rejectMessage;
      notificationId = other.notificationId;
      if (other.privateRoomTO != null) {
        if (privateRoomTO == null) {
          privateRoomTO = new PrivateRoomTO();
        }
        privateRoomTO.MergeFrom(other.privateRoomTO);
      }
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            if (notification == null) {
              notification = new BattleWaitingNotificationTO();
            }
            input.ReadMessage(notification);
            break;
          }
          case 2: {
            rejectCode = (JoinPrivateRoomRejectCode) input.ReadEnum();
            break;
          }
          case 3: {
            // A string decoded here is non-null even when empty, so reading an empty field gives
            // "" rather than null.
            rejectMessage = input.ReadString();
            break;
          }
          case 4: {
            notificationId = input.ReadString();
            break;
          }
          case 5: {
            if (privateRoomTO == null) {
              privateRoomTO = new PrivateRoomTO();
            }
            input.ReadMessage(privateRoomTO);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Wraps a single status enum as field 1. An instance with status 0 writes zero bytes.
  /// </summary>
  public class RespLeaveAlliance : pb::IMessage<RespLeaveAlliance> {

    public EditAllianceMemberRespStatus status;

    public RespLeaveAlliance() {
    }

    public RespLeaveAlliance(RespLeaveAlliance other) : this() {
      status = other.status;
    }

    public RespLeaveAlliance Clone() {
      return new RespLeaveAlliance(this);
    }

    public object CloneMessage() {
      return new RespLeaveAlliance(this);
    }

    public override bool Equals(object other) {
      return Equals(other as RespLeaveAlliance);
    }

    public bool Equals(RespLeaveAlliance other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (status != other.status) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // Hash stays 1 when status is 0, matching the empty encoding.
      if (status != 0) hash ^= status.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (status != 0) {
        // Tag 8 is field 1 as a varint. Nothing is written for status 0.
        output.WriteRawTag(8);
        output.WriteEnum((int) status);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (status != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) status);
      }
      return size;
    }

    public void MergeFrom(RespLeaveAlliance other) {
      if (other == null) {
        return;
      }
      // Plain overwrite, since there is nothing else to merge.
      status = other.status;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            // The last status read wins if field 1 appears more than once in the input.
            status = (EditAllianceMemberRespStatus) input.ReadEnum();
            break;
          }
        }
      }
    }
  }
  #endregion
}
#endregion Designer generated code
