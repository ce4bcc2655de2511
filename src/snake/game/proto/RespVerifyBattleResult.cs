/*
 * Carries a battle ticket, a battle result and a verification status as a protobuf message with
 * fields 1 to 3. WriteTo encodes the fields and ReadFrom decodes them by field number.
 * CalculateSize follows WriteTo's skip rules, which drop null strings and messages and a zero
 * status, so sizes match the bytes written. MergeFrom and the copy constructor combine or
 * duplicate instances, and both give the nested result its own object.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pbc = Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.game.proto {

  #region Messages

  public class RespVerifyBattleResult : IMessage<RespVerifyBattleResult>, IMessage, System.IEquatable<RespVerifyBattleResult>, IDeepCloneable<RespVerifyBattleResult> {

    public string battleTicket;

    public snake.model.BattleResultTO result;

    public VerifyBattleResultStatus status;

    public RespVerifyBattleResult() {
    }

    /// <summary>
    /// The ticket string is shared because strings are immutable; result is cloned so the copy owns
    /// a separate nested message.
    /// </summary>
    public RespVerifyBattleResult(RespVerifyBattleResult other) : this() {
      battleTicket = other.battleTicket;
      if (other.result != null) {
      	result = protobuf.Cloner.Clone<snake.model.BattleResultTO>(other.result);
      } else {
      	result = null;
      }
      status = other.status;
    }

    public RespVerifyBattleResult Clone() {
      return new RespVerifyBattleResult(this);
    }

    public object CloneMessage() {
      return new RespVerifyBattleResult(this);
    }

    public override bool Equals(object other) {
      return Equals(other as RespVerifyBattleResult);
    }

    public bool Equals(RespVerifyBattleResult other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(battleTicket, other.battleTicket)) return false;
      if (!protobuf.Comparator.Equals(result, other.result)) return false;
      if (status != other.status) return false;
      return true;
    }

    /// <summary>
    /// Each default field is skipped, so a message with every field unset hashes to the seed value
    /// 1.
    /// </summary>
    public override int GetHashCode() {
      int ret = 1;
      if (battleTicket != null && battleTicket.Length != 0) {
        ret ^= battleTicket.GetHashCode();
      }
      if (result != null) {
        ret ^= result.GetHashCode();
      }
      if (status != 0) {
        ret ^= status.GetHashCode();
      }
      return ret;
    }

    public void WriteTo(CodedOutputStream output) {
      if (battleTicket != null) {
        // Tags encode field and wire type: 10 = 1 << 3 | 2 for the string, 18 = 2 << 3 | 2 for the
        // nested message, and 24 = 3 << 3 | 0 for the varint enum.
        output.WriteRawTag(10);
        output.WriteString(battleTicket);
      }
      if (result != null) {
        output.WriteRawTag(18);
        output.WriteMessage(result);
      }
      // A zero status is omitted, so a reader ends up with the same value as for an unset field.
      if (status != 0) {
        output.WriteRawTag(24);
        output.WriteEnum((int) status);
      }
    }

    public int CalculateSize() {
      int ret = 0;
      if (battleTicket != null) {
        ret += 1 + CodedOutputStream.ComputeStringSize(battleTicket);
      }
      if (result != null) {
        ret += 1 + CodedOutputStream.ComputeMessageSize(result);
      }
      if (status != 0) {
        ret += 1 + CodedOutputStream.ComputeEnumSize((int) status);
      }
      return ret;
    }

    public void MergeFrom(RespVerifyBattleResult other) {
      if (other == null) {
        return;
      }
      // Ticket and status take the other message's values even when those are null or zero, while
      // an existing result is merged into rather than replaced.
      battleTicket = other.battleTicket;
      if (other.result != null) {
        if (result == null) {
        	result = new snake.model.BattleResultTO();
        }
        result.MergeFrom(other.result);
      }
      status = other.status;
    }

    public void ReadFrom(CodedInputStream input) {
      uint tag;
      // Loops until ReadTag returns 0 at end of input; unrecognised field numbers are skipped, so
      // extra fields in the input do not stop decoding.
      while ((tag = input.ReadTag()) != 0) {
        switch(WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            battleTicket = input.ReadString();
            break;
          }
          case 2: {
            if (result == null) {
              result = new snake.model.BattleResultTO();
            }
            input.ReadMessage(result);
            break;
          }
          case 3: {
            // The raw integer is cast without a range check, so a value outside the declared enum
            // members is kept as it is.
            status = (VerifyBattleResultStatus) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

  #endregion


}
