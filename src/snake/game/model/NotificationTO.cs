/*
 * A protobuf message with an enum type, a string id, a 64-bit expiration value and twelve nullable
 * nested message fields (wire fields 1–3 and 10–21), plus the code to copy, compare, hash, size,
 * write, merge and parse it. CalculateSize and WriteTo use the same presence tests, so the size
 * they report matches the bytes written. ReadFrom and MergeFrom both fill an existing instance
 * without clearing it first. Nothing enforces that only one nested field is set, so any
 * combination can travel together.
 */
using pb = global::Google.Protobuf;
namespace snake.game.model {
  /// <summary>
  /// Fields are public and mutable, so a caller can change them directly; the copy constructor and
  /// MergeFrom only take a snapshot at the moment they run.
  /// </summary>
  public class NotificationTO : pb::IMessage<NotificationTO> {
    /// <summary>
    /// NOTIF_BATTLE_WAITING is treated as the unset value: GetHashCode, WriteTo and CalculateSize
    /// skip the field when it holds that member, so it is never put on the wire.
    /// </summary>
    public NotificationType notificationType;

    /// <summary>
    /// Null means absent. An empty string is still written by WriteTo, as tag 2 with a zero length,
    /// though GetHashCode ignores it.
    /// </summary>
    public string notificationId;

    /// <summary>
    /// Zero means absent, so WriteTo, CalculateSize and GetHashCode all skip it. It is encoded as a
    /// plain varint, so a negative value takes ten bytes on the wire.
    /// </summary>
    public long expirationDate = 0L;

    /// <summary>
    /// Each nested field from here to the end is null when absent and is created on demand by
    /// ReadFrom or MergeFrom. Field numbers run in declaration order from 10 to 21.
    /// </summary>
    public BattleWaitingNotificationTO battleWaitingNotificationTO = null;

    public BattleReadyNoticationTO battleReadyNoticationTO = null;

    public BattleCancelledNotificationTO battleCancelledNotificationTO = null;

    public BattleStartNotificationTO battleStartNotificationTO = null;

    public BattleRewardsNotificationTO battleRewardsNotificationTO = null;

    public GatchaRewardNotificationTO gatchaRewardNotificationTO = null;

    public MessageNotificationTO messageNotificationTO = null;

    public UpdatedQuestsNotificationTO updatedQuestsNotificationTO = null;

    public KickedFromAllianceNotificationTO kickedFromAllianceNotificationTO = null;

    public UnlockedBundleNotificationTO unlockedBundleNotificationTO = null;

    public LeaderboardRewardsNotificationTO leaderboardRewardsNotificationTO = null;

    public LeagueChangeNotificationTO leagueChangeNotificationTO = null;

    /// <summary>
    /// Leaves every field at its initializer: default enum member, null id, zero expiration and all
    /// twelve nested messages null.
    /// </summary>
    public NotificationTO() {
    }

    /// <summary>
    /// Scalars and the id string are assigned directly. Each non-null nested message goes through
    /// Cloner.Clone, so the new instance does not hold the same reference as the original for those
    /// fields. A null argument throws on the first field access.
    /// </summary>
    public NotificationTO(NotificationTO other) : this() {
      notificationType = other.notificationType;
      notificationId = other.notificationId;
      expirationDate = other.expirationDate;
      // The explicit else branch keeps a nested field null when the source's is null. It restates
      // what this() already set, so the result mirrors the source field for field.
      if (other.battleWaitingNotificationTO != null) {
        battleWaitingNotificationTO = global::protobuf.Cloner.Clone<BattleWaitingNotificationTO>(other.battleWaitingNotificationTO);
      } else {
        battleWaitingNotificationTO = null;
      }
      if (other.battleReadyNoticationTO != null) {
        battleReadyNoticationTO = global::protobuf.Cloner.Clone<BattleReadyNoticationTO>(other.battleReadyNoticationTO);
      } else {
        battleReadyNoticationTO = null;
      }
      if (other.battleCancelledNotificationTO != null) {
        battleCancelledNotificationTO = global::protobuf.Cloner.Clone<BattleCancelledNotificationTO>(other.battleCancelledNotificationTO);
      } else {
        battleCancelledNotificationTO = null;
      }
      if (other.battleStartNotificationTO != null) {
        battleStartNotificationTO = global::protobuf.Cloner.Clone<BattleStartNotificationTO>(other.battleStartNotificationTO);
      } else {
        battleStartNotificationTO = null;
      }
      if (other.battleRewardsNotificationTO != null) {
        battleRewardsNotificationTO = global::protobuf.Cloner.Clone<BattleRewardsNotificationTO>(other.battleRewardsNotificationTO);
      } else {
        battleRewardsNotificationTO = null;
      }
      if (other.gatchaRewardNotificationTO != null) {
        gatchaRewardNotificationTO = global::protobuf.Cloner.Clone<GatchaRewardNotificationTO>(other.gatchaRewardNotificationTO);
      } else {
        gatchaRewardNotificationTO = null;
      }
      if (other.messageNotificationTO != null) {
        messageNotificationTO = global::protobuf.Cloner.Clone<MessageNotificationTO>(other.messageNotificationTO);
      } else {
        messageNotificationTO = null;
      }
      if (other.updatedQuestsNotificationTO != null) {
        updatedQuestsNotificationTO = global::protobuf.Cloner.Clone<UpdatedQuestsNotificationTO>(other.updatedQuestsNotificationTO);
      } else {
        updatedQuestsNotificationTO = null;
      }
      if (other.kickedFromAllianceNotificationTO != null) {
        kickedFromAllianceNotificationTO = global::protobuf.Cloner.Clone<KickedFromAllianceNotificationTO>(other.kickedFromAllianceNotificationTO);
      } else {
        kickedFromAllianceNotificationTO = null;
      }
      if (other.unlockedBundleNotificationTO != null) {
        unlockedBundleNotificationTO = global::protobuf.Cloner.Clone<UnlockedBundleNotificationTO>(other.unlockedBundleNotificationTO);
      } else {
        unlockedBundleNotificationTO = null;
      }
      if (other.leaderboardRewardsNotificationTO != null) {
        leaderboardRewardsNotificationTO = global::protobuf.Cloner.Clone<LeaderboardRewardsNotificationTO>(other.leaderboardRewardsNotificationTO);
      } else {
        leaderboardRewardsNotificationTO = null;
      }
      if (other.leagueChangeNotificationTO != null) {
        leagueChangeNotificationTO = global::protobuf.Cloner.Clone<LeagueChangeNotificationTO>(other.leagueChangeNotificationTO);
      } else {
        leagueChangeNotificationTO = null;
      }
    }

    /// <summary>
    /// This and CloneMessage return equal results; both go through the copy constructor.
    /// </summary>
    public NotificationTO Clone() {
      return new NotificationTO(this);
    }

    public object CloneMessage() {
      return new NotificationTO(this);
    }

    /// <summary>
    /// A non-NotificationTO argument becomes null through the as cast, so the typed overload
    /// returns false for it.
    /// </summary>
    public override bool Equals(object other) {
      return Equals(other as NotificationTO);
    }

    /// <summary>
    /// Compares the fields in declaration order and stops at the first mismatch. The id and the
    /// nested messages go through Comparator.Equals, and the enum and the long use ==.
    /// </summary>
    public bool Equals(NotificationTO other) {
      if (object.ReferenceEquals(other, null)) {
        return false;
      }
      // Same reference short-circuits to true before any field is compared.
      if (object.ReferenceEquals(other, this)) {
        return true;
      }
      // A default enum value compares like any other value here, so two instances are equal only
      // if this field matches exactly.
      if (notificationType != other.notificationType) return false;
      if (!global::protobuf.Comparator.Equals(notificationId, other.notificationId)) return false;
      if (expirationDate != other.expirationDate) return false;
      if (!global::protobuf.Comparator.Equals(battleWaitingNotificationTO, other.battleWaitingNotificationTO)) return false;
      if (!global::protobuf.Comparator.Equals(battleReadyNoticationTO, other.battleReadyNoticationTO)) return false;
      if (!global::protobuf.Comparator.Equals(battleCancelledNotificationTO, other.battleCancelledNotificationTO)) return false;
      if (!global::protobuf.Comparator.Equals(battleStartNotificationTO, other.battleStartNotificationTO)) return false;
      if (!global::protobuf.Comparator.Equals(battleRewardsNotificationTO, other.battleRewardsNotificationTO)) return false;
      if (!global::protobuf.Comparator.Equals(gatchaRewardNotificationTO, other.gatchaRewardNotificationTO)) return false;
      if (!global::protobuf.Comparator.Equals(messageNotificationTO, other.messageNotificationTO)) return false;
      if (!global::protobuf.Comparator.Equals(updatedQuestsNotificationTO, other.updatedQuestsNotificationTO)) return false;
      if (!global::protobuf.Comparator.Equals(kickedFromAllianceNotificationTO, other.kickedFromAllianceNotificationTO)) return false;
      if (!global::protobuf.Comparator.Equals(unlockedBundleNotificationTO, other.unlockedBundleNotificationTO)) return false;
      if (!global::protobuf.Comparator.Equals(leaderboardRewardsNotificationTO, other.leaderboardRewardsNotificationTO)) return false;
      if (!global::protobuf.Comparator.Equals(leagueChangeNotificationTO, other.leagueChangeNotificationTO)) return false;
      return true;
    }

    /// <summary>
    /// Starts at 1 and XORs in the hash of each field that is not at its absent value. A fully
    /// default instance therefore hashes to 1. Because XOR is order-free, swapping equal-hashing
    /// values between fields yields the same hash.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      // Skipping the default member keeps an instance with only that type set at hash 1, the same
      // as a new instance.
      if (notificationType != global::snake.game.model.NotificationType.NOTIF_BATTLE_WAITING) hash ^= notificationType.GetHashCode();
      // Null and empty ids both leave the hash unchanged. Equals still separates them only if
      // Comparator.Equals does.
      if (notificationId != null && notificationId.Length != 0) hash ^= notificationId.GetHashCode();
      if (expirationDate != 0L) hash ^= expirationDate.GetHashCode();
      if (battleWaitingNotificationTO != null) hash ^= battleWaitingNotificationTO.GetHashCode();
      if (battleReadyNoticationTO != null) hash ^= battleReadyNoticationTO.GetHashCode();
      if (battleCancelledNotificationTO != null) hash ^= battleCancelledNotificationTO.GetHashCode();
      if (battleStartNotificationTO != null) hash ^= battleStartNotificationTO.GetHashCode();
      if (battleRewardsNotificationTO != null) hash ^= battleRewardsNotificationTO.GetHashCode();
      if (gatchaRewardNotificationTO != null) hash ^= gatchaRewardNotificationTO.GetHashCode();
      if (messageNotificationTO != null) hash ^= messageNotificationTO.GetHashCode();
      if (updatedQuestsNotificationTO != null) hash ^= updatedQuestsNotificationTO.GetHashCode();
      if (kickedFromAllianceNotificationTO != null) hash ^= kickedFromAllianceNotificationTO.GetHashCode();
      if (unlockedBundleNotificationTO != null) hash ^= unlockedBundleNotificationTO.GetHashCode();
      if (leaderboardRewardsNotificationTO != null) hash ^= leaderboardRewardsNotificationTO.GetHashCode();
      if (leagueChangeNotificationTO != null) hash ^= leagueChangeNotificationTO.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Emits fields in ascending field-number order, each as a tag followed by its payload. Absent
    /// fields are omitted entirely. The stream must have room for CalculateSize() bytes when
    /// callers size a buffer from it.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      // The enum goes out as a varint of its integer value under tag 1. Example: field 1 with
      // varint wire type gives tag byte (1 << 3) | 0 = 8.
      if (notificationType != global::snake.game.model.NotificationType.NOTIF_BATTLE_WAITING) {
        output.WriteTag(1, pb::WireFormat.WireType.Varint);
        output.WriteEnum((int) notificationType);
      }
      // Only null suppresses the id; an empty string writes tag 2 followed by a zero length byte.
      if (notificationId != null) {
        output.WriteTag(2, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(notificationId);
      }
      // Written as a signed 64-bit varint, so negative expirations cost ten bytes after the tag
      // byte.
      if (expirationDate != 0L) {
        output.WriteTag(3, pb::WireFormat.WireType.Varint);
        output.WriteInt64(expirationDate);
      }
      // Nested messages are length-delimited: WriteMessage puts the sub-message's size before its
      // bytes, which lets a reader skip or bound it. Field 10's tag is (10 << 3) | 2 = 82, one
      // byte.
      if (battleWaitingNotificationTO != null) {
        output.WriteTag(10, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(battleWaitingNotificationTO);
      }
      if (battleReadyNoticationTO != null) {
        output.WriteTag(11, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(battleReadyNoticationTO);
      }
      if (battleCancelledNotificationTO != null) {
        output.WriteTag(12, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(battleCancelledNotificationTO);
      }
      if (battleStartNotificationTO != null) {
        output.WriteTag(13, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(battleStartNotificationTO);
      }
      if (battleRewardsNotificationTO != null) {
        output.WriteTag(14, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(battleRewardsNotificationTO);
      }
      if (gatchaRewardNotificationTO != null) {
        output.WriteTag(15, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(gatchaRewardNotificationTO);
      }
      if (messageNotificationTO != null) {
        output.WriteTag(16, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(messageNotificationTO);
      }
      if (updatedQuestsNotificationTO != null) {
        output.WriteTag(17, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(updatedQuestsNotificationTO);
      }
      if (kickedFromAllianceNotificationTO != null) {
        output.WriteTag(18, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(kickedFromAllianceNotificationTO);
      }
      if (unlockedBundleNotificationTO != null) {
        output.WriteTag(19, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(unlockedBundleNotificationTO);
      }
      if (leaderboardRewardsNotificationTO != null) {
        output.WriteTag(20, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(leaderboardRewardsNotificationTO);
      }
      if (leagueChangeNotificationTO != null) {
        output.WriteTag(21, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(leagueChangeNotificationTO);
      }
    }

    /// <summary>
    /// Must mirror WriteTo exactly; if a field is added to one and not the other, a buffer sized
    /// from this value is the wrong length. The result is the sum of tag bytes and payload sizes
    /// for present fields.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (notificationType != global::snake.game.model.NotificationType.NOTIF_BATTLE_WAITING) {
        // The constant 1 is the tag size; field numbers up to 15 fit in a single varint tag byte.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) notificationType);
      }
      if (notificationId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(notificationId);
      }
      if (expirationDate != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(expirationDate);
      }
      // ComputeMessageSize counts the sub-message's own length prefix as well as its body, so only
      // the tag byte is added here.
      if (battleWaitingNotificationTO != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(battleWaitingNotificationTO);
      }
      if (battleReadyNoticationTO != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(battleReadyNoticationTO);
      }
      if (battleCancelledNotificationTO != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(battleCancelledNotificationTO);
      }
      if (battleStartNotificationTO != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(battleStartNotificationTO);
      }
      if (battleRewardsNotificationTO != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(battleRewardsNotificationTO);
      }
      if (gatchaRewardNotificationTO != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(gatchaRewardNotificationTO);
      }
      if (messageNotificationTO != null) {
        // From field 16 on the tag needs two bytes: (16 << 3) | 2 = 130 exceeds 127, the largest
        // single-byte varint. Fields 16 through 21 all use 2 for that reason.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(messageNotificationTO);
      }
      if (updatedQuestsNotificationTO != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(updatedQuestsNotificationTO);
      }
      if (kickedFromAllianceNotificationTO != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(kickedFromAllianceNotificationTO);
      }
      if (unlockedBundleNotificationTO != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(unlockedBundleNotificationTO);
      }
      if (leaderboardRewardsNotificationTO != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(leaderboardRewardsNotificationTO);
      }
      if (leagueChangeNotificationTO != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(leagueChangeNotificationTO);
      }
      return size;
    }

    /// <summary>
    /// A null argument is a no-op. Otherwise the three scalars are overwritten unconditionally, so
    /// the other instance's default type, null id or zero expiration replace this instance's
    /// values. Nested messages are merged field by field, not replaced.
    /// </summary>
    public void MergeFrom(NotificationTO other) {
      if (other == null) {
        return;
      }
      // Unlike the nested fields below, these three assignments do not check whether other
      // actually has a value set.
      notificationType = other.notificationType;
      notificationId = other.notificationId;
      expirationDate = other.expirationDate;
      // A nested field that is null in other leaves this instance's value untouched. When other
      // has one, a missing local instance is created first so MergeFrom has a target. The same
      // pattern repeats for every nested field through field 21.
      if (other.battleWaitingNotificationTO != null) {
        if (battleWaitingNotificationTO == null) {
          battleWaitingNotificationTO = new BattleWaitingNotificationTO();
        }
        battleWaitingNotificationTO.MergeFrom(other.battleWaitingNotificationTO);
      }
      if (other.battleReadyNoticationTO != null) {
        if (battleReadyNoticationTO == null) {
          battleReadyNoticationTO = new BattleReadyNoticationTO();
        }
        battleReadyNoticationTO.MergeFrom(other.battleReadyNoticationTO);
      }
      if (other.battleCancelledNotificationTO != null) {
        if (battleCancelledNotificationTO == null) {
          battleCancelledNotificationTO = new BattleCancelledNotificationTO();
        }
        battleCancelledNotificationTO.MergeFrom(other.battleCancelledNotificationTO);
      }
      if (other.battleStartNotificationTO != null) {
        if (battleStartNotificationTO == null) {
          battleStartNotificationTO = new BattleStartNotificationTO();
        }
        battleStartNotificationTO.MergeFrom(other.battleStartNotificationTO);
      }
      if (other.battleRewardsNotificationTO != null) {
        if (battleRewardsNotificationTO == null) {
          battleRewardsNotificationTO = new BattleRewardsNotificationTO();
        }
        battleRewardsNotificationTO.MergeFrom(other.battleRewardsNotificationTO);
      }
      if (other.gatchaRewardNotificationTO != null) {
        if (gatchaRewardNotificationTO == null) {
          gatchaRewardNotificationTO = new GatchaRewardNotificationTO();
        }
        gatchaRewardNotificationTO.MergeFrom(other.gatchaRewardNotificationTO);
      }
      if (other.messageNotificationTO != null) {
        if (messageNotificationTO == null) {
          messageNotificationTO = new MessageNotificationTO();
        }
        messageNotificationTO.MergeFrom(other.messageNotificationTO);
      }
      if (other.updatedQuestsNotificationTO != null) {
        if (updatedQuestsNotificationTO == null) {
          updatedQuestsNotificationTO = new UpdatedQuestsNotificationTO();
        }
        updatedQuestsNotificationTO.MergeFrom(other.updatedQuestsNotificationTO);
      }
      if (other.kickedFromAllianceNotificationTO != null) {
        if (kickedFromAllianceNotificationTO == null) {
          kickedFromAllianceNotificationTO = new KickedFromAllianceNotificationTO();
        }
        kickedFromAllianceNotificationTO.MergeFrom(other.kickedFromAllianceNotificationTO);
      }
      if (other.unlockedBundleNotificationTO != null) {
        if (unlockedBundleNotificationTO == null) {
          unlockedBundleNotificationTO = new UnlockedBundleNotificationTO();
        }
        unlockedBundleNotificationTO.MergeFrom(other.unlockedBundleNotificationTO);
      }
      if (other.leaderboardRewardsNotificationTO != null) {
        if (leaderboardRewardsNotificationTO == null) {
          leaderboardRewardsNotificationTO = new LeaderboardRewardsNotificationTO();
        }
        leaderboardRewardsNotificationTO.MergeFrom(other.leaderboardRewardsNotificationTO);
      }
      if (other.leagueChangeNotificationTO != null) {
        if (leagueChangeNotificationTO == null) {
          leagueChangeNotificationTO = new LeagueChangeNotificationTO();
        }
        leagueChangeNotificationTO.MergeFrom(other.leagueChangeNotificationTO);
      }
    }

    /// <summary>
    /// Parses fields until ReadTag returns 0, which marks the end of the input. It does not clear
    /// existing state first, so reading into a used instance combines old and new values; use a
    /// fresh instance to get only what is in the input.
    /// </summary>
    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // Loop order follows the input, not field numbers, so fields may arrive in any order and a
      // field may repeat.
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          // Dispatch uses only the field number; unrecognized numbers are skipped with
          // SkipLastField, so input carrying fields this class does not know still parses. The
          // skipped content is not kept and will not be written back out.
          default:
            input.SkipLastField();
            break;
          case 1: {
            // The raw integer is cast without a range check, so a number with no declared enum
            // member is stored as-is. A repeated scalar field keeps the last value read.
            notificationType = (global::snake.game.model.NotificationType) input.ReadEnum();
            break;
          }
          case 2: {
            notificationId = input.ReadString();
            break;
          }
          case 3: {
            expirationDate = input.ReadInt64();
            break;
          }
          // The nested instance is reused if it already exists, so a second occurrence of field 10
          // merges into the first rather than replacing it. Fields 11 through 21 follow the same
          // rule.
          case 10: {
            if (battleWaitingNotificationTO == null) {
              battleWaitingNotificationTO = new BattleWaitingNotificationTO();
            }
            // ReadMessage reads the length prefix and parses only that many bytes into the
            // sub-message, then returns to this loop.
            input.ReadMessage(battleWaitingNotificationTO);
            break;
          }
          case 11: {
            if (battleReadyNoticationTO == null) {
              battleReadyNoticationTO = new BattleReadyNoticationTO();
            }
            input.ReadMessage(battleReadyNoticationTO);
            break;
          }
          case 12: {
            if (battleCancelledNotificationTO == null) {
              battleCancelledNotificationTO = new BattleCancelledNotificationTO();
            }
            input.ReadMessage(battleCancelledNotificationTO);
            break;
          }
          case 13: {
            if (battleStartNotificationTO == null) {
              battleStartNotificationTO = new BattleStartNotificationTO();
            }
            input.ReadMessage(battleStartNotificationTO);
            break;
          }
          case 14: {
            if (battleRewardsNotificationTO == null) {
              battleRewardsNotificationTO = new BattleRewardsNotificationTO();
            }
            input.ReadMessage(battleRewardsNotificationTO);
            break;
          }
          case 15: {
            if (gatchaRewardNotificationTO == null) {
              gatchaRewardNotificationTO = new GatchaRewardNotificationTO();
            }
            input.ReadMessage(gatchaRewardNotificationTO);
            break;
          }
          case 16: {
            if (messageNotificationTO == null) {
              messageNotificationTO = new MessageNotificationTO();
            }
            input.ReadMessage(messageNotificationTO);
            break;
          }
          case 17: {
            if (updatedQuestsNotificationTO == null) {
              updatedQuestsNotificationTO = new UpdatedQuestsNotificationTO();
            }
            input.ReadMessage(updatedQuestsNotificationTO);
            break;
          }
          case 18: {
            if (kickedFromAllianceNotificationTO == null) {
              kickedFromAllianceNotificationTO = new KickedFromAllianceNotificationTO();
            }
            input.ReadMessage(kickedFromAllianceNotificationTO);
            break;
          }
          case 19: {
            if (unlockedBundleNotificationTO == null) {
              unlockedBundleNotificationTO = new UnlockedBundleNotificationTO();
            }
            input.ReadMessage(unlockedBundleNotificationTO);
            break;
          }
          case 20: {
            if (leaderboardRewardsNotificationTO == null) {
              leaderboardRewardsNotificationTO = new LeaderboardRewardsNotificationTO();
            }
            input.ReadMessage(leaderboardRewardsNotificationTO);
            break;
          }
          // Field 21 is the highest number handled; anything above it falls through to the default
          // case and is skipped.
          case 21: {
            if (leagueChangeNotificationTO == null) {
              leagueChangeNotificationTO = new LeagueChangeNotificationTO();
            }
            input.ReadMessage(leagueChangeNotificationTO);
            break;
          }
        }
      }
    }
  }
}
