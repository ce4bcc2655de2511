/*
 * Wraps a single BattleTO as a protobuf message on field number 2; nothing is sent under field 1.
 * A null battle writes nothing, sizes to zero and hashes as 1. A present battle is copied through
 * protobuf.Cloner, compared through protobuf.Comparator and merged by its own MergeFrom.
 */
using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021
namespace snake.game.proto {

  public class ReqCreateBattle : pb::IMessage<ReqCreateBattle> {
    public snake.model.BattleTO battle;

    public ReqCreateBattle() {
    }

    public ReqCreateBattle(ReqCreateBattle other) : this() {
      if (other.battle != null) {
        battle = protobuf.Cloner.Clone(other.battle);
      } else {
        battle = null;
      }
    }

    public ReqCreateBattle Clone() {
      return new ReqCreateBattle(this);
    }

    public object CloneMessage() {
      return new ReqCreateBattle(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ReqCreateBattle);
    }

    public bool Equals(global::snake.game.proto.ReqCreateBattle other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(battle, other.battle)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (battle != null) hash ^= battle.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (battle != null) {
        output.WriteTag(2, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(battle);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (battle != null) {
        // ComputeMessageSize covers the length prefix and the nested bytes, and the 1 is the tag
        // byte for field 2.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(battle);
      }
      return size;
    }

    /// <summary>
    /// Merges into the existing battle instead of replacing it, and creates an empty BattleTO first
    /// when there is none. BattleTO.MergeFrom then decides what is kept.
    /// </summary>
    public void MergeFrom(global::snake.game.proto.ReqCreateBattle other) {
      if (other == null) {
        return;
      }
      if (other.battle != null) {
        if (battle == null) {
          battle = new global::snake.model.BattleTO();
        }
        battle.MergeFrom(other.battle);
      }
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 2: {
            // An existing battle is reused, so ReadMessage decodes into that instance rather than
            // into a fresh one.
            if (battle == null) {
              battle = new global::snake.model.BattleTO();
            }
            input.ReadMessage(battle);
            break;
          }
        }
      }
    }
  }
}

#pragma warning restore 1591, 0612, 3021
