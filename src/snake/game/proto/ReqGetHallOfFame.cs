/*
 * Defines a protobuf request with no fields. It writes nothing and sizes to 0, and every instance
 * equals every other and hashes to 1.
 */
using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021
namespace snake.game.proto {

  public class ReqGetHallOfFame : pb::IMessage<ReqGetHallOfFame> {
    public ReqGetHallOfFame() {
    }

    public ReqGetHallOfFame(ReqGetHallOfFame other) : this() {
    }

    public ReqGetHallOfFame Clone() {
      return new ReqGetHallOfFame(this);
    }

    public object CloneMessage() {
      return new ReqGetHallOfFame(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ReqGetHallOfFame);
    }

    public bool Equals(global::snake.game.proto.ReqGetHallOfFame other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      return hash;
    }

    /// <summary>
    /// Left empty so the message encodes as zero bytes, which agrees with CalculateSize returning
    /// 0.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
    }

    public int CalculateSize() {
      int size = 0;
      return size;
    }

    public void MergeFrom(global::snake.game.proto.ReqGetHallOfFame other) {
      if (other == null) {
        return;
      }
    }

    /// <summary>
    /// Reads and discards every field until ReadTag returns 0, so the instance stays as it was
    /// whatever the input holds.
    /// </summary>
    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
        }
      }
    }
  }
}

#pragma warning restore 1591, 0612, 3021
