/*
 * Holds the reply for fetching a battle: an optional initial BattleTO on field 1, a repeated list
 * of BattleEvent entries on field 2, an optional BattleOngoingTO on field 3 and a
 * GetBattleRespStatus enum on field 4. The two single messages and the enum are written and read
 * directly with hand-placed tags, while the event list goes through FieldCodec and its static
 * metadata. A null message field or a zero status counts as absent. Absent fields are skipped on
 * write and left out of the size and the hash, and they keep those values when the field is not
 * read.
 */
using proto = global::Google.Protobuf;
using protobuf;
using System;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.game.proto {

  public class RespGetBattle : pb::IMessage<RespGetBattle>
      , pb::IMessage, IEquatable<RespGetBattle>, pb::IDeepCloneable<RespGetBattle> {
    // Battle information
    public global::snake.model.BattleTO initialBattle;

    /// <summary>
    /// Unlike the other repeated fields in these replies, this codec is built around
    /// BattleEventFieldReader.instance instead of a constructor lambda.
    /// </summary>
    public static FieldMeta<global::snake.model.events.BattleEvent> receivedEventsMeta = new FieldMeta<global::snake.model.events.BattleEvent>(false, 2, pb::WireFormat.WireType.LengthDelimited, new protobuf.PolyMessageClassCodec<global::snake.model.events.BattleEvent>(global::snake.model.events.BattleEventFieldReader.instance));
    // received events in this call
    public scg::List<global::snake.model.events.BattleEvent> receivedEvents = new scg::List<global::snake.model.events.BattleEvent>();

    // Detailed progress information
    public global::snake.model.BattleOngoingTO progress;

    public GetBattleRespStatus status;

    public RespGetBattle() {
    }
    /// <summary>
    /// Null sub-messages stay null in the copy; the status enum is a value type and is copied
    /// directly.
    /// </summary>
    public RespGetBattle(RespGetBattle other): this() {
      if (other.initialBattle != null) {
        initialBattle = protobuf.Cloner.Clone(other.initialBattle);
      } else {
        initialBattle = null;
      }
      receivedEvents = protobuf.Cloner.Clone(other.receivedEvents);
      if (other.progress != null) {
        progress = protobuf.Cloner.Clone(other.progress);
      } else {
        progress = null;
      }
      status = other.status;
    }

    public RespGetBattle Clone() {
      return new RespGetBattle(this);
    }

    public object CloneMessage() {
      return new RespGetBattle(this);
    }

    public override bool Equals(object other) {
      return Equals(other as RespGetBattle);
    }

    public bool Equals(RespGetBattle other) {
      if (object.ReferenceEquals(other, null)) {
        return false;
      }
      if (object.ReferenceEquals(other, this)) {
        return true;
      }
      if(!protobuf.Comparator.Equals(initialBattle, other.initialBattle)) return false;
      if(!protobuf.Comparator.Equals(receivedEvents, other.receivedEvents)) return false;
      if(!protobuf.Comparator.Equals(progress, other.progress)) return false;
      if (status != other.status) return false;
      return true;
    }

    /// <summary>
    /// XORs in only the fields WriteTo would emit, skipping null messages and a zero status; the
    /// event list always contributes.
    /// </summary>
    public override int GetHashCode() {
      var hash = 1;
      if (initialBattle != null) {
        hash ^= initialBattle.GetHashCode();
      }
      hash ^= receivedEvents.GetHashCode();
      if (progress != null) {
        hash ^= progress.GetHashCode();
      }
      if (status != 0) {
        hash ^= status.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Fields are emitted in number order, 1 to 4. Tags 1 and 3 use the length-delimited type
    /// because they hold nested messages, and tag 4 is a varint because enums are encoded that way.
    /// Any change here must be mirrored in CalculateSize.
    /// </summary>
    public void WriteTo(proto::CodedOutputStream output) {
      if (initialBattle != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(initialBattle);
      }
      protobuf.FieldCodec.WriteTo(output, receivedEventsMeta, receivedEvents);
      if (progress != null) {
        output.WriteTag(3, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(progress);
      }
      if (status != 0) {
        output.WriteTag(4, pb::WireFormat.WireType.Varint);
        output.WriteEnum((int) status);
      }
    }

    /// <summary>
    /// Each present single field costs 1 tag byte plus its body, since field numbers up to 15 fit
    /// in one tag byte; for example, field 4 as a varint gives (4 &lt;&lt; 3) | 0 = 32.
    /// ComputeMessageSize already includes the length prefix, so a 10-byte BattleTO adds 1 + 1 + 10
    /// = 12.
    /// </summary>
    public int CalculateSize() {
      var size = 0;
      if (initialBattle != null) {
        size += 1 + proto::CodedOutputStream.ComputeMessageSize(initialBattle);
      }
      size += protobuf.FieldCodec.CalculateSize(receivedEventsMeta, receivedEvents);
      if (progress != null) {
        size += 1 + proto::CodedOutputStream.ComputeMessageSize(progress);
      }
      if (status != 0) {
        size += 1 + proto::CodedOutputStream.ComputeEnumSize((int) status);
      }
      return size;
    }

    /// <summary>
    /// Sub-messages merge field by field into the existing instance, or into a newly created one.
    /// Events are appended. Status is taken from other unconditionally, so a zero status in other
    /// overwrites a non-zero one here.
    /// </summary>
    public void MergeFrom(RespGetBattle other) {
      if (other == null) {
        return;
      }
      if (other.initialBattle != null) {
        if (initialBattle == null) {
          initialBattle = new global::snake.model.BattleTO();
        }
        initialBattle.MergeFrom(other.initialBattle);
      }
      receivedEvents.AddRange(other.receivedEvents);
      if (other.progress != null) {
        if (progress == null) {
          progress = new global::snake.model.BattleOngoingTO();
        }
        progress.MergeFrom(other.progress);
      }
      status = other.status;
    }

    public void ReadFrom(proto::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          // ReadMessage fills the existing instance, so a repeated field 1 in the stream merges
          // into the same BattleTO rather than replacing it.
          case 1: {
            if (initialBattle == null) {
              initialBattle = new global::snake.model.BattleTO();
            }
            input.ReadMessage(initialBattle);
            break;
          }
          case 2: {
            FieldCodec.ReadInto(input, receivedEventsMeta, v => receivedEvents.Add(v));
            break;
          }
          case 3: {
            if (progress == null) {
              progress = new global::snake.model.BattleOngoingTO();
            }
            input.ReadMessage(progress);
            break;
          }
          case 4: {
            // The raw int is cast without a range check, so values outside the enum's declared
            // members are kept as they are.
            status = (GetBattleRespStatus) input.ReadEnum();
            break;
          }
        }
      }
    }
  }
}
