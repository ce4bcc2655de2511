/*
 * Carries the hall of fame reply as one repeated HallOfFameTO field numbered 1. Encoding, sizing
 * and decoding all go through protobuf.FieldCodec with the static hallsOfFameMeta, which makes
 * that metadata the single place where the field number and wire type are set. Merging and reading
 * both append to the list.
 */
using proto = global::Google.Protobuf;
using protobuf;
using System;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.game.proto {

  public class RespGetHallOfFame : pb::IMessage<RespGetHallOfFame>
      , pb::IMessage, IEquatable<RespGetHallOfFame>, pb::IDeepCloneable<RespGetHallOfFame> {

    /// <summary>
    /// The 1 here must match case 1 in ReadFrom; the lambda is the factory handed to the codec for
    /// HallOfFameTO instances.
    /// </summary>
    public static FieldMeta<global::snake.game.model.HallOfFameTO> hallsOfFameMeta = new FieldMeta<global::snake.game.model.HallOfFameTO>(false, 1, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<global::snake.game.model.HallOfFameTO>(() => { return new global::snake.game.model.HallOfFameTO(); }));
    public scg::List<global::snake.game.model.HallOfFameTO> hallsOfFame = new scg::List<global::snake.game.model.HallOfFameTO>();

    public RespGetHallOfFame() {
    }
    public RespGetHallOfFame(RespGetHallOfFame other): this() {
      hallsOfFame = protobuf.Cloner.Clone(other.hallsOfFame);
    }

    public RespGetHallOfFame Clone() {
      return new RespGetHallOfFame(this);
    }

    public object CloneMessage() {
      return new RespGetHallOfFame(this);
    }

    public override bool Equals(object other) {
      return Equals(other as RespGetHallOfFame);
    }

    /// <summary>
    /// Reference checks come first; after them, the result rests only on Comparator.Equals over the
    /// two lists.
    /// </summary>
    public bool Equals(RespGetHallOfFame other) {
      if (object.ReferenceEquals(other, null)) {
        return false;
      }
      if (object.ReferenceEquals(other, this)) {
        return true;
      }
      if(!protobuf.Comparator.Equals(hallsOfFame, other.hallsOfFame)) return false;
      return true;
    }

    public override int GetHashCode() {
      var hash = 1;
      hash ^= hallsOfFame.GetHashCode();
      return hash;
    }

    public void WriteTo(proto::CodedOutputStream output) {
      protobuf.FieldCodec.WriteTo(output, hallsOfFameMeta, hallsOfFame);
    }

    public int CalculateSize() {
      var size = 0;
      size += protobuf.FieldCodec.CalculateSize(hallsOfFameMeta, hallsOfFame);
      return size;
    }

    /// <summary>
    /// Appends other's entries, so the same HallOfFameTO objects end up in both lists; a null other
    /// is ignored.
    /// </summary>
    public void MergeFrom(RespGetHallOfFame other) {
      if (other == null) {
        return;
      }
      hallsOfFame.AddRange(other.hallsOfFame);
    }

    /// <summary>
    /// Loops until ReadTag returns 0. Unknown fields are skipped and each field-1 payload is
    /// appended, so an empty input leaves the list empty.
    /// </summary>
    public void ReadFrom(proto::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1:
            FieldCodec.ReadInto(input, hallsOfFameMeta, v => hallsOfFame.Add(v) );
            break;
        }
      }
    }
  }
}
