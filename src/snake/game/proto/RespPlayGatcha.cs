/*
 * Carries repeated Currency messages in field 1, repeated icon strings in field 2, a
 * PlayGatchaErrorStatus enum in field 3, an optional nested FreeGachaTO in field 4 and repeated
 * hero strings in field 5. The three repeated fields are encoded, sized and decoded through
 * protobuf.FieldCodec with static meta descriptors, while the enum and nested message use
 * Google.Protobuf stream calls directly. A zero errorStatus and a null freeGacha are the absent
 * states and are never written. Merging and reading append to the lists and fold nested data into
 * an existing freeGacha.
 */
namespace snake.game.proto {
  public class RespPlayGatcha : global::Google.Protobuf.IMessage<RespPlayGatcha>, global::Google.Protobuf.IMessage, global::System.IEquatable<RespPlayGatcha>, global::Google.Protobuf.IDeepCloneable<RespPlayGatcha> {
    public System.Collections.Generic.List<global::snake.game.model.Currency> currencies = new System.Collections.Generic.List<global::snake.game.model.Currency>();
    public System.Collections.Generic.List<string> icons = new System.Collections.Generic.List<string>();
    /// <summary>
    /// Enum value 0 is the default and counts as absent in hashing, writing and sizing.
    /// </summary>
    public global::snake.game.proto.PlayGatchaErrorStatus errorStatus = (snake.game.proto.PlayGatchaErrorStatus) 0;
    /// <summary>
    /// Null means no nested FreeGachaTO; WriteTo and CalculateSize then skip field 4.
    /// </summary>
    public global::snake.game.model.FreeGachaTO freeGacha = null;
    public System.Collections.Generic.List<string> newlyUnlockedHeroes = new System.Collections.Generic.List<string>();

    public RespPlayGatcha() { }
    public RespPlayGatcha(RespPlayGatcha other): this() {
      currencies = protobuf.Cloner.Clone(other.currencies);
      // The string lists go through CloneImmutables while currencies uses Clone, matching string
      // elements against Currency message elements.
      icons = protobuf.Cloner.CloneImmutables(other.icons);
      errorStatus = other.errorStatus;
      // freeGacha is cloned only when present; a null stays null instead of reaching the cloner.
      if (other.freeGacha != null) {
        freeGacha = protobuf.Cloner.Clone(other.freeGacha);
      } else {
        freeGacha = null;
      }
      newlyUnlockedHeroes = protobuf.Cloner.CloneImmutables(other.newlyUnlockedHeroes);
    }
    public RespPlayGatcha Clone() {return new RespPlayGatcha(this);}
    public object CloneMessage() {return new RespPlayGatcha(this);}
    public override bool Equals(object other) {return Equals(other as RespPlayGatcha);}
    public bool Equals(RespPlayGatcha other) {
      if (ReferenceEquals(other, null)) {return false;}
      if (ReferenceEquals(other, this)) {return true;}
      if (!protobuf.Comparator.Equals(currencies, other.currencies)) {return false;}
      if (!protobuf.Comparator.Equals(icons, other.icons)) {return false;}
      if (errorStatus != other.errorStatus) {return false;}
      if (!protobuf.Comparator.Equals(freeGacha, other.freeGacha)) {return false;}
      if (!protobuf.Comparator.Equals(newlyUnlockedHeroes, other.newlyUnlockedHeroes)) {return false;}
      return true;
    }
    public override int GetHashCode() {
      int hash = 1;
      hash ^= currencies.GetHashCode();
      hash ^= icons.GetHashCode();
      // A zero status and a null freeGacha leave the hash alone, matching the values WriteTo
      // omits.
      if (errorStatus != (snake.game.proto.PlayGatchaErrorStatus) 0) hash ^= errorStatus.GetHashCode();
      if (freeGacha != null) hash ^= freeGacha.GetHashCode();
      hash ^= newlyUnlockedHeroes.GetHashCode();
      return hash;
    }
    public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
      // Fields are written in ascending field-number order, 1 through 5.
      protobuf.FieldCodec.WriteTo(output, currenciesMeta, currencies);
      protobuf.FieldCodec.WriteTo(output, iconsMeta, icons);
      if (errorStatus != (snake.game.proto.PlayGatchaErrorStatus) 0) {
        // The tag for field 3 as varint is byte 24 and for field 4 as length-delimited byte 34;
        // each fits in one byte, which is the 1 added in CalculateSize.
        output.WriteTag(3, global::Google.Protobuf.WireFormat.WireType.Varint);
        output.WriteEnum((int) errorStatus);
      }
      if (freeGacha != null) {
        output.WriteTag(4, global::Google.Protobuf.WireFormat.WireType.LengthDelimited);
        output.WriteMessage(freeGacha);
      }
      protobuf.FieldCodec.WriteTo(output, newlyUnlockedHeroesMeta, newlyUnlockedHeroes);
    }
    public int CalculateSize() {
      int size = 0;
      size += protobuf.FieldCodec.CalculateSize(currenciesMeta, currencies);
      size += protobuf.FieldCodec.CalculateSize(iconsMeta, icons);
      if (errorStatus != (snake.game.proto.PlayGatchaErrorStatus) 0) {
        // ComputeEnumSize is the varint length of the value: status 2 needs 1 + 1 = 2 bytes, while
        // a negative value takes a 10-byte varint, so 11.
        size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeEnumSize((int) errorStatus);
      }
      if (freeGacha != null) {
        // ComputeMessageSize includes the length prefix in front of the nested message's bytes.
        size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeMessageSize(freeGacha);
      }
      size += protobuf.FieldCodec.CalculateSize(newlyUnlockedHeroesMeta, newlyUnlockedHeroes);
      return size;
    }
    public void MergeFrom(RespPlayGatcha other) {
      if (other == null) {
        return;
      }
      currencies.AddRange(other.currencies);
      icons.AddRange(other.icons);
      // The status is replaced by other's value whatever it is, while the three lists are appended
      // to.
      errorStatus = other.errorStatus;
      if (other.freeGacha != null) {
        // A missing freeGacha is created empty first so other's nested data can be merged into it;
        // when other has none, the current one is kept.
        if (freeGacha == null) {
          freeGacha = new snake.game.model.FreeGachaTO();
        }
        freeGacha.MergeFrom(other.freeGacha);
      }
      newlyUnlockedHeroes.AddRange(other.newlyUnlockedHeroes);
    }
    public void ReadFrom(global::Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        int fieldNumber = global::Google.Protobuf.WireFormat.GetTagFieldNumber(tag);
        switch(fieldNumber) {
          default: {
            // Unknown field numbers are skipped so newer input with extra fields still decodes.
            input.SkipLastField();
            break;
          }
          case 1: {
            protobuf.FieldCodec.ReadInto(input, currenciesMeta, v => currencies.Add(v));
            break;
          }
          case 2: {
            protobuf.FieldCodec.ReadInto(input, iconsMeta, v => icons.Add(v));
            break;
          }
          case 3: {
            // Casting the int keeps values with no named member, so WriteTo writes an unknown
            // status back unchanged.
            errorStatus = (snake.game.proto.PlayGatchaErrorStatus) input.ReadEnum();
            break;
          }
          case 4: {
            // An existing freeGacha is reused, so a second field-4 record reads into the same
            // object instead of replacing it.
            if (freeGacha == null) {
              freeGacha = new snake.game.model.FreeGachaTO();
            }
            input.ReadMessage(freeGacha);
            break;
          }
          case 5: {
            // Each record appends one hero string; repeated field-5 records accumulate in stream
            // order.
            protobuf.FieldCodec.ReadInto(input, newlyUnlockedHeroesMeta, v => newlyUnlockedHeroes.Add(v));
            break;
          }
        }
      }
    }
    
    /// <summary>
    /// Meta for field 1: length-delimited Currency elements, each decoded into a newly created
    /// Currency.
    /// </summary>
    public static protobuf.FieldMeta<snake.game.model.Currency> currenciesMeta = new protobuf.FieldMeta<snake.game.model.Currency>(false, 1, global::Google.Protobuf.WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<snake.game.model.Currency>(() => {return new snake.game.model.Currency();}));
    /// <summary>
    /// icons and newlyUnlockedHeroes share StringMessageCodec and differ only in field number, 2
    /// versus 5.
    /// </summary>
    public static protobuf.FieldMeta<string> iconsMeta = new protobuf.FieldMeta<string>(false, 2, global::Google.Protobuf.WireFormat.WireType.LengthDelimited, new protobuf.StringMessageCodec());
    public static protobuf.FieldMeta<string> newlyUnlockedHeroesMeta = new protobuf.FieldMeta<string>(false, 5, global::Google.Protobuf.WireFormat.WireType.LengthDelimited, new protobuf.StringMessageCodec());
  }
}
