/*
 * Returns player details as one repeated PlayerTO field with number 1, driven entirely by the
 * static playerDetailsMeta. WriteTo and CalculateSize pass it with the list to FieldCodec, and
 * ReadFrom passes it back when decoding. The list is created empty with the object, and cloning,
 * merging and reading all act on it directly.
 */
using proto = global::Google.Protobuf;
using protobuf;
using System;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.game.proto {

  public class RespGetPlayerDetails : pb::IMessage<RespGetPlayerDetails>
      , pb::IMessage, IEquatable<RespGetPlayerDetails>, pb::IDeepCloneable<RespGetPlayerDetails> {

    public static FieldMeta<global::snake.game.model.PlayerTO> playerDetailsMeta = new FieldMeta<global::snake.game.model.PlayerTO>(false, 1, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<global::snake.game.model.PlayerTO>(() => { return new global::snake.game.model.PlayerTO(); }));
    public scg::List<global::snake.game.model.PlayerTO> playerDetails = new scg::List<global::snake.game.model.PlayerTO>();

    public RespGetPlayerDetails() {
    }
    /// <summary>
    /// Clone and CloneMessage both go through this copy constructor, so any new field must also be
    /// copied here.
    /// </summary>
    public RespGetPlayerDetails(RespGetPlayerDetails other): this() {
      playerDetails = protobuf.Cloner.Clone(other.playerDetails);
    }

    public RespGetPlayerDetails Clone() {
      return new RespGetPlayerDetails(this);
    }

    public object CloneMessage() {
      return new RespGetPlayerDetails(this);
    }

    public override bool Equals(object other) {
      return Equals(other as RespGetPlayerDetails);
    }

    public bool Equals(RespGetPlayerDetails other) {
      if (object.ReferenceEquals(other, null)) {
        return false;
      }
      if (object.ReferenceEquals(other, this)) {
        return true;
      }
      if(!protobuf.Comparator.Equals(playerDetails, other.playerDetails)) return false;
      return true;
    }

    /// <summary>
    /// Starts at 1 and XORs in the hash of the list object itself.
    /// </summary>
    public override int GetHashCode() {
      var hash = 1;
      hash ^= playerDetails.GetHashCode();
      return hash;
    }

    public void WriteTo(proto::CodedOutputStream output) {
      protobuf.FieldCodec.WriteTo(output, playerDetailsMeta, playerDetails);
    }

    public int CalculateSize() {
      var size = 0;
      size += protobuf.FieldCodec.CalculateSize(playerDetailsMeta, playerDetails);
      return size;
    }

    /// <summary>
    /// Concatenates, keeping existing entries first: merging 3 players into 2 gives 5. A null other
    /// leaves the list unchanged.
    /// </summary>
    public void MergeFrom(RespGetPlayerDetails other) {
      if (other == null) {
        return;
      }
      playerDetails.AddRange(other.playerDetails);
    }

    /// <summary>
    /// Stops when ReadTag returns 0. Field-1 payloads are appended as they are decoded, and any
    /// other field number is skipped.
    /// </summary>
    public void ReadFrom(proto::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1:
            FieldCodec.ReadInto(input, playerDetailsMeta, v => playerDetails.Add(v) );
            break;
        }
      }
    }
  }
}
