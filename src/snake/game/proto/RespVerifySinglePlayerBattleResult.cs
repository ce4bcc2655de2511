/*
 * Pairs a battle result with a list of rewarded currencies as a protobuf message. The nested
 * result is an ordinary optional field 1. The repeated currency list goes through the shared
 * FieldCodec helpers. WriteTo, CalculateSize and ReadFrom all take the encoding for field 2 from
 * the static rewardedCurrenciesMeta. MergeFrom merges the result and appends currencies, and the
 * copy constructor clones both.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pbc = Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.game.proto {

  #region Messages

  public class RespVerifySinglePlayerBattleResult : IMessage<RespVerifySinglePlayerBattleResult>, IMessage, System.IEquatable<RespVerifySinglePlayerBattleResult>, IDeepCloneable<RespVerifySinglePlayerBattleResult> {

    public snake.model.BattleResultTO result;
    /// <summary>
    /// Describes field 2 as length-delimited; the codec's factory builds a fresh Currency for every
    /// element decoded, so decoded elements never share an instance.
    /// </summary>
    public static protobuf.FieldMeta<snake.game.model.Currency> rewardedCurrenciesMeta = new protobuf.FieldMeta<snake.game.model.Currency>(false, 2, WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<snake.game.model.Currency>(new protobuf.MessageClassCodec<snake.game.model.Currency>.Factory(() => {
      return new snake.game.model.Currency();
    })));

    /// <summary>
    /// Starts as an empty list, so a new message can be written, sized or merged into without a
    /// null check.
    /// </summary>
    public scg::List<snake.game.model.Currency> rewardedCurrencies = new scg::List<snake.game.model.Currency>();

    public RespVerifySinglePlayerBattleResult() {
    }

    public RespVerifySinglePlayerBattleResult(RespVerifySinglePlayerBattleResult other) : this() {
      if (other.result != null) {
      	result = protobuf.Cloner.Clone<snake.model.BattleResultTO>(other.result);
      } else {
      	result = null;
      }
      // The list is cloned as well as the result, so adding to the copy's currencies does not
      // change the source's list.
      rewardedCurrencies = protobuf.Cloner.Clone<snake.game.model.Currency>(other.rewardedCurrencies);
    }

    public RespVerifySinglePlayerBattleResult Clone() {
      return new RespVerifySinglePlayerBattleResult(this);
    }

    public object CloneMessage() {
      return new RespVerifySinglePlayerBattleResult(this);
    }

    public override bool Equals(object other) {
      return Equals(other as RespVerifySinglePlayerBattleResult);
    }

    public bool Equals(RespVerifySinglePlayerBattleResult other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(result, other.result)) return false;
      if (!protobuf.Comparator.Equals(rewardedCurrencies, other.rewardedCurrencies)) return false;
      return true;
    }

    public override int GetHashCode() {
      int ret = 1;
      if (result != null) {
        ret ^= result.GetHashCode();
      }
      ret ^= rewardedCurrencies.GetHashCode();
      return ret;
    }

    public void WriteTo(CodedOutputStream output) {
      if (result != null) {
        // Tag 10 is field 1 with the length-delimited wire type: 1 << 3 | 2.
        output.WriteRawTag(10);
        output.WriteMessage(result);
      }
      protobuf.FieldCodec.WriteTo(output, rewardedCurrenciesMeta, rewardedCurrencies);
    }

    public int CalculateSize() {
      int ret = 0;
      if (result != null) {
        ret += 1 + CodedOutputStream.ComputeMessageSize(result);
      }
      ret += protobuf.FieldCodec.CalculateSize(rewardedCurrenciesMeta, rewardedCurrencies);
      return ret;
    }

    public void MergeFrom(RespVerifySinglePlayerBattleResult other) {
      if (other == null) {
        return;
      }
      if (other.result != null) {
        if (result == null) {
        	result = new snake.model.BattleResultTO();
        }
        result.MergeFrom(other.result);
      }
      // Appends rather than replaces, so merging the same source twice leaves each of its
      // currencies in the list twice.
      rewardedCurrencies.AddRange(other.rewardedCurrencies);
    }

    public void ReadFrom(CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            if (result == null) {
              result = new snake.model.BattleResultTO();
            }
            input.ReadMessage(result);
            break;
          }
          case 2: {
            // Each occurrence of field 2 adds through the callback, so decoding into a message
            // that already holds currencies keeps them and appends the new ones.
            protobuf.FieldCodec.ReadInto(input, rewardedCurrenciesMeta, (v) => {rewardedCurrencies.Add(v);});
            break;
          }
        }
      }
    }

  }

  #endregion


}
