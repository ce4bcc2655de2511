/*
 * Holds battle ping figures: a request count (field 1), a minimum response time (field 2) and a
 * repeated list of response times (field 3). The two scalars are written directly and left out
 * when zero. The list goes through the shared FieldCodec helpers, described by responseTimesMeta.
 * Parsing and merging both append to the list, while each scalar is overwritten by the latest
 * value.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.game.proto {
  #region Messages
  public class BattlePingStatsTO : pb::IMessage<BattlePingStatsTO> {
    /// <summary>
    /// Describes field 3 as varint int64 elements encoded with Int64MessageCodec; WriteTo,
    /// CalculateSize and ReadFrom all rely on it.
    /// </summary>
    public static global::protobuf.FieldMeta<long> responseTimesMeta = new global::protobuf.FieldMeta<long>(false, 3, pb::WireFormat.WireType.Varint, new global::protobuf.Int64MessageCodec());
    public int numOfRequests = 0;
    public long minResponseTime = 0L;
    public scg::List<long> responseTimes = new scg::List<long>();

    public BattlePingStatsTO() {
    }

    public BattlePingStatsTO(BattlePingStatsTO other): this() {
      numOfRequests = other.numOfRequests;
      minResponseTime = other.minResponseTime;
      // The list is handed to CloneImmutables, since long elements are plain values.
      responseTimes = global::protobuf.Cloner.CloneImmutables(other.responseTimes);
    }

    public BattlePingStatsTO Clone() {
      return new BattlePingStatsTO(this);
    }

    public object CloneMessage() {
      return new BattlePingStatsTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as BattlePingStatsTO);
    }

    public bool Equals(BattlePingStatsTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (numOfRequests != other.numOfRequests) return false;
      if (minResponseTime != other.minResponseTime) return false;
      if(!global::protobuf.Comparator.Equals(responseTimes, other.responseTimes)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (numOfRequests != 0) hash ^= numOfRequests.GetHashCode();
      if (minResponseTime != 0L) hash ^= minResponseTime.GetHashCode();
      hash ^= responseTimes.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // Zero is not written; a reader that sees no field 1 keeps numOfRequests at 0, so the value
      // survives a round trip.
      if (numOfRequests != 0) {
        output.WriteTag(1, pb::WireFormat.WireType.Varint);
        output.WriteInt32(numOfRequests);
      }
      if (minResponseTime != 0L) {
        output.WriteTag(2, pb::WireFormat.WireType.Varint);
        output.WriteInt64(minResponseTime);
      }
      global::protobuf.FieldCodec.WriteTo(output, responseTimesMeta, responseTimes);
    }

    public int CalculateSize() {
      int size = 0;
      if (numOfRequests != 0) {
        // One tag byte plus the varint: numOfRequests = 300 takes 2 varint bytes, giving 3, and a
        // negative count takes 10 varint bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(numOfRequests);
      }
      if (minResponseTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(minResponseTime);
      }
      size += global::protobuf.FieldCodec.CalculateSize(responseTimesMeta, responseTimes);
      return size;
    }

    public void MergeFrom(BattlePingStatsTO other) {
      if (other == null) {
        return;
      }
      // The scalars are copied without any check, so a zero in the other message overwrites a
      // nonzero value here; only the list accumulates.
      numOfRequests = other.numOfRequests;
      minResponseTime = other.minResponseTime;
      responseTimes.AddRange(other.responseTimes);
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            // If field 1 appears more than once, each occurrence overwrites the last, so the final
            // one wins.
            numOfRequests = input.ReadInt32();
            break;
          }
          case 2: {
            minResponseTime = input.ReadInt64();
            break;
          }
          case 3: {
            // ReadInto passes each decoded value to the callback, which appends it to whatever the
            // list already holds.
            global::protobuf.FieldCodec.ReadInto(input, responseTimesMeta, (v) => {responseTimes.Add(v);});
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
