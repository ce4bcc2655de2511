/*
 * Wraps a list of player ids as a repeated protobuf string field 1. It hands encoding, sizing and
 * decoding of the list to the shared playerIdsMeta descriptor and the FieldCodec helpers instead
 * of writing tags inline. ReadFrom and MergeFrom append to the existing list rather than replacing
 * it.
 */
using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021
namespace snake.game.proto {

  /// <summary>
  /// Request for the details of the listed players.
  /// </summary>
  public class ReqGetPlayerDetails : pb::IMessage<ReqGetPlayerDetails> {
    /// <summary>
    /// Static and shared by all instances; its field number 1 matches the case ReadFrom switches
    /// on.
    /// </summary>
    public static global::protobuf.FieldMeta<string> playerIdsMeta = new global::protobuf.FieldMeta<string>(false, 1, pb::WireFormat.WireType.LengthDelimited, new global::protobuf.StringMessageCodec());

    public scg::List<string> playerIds = new scg::List<string>();

    public ReqGetPlayerDetails() {
    }

    public ReqGetPlayerDetails(ReqGetPlayerDetails other) : this() {
      playerIds = global::protobuf.Cloner.CloneImmutables(other.playerIds);
    }

    public ReqGetPlayerDetails Clone() {
      return new ReqGetPlayerDetails(this);
    }

    public object CloneMessage() {
      return new ReqGetPlayerDetails(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ReqGetPlayerDetails);
    }

    public bool Equals(global::snake.game.proto.ReqGetPlayerDetails other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!global::protobuf.Comparator.Equals(playerIds, other.playerIds)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      hash ^= playerIds.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      global::protobuf.FieldCodec.WriteTo(output, playerIdsMeta, playerIds);
    }

    public int CalculateSize() {
      int size = 0;
      size += global::protobuf.FieldCodec.CalculateSize(playerIdsMeta, playerIds);
      return size;
    }

    public void MergeFrom(global::snake.game.proto.ReqGetPlayerDetails other) {
      if (other == null) {
        return;
      }
      // Appends other's ids after the current ones, keeping duplicates; merging other = {a} into
      // this = {a, b} gives {a, b, a}.
      playerIds.AddRange(other.playerIds);
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            // Each decoded value is added to the end of playerIds, so reading into an instance
            // that already has ids keeps them.
            global::protobuf.FieldCodec.ReadInto(input, playerIdsMeta, v => playerIds.Add(v));
            break;
          }
        }
      }
    }
  }
}

#pragma warning restore 1591, 0612, 3021
