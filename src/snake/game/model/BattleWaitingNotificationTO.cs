/*
 * Holds one battle-waiting notification and converts it to and from the protobuf wire format by
 * hand, implementing the Google.Protobuf message interfaces. WriteTo and CalculateSize walk the
 * fields in the same order with the same skip conditions, and ReadFrom dispatches on each tag's
 * field number. The participants list goes through the shared participantsMeta descriptor and the
 * protobuf helper codec. The other fields use CodedOutputStream and CodedInputStream directly. The
 * copy constructor backs both Clone methods.
 */
using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
namespace snake.game.model {

  public class BattleWaitingNotificationTO : pb::IMessage<BattleWaitingNotificationTO>
      , pb::IMessage
      , System.IEquatable<BattleWaitingNotificationTO>
      , pb::IDeepCloneable<BattleWaitingNotificationTO>
  {
    /// <summary>
    /// Written as field 3 whenever non-null, so an empty string still goes on the wire, while
    /// GetHashCode ignores an empty value.
    /// </summary>
    public string battleHost;
    public int battlePort;
    public bool ready;
    public snake.game.proto.ConfigInfo configInfo;
    public string battleId;
    public int battleSeed;
    public string kickedPlayerId;
    public bool joinedBattleLobby;
    /// <summary>
    /// Starts as an empty list rather than null, so the copy, merge, write and read paths use it
    /// without a null check; it is the only repeated field, number 1.
    /// </summary>
    public scg::List<BattleParticipantTO> participants = new scg::List<BattleParticipantTO>();

    public BattleWaitingNotificationTO() {
    }

    public BattleWaitingNotificationTO(BattleWaitingNotificationTO other) : this() {
      // Unlike the other fields, the list and the nested config are passed through Cloner instead
      // of being assigned; a null configInfo stays null.
      participants = protobuf.Cloner.Clone<BattleParticipantTO>(other.participants);
      battleHost = other.battleHost;
      battlePort = other.battlePort;
      ready = other.ready;
      configInfo = other.configInfo != null ? protobuf.Cloner.Clone<snake.game.proto.ConfigInfo>(other.configInfo) : null;
      battleId = other.battleId;
      battleSeed = other.battleSeed;
      kickedPlayerId = other.kickedPlayerId;
      joinedBattleLobby = other.joinedBattleLobby;
    }

    public BattleWaitingNotificationTO Clone() {
      return new BattleWaitingNotificationTO(this);
    }

    public object CloneMessage() {
      return new BattleWaitingNotificationTO(this);
    }

    /// <summary>
    /// Static descriptor shared by every instance: field number 1, length-delimited, with a factory
    /// that creates a fresh BattleParticipantTO for each decoded entry.
    /// </summary>
    public static protobuf.FieldMeta<BattleParticipantTO> participantsMeta
      = new protobuf.FieldMeta<BattleParticipantTO>(false, 1, global::Google.Protobuf.WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<BattleParticipantTO>(() => new BattleParticipantTO())) ;

    public override bool Equals(object other) {
      return Equals(other as BattleWaitingNotificationTO);
    }

    /// <summary>
    /// Compares field by field and returns at the first difference; null gives false and the same
    /// reference gives true without any field checks.
    /// </summary>
    public bool Equals(BattleWaitingNotificationTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!protobuf.Comparator.Equals<BattleParticipantTO>(participants, other.participants)) return false;
      if(!protobuf.Comparator.Equals<string>(battleHost, other.battleHost)) return false;
      if (battlePort != other.battlePort) return false;
      if (ready != other.ready) return false;
      if(!protobuf.Comparator.Equals<snake.game.proto.ConfigInfo>(configInfo, other.configInfo)) return false;
      if(!protobuf.Comparator.Equals<string>(battleId, other.battleId)) return false;
      if (battleSeed != other.battleSeed) return false;
      if(!protobuf.Comparator.Equals<string>(kickedPlayerId, other.kickedPlayerId)) return false;
      if (joinedBattleLobby != other.joinedBattleLobby) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // Hashes each entry of the list, so two instances that Equals reports equal give the same
      // hash.
      hash ^= protobuf.Comparator.GetHashCode(participants);
      if (battleHost != null && battleHost.Length != 0) hash ^= battleHost.GetHashCode();
      if (battlePort != 0) hash ^= battlePort.GetHashCode();
      if (ready != false) hash ^= ready.GetHashCode();
      if (configInfo != null) hash ^= configInfo.GetHashCode();
      if (battleId != null && battleId.Length != 0) hash ^= battleId.GetHashCode();
      if (battleSeed != 0) hash ^= battleSeed.GetHashCode();
      if (kickedPlayerId != null && kickedPlayerId.Length != 0) hash ^= kickedPlayerId.GetHashCode();
      if (joinedBattleLobby != false) hash ^= joinedBattleLobby.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Fields are written in ascending field number under the same conditions CalculateSize uses;
    /// each tag fits in one byte because every field number here is below 16.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      protobuf.FieldCodec.WriteTo<BattleParticipantTO>(output, participantsMeta, participants);
      if (battleHost != null) {
        output.WriteTag(3, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(battleHost);
      }
      // Zero ports and false flags are not written, so a reader leaves them at their defaults.
      if (battlePort != 0) {
        output.WriteTag(4, pb::WireFormat.WireType.Varint);
        output.WriteInt32(battlePort);
      }
      if (ready != false) {
        output.WriteTag(5, pb::WireFormat.WireType.Varint);
        output.WriteBool(ready);
      }
      if (configInfo != null) {
        output.WriteTag(6, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(configInfo);
      }
      if (battleId != null) {
        output.WriteTag(7, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(battleId);
      }
      if (battleSeed != 0) {
        output.WriteTag(8, pb::WireFormat.WireType.Varint);
        output.WriteInt32(battleSeed);
      }
      if (kickedPlayerId != null) {
        output.WriteTag(9, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(kickedPlayerId);
      }
      if (joinedBattleLobby != false) {
        output.WriteTag(10, pb::WireFormat.WireType.Varint);
        output.WriteBool(joinedBattleLobby);
      }
    }

    /// <summary>
    /// Each present field costs one tag byte plus its payload. Example: battlePort 7777 needs a
    /// two-byte varint, giving 1 + 2 = 3 bytes, and a true ready gives 1 + 1 = 2. A negative
    /// battleSeed is encoded as a ten-byte varint, giving 11.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      size += protobuf.FieldCodec.CalculateSize<BattleParticipantTO>(participantsMeta, participants);
      if (battleHost != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(battleHost);
      }
      if (battlePort != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(battlePort);
      }
      if (ready != false) {
        size += 1 + 1;
      }
      if (configInfo != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(configInfo);
      }
      if (battleId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(battleId);
      }
      if (battleSeed != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(battleSeed);
      }
      if (kickedPlayerId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(kickedPlayerId);
      }
      if (joinedBattleLobby != false) {
        size += 1 + 1;
      }
      return size;
    }

    /// <summary>
    /// A null other leaves this instance unchanged.
    /// </summary>
    public void MergeFrom(BattleWaitingNotificationTO other) {
      if (other == null) {
        return;
      }
      // Appends rather than replaces, so merging the same source twice lists its participants
      // twice.
      participants.AddRange(other.participants);
      // Value and string fields are copied unconditionally, so an empty or zero value in other
      // overwrites a set one here.
      battleHost = other.battleHost;
      battlePort = other.battlePort;
      ready = other.ready;
      // The nested config is merged into the existing one, created on first need, rather than
      // replaced; a null one in other leaves it untouched.
      if (other.configInfo != null) {
        if (configInfo == null) {
          configInfo = new snake.game.proto.ConfigInfo();
        }
        configInfo.MergeFrom(other.configInfo);
      }
      battleId = other.battleId;
      battleSeed = other.battleSeed;
      kickedPlayerId = other.kickedPlayerId;
      joinedBattleLobby = other.joinedBattleLobby;
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at end of input; when a scalar or string field appears
    /// more than once, the last value wins.
    /// </summary>
    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          // Unknown numbers, including 2, which has no case, are skipped rather than failing the
          // parse.
          default:
            input.SkipLastField();
            break;
          case 1: {
            // Each occurrence of field 1 adds its decoded entries to the existing list, so reading
            // into a non-empty instance extends it.
            protobuf.FieldCodec.ReadInto<BattleParticipantTO>(input, participantsMeta, v => participants.Add(v));
            break;
          }
          case 3: {
            battleHost = input.ReadString();
            break;
          }
          case 4: {
            battlePort = input.ReadInt32();
            break;
          }
          case 5: {
            ready = input.ReadBool();
            break;
          }
          case 6: {
            // Reuses an existing config, so repeated occurrences of field 6 merge into one object.
            if (configInfo == null) {
              configInfo = new snake.game.proto.ConfigInfo();
            }
            input.ReadMessage(configInfo);
            break;
          }
          case 7: {
            battleId = input.ReadString();
            break;
          }
          case 8: {
            battleSeed = input.ReadInt32();
            break;
          }
          case 9: {
            kickedPlayerId = input.ReadString();
            break;
          }
          case 10: {
            joinedBattleLobby = input.ReadBool();
            break;
          }
        }
      }
    }

  }

}
