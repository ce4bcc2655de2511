/*
 * Holds the data of one battle simulation as a protobuf message: a starting battle state (field
 * 1), a game config (field 2), a list of battle events (field 3) and a list of battle states
 * (field 4). The copy constructor deep-clones each field through protobuf.Cloner, and both Clone
 * methods call it. Equals and GetHashCode work field by field. WriteTo and CalculateSize cover the
 * same fields, so they must stay in step. ReadFrom and MergeFrom add into the existing instance
 * rather than replacing it. The static meta fields hold the codec settings for both lists and are
 * shared by writing, sizing and reading.
 */
using Google.Protobuf;
using protobuf;
namespace snake.proto.test{
public class BattleSimulationData: IMessage<BattleSimulationData>, IMessage, System.IEquatable<BattleSimulationData>, IDeepCloneable<BattleSimulationData> {


  public snake.model.BattleOngoingTO initialBattle;

  public snake.gameconfig.GameConfig gameConfig;

  public System.Collections.Generic.List<snake.model.events.BattleEvent> allEvents = new System.Collections.Generic.List<snake.model.events.BattleEvent>();

  public System.Collections.Generic.List<snake.model.BattleOngoingTO> allBattleStates = new System.Collections.Generic.List<snake.model.BattleOngoingTO>();

  public BattleSimulationData() {
  }

  /// <summary>
  /// Single messages are cloned only when present, so a null field in other stays null in the copy
  /// rather than becoming an empty message.
  /// </summary>
  public BattleSimulationData(BattleSimulationData other): this() {
    if(other.initialBattle != null){
      initialBattle = protobuf.Cloner.Clone<snake.model.BattleOngoingTO>(other.initialBattle);
    }else{
      initialBattle = null;
    }
    if(other.gameConfig != null){
      gameConfig = protobuf.Cloner.Clone<snake.gameconfig.GameConfig>(other.gameConfig);
    }else{
      gameConfig = null;
    }
    // These assignments replace the empty lists set by the field initializers with clones of
    // other's lists.
    allEvents = protobuf.Cloner.Clone<snake.model.events.BattleEvent>(other.allEvents);
    allBattleStates = protobuf.Cloner.Clone<snake.model.BattleOngoingTO>(other.allBattleStates);
  }

  public BattleSimulationData Clone() {
    return new BattleSimulationData(this);
  }

  /// <summary>
  /// Builds the same copy as Clone but returns it typed as object.
  /// </summary>
  public object CloneMessage() {
    return new BattleSimulationData(this);
  }

  public override bool Equals(object other) {
    return Equals(other as BattleSimulationData);
  }

  /// <summary>
  /// Checks null first, then the same reference, then each field in number order through
  /// Comparator, returning false at the first mismatch.
  /// </summary>
  public bool Equals(BattleSimulationData other) {
    if (ReferenceEquals(other, null))
      return false;
    if (ReferenceEquals(other, this))
      return true;
    if (!protobuf.Comparator.Equals<snake.model.BattleOngoingTO>(initialBattle, other.initialBattle)) return false;
    if (!protobuf.Comparator.Equals<snake.gameconfig.GameConfig>(gameConfig, other.gameConfig)) return false;
    if (!protobuf.Comparator.Equals<snake.model.events.BattleEvent>(allEvents, other.allEvents)) return false;
    if (!protobuf.Comparator.Equals<snake.model.BattleOngoingTO>(allBattleStates, other.allBattleStates)) return false;
    return true;
  }

  /// <summary>
  /// XOR combine starts at 1 so an all-null instance still gets a nonzero base; lists add a hash
  /// built from their elements.
  /// </summary>
  public override int GetHashCode() {
    int hash = 1;
    if (initialBattle != null) {
      hash ^= initialBattle.GetHashCode();
    }
    if (gameConfig != null) {
      hash ^= gameConfig.GetHashCode();
    }
    hash ^= protobuf.Comparator.GetHashCode(allEvents);
    hash ^= protobuf.Comparator.GetHashCode(allBattleStates);
    return hash;
  }

  /// <summary>
  /// A null single message writes nothing, so ReadFrom leaves that field null when reading it back.
  /// </summary>
  public void WriteTo(Google.Protobuf.CodedOutputStream output) {
    if (initialBattle != null) {
      output.WriteTag(1, Google.Protobuf.WireFormat.WireType.LengthDelimited);
      output.WriteMessage(initialBattle);
    }
    if (gameConfig != null) {
      output.WriteTag(2, Google.Protobuf.WireFormat.WireType.LengthDelimited);
      output.WriteMessage(gameConfig);
    }
    protobuf.FieldCodec.WriteTo(output, allEventsMeta, allEvents);
    protobuf.FieldCodec.WriteTo(output, allBattleStatesMeta, allBattleStates);
  }

  /// <summary>
  /// Must give the byte count WriteTo produces. A present field 1 adds its tag size (one byte,
  /// since tag 10 fits in one varint byte) plus the length-prefixed size of initialBattle.
  /// </summary>
  public int CalculateSize() {
    int size = 0;
    if (initialBattle != null) {
      size += Google.Protobuf.CodedOutputStream.ComputeTagSize(1) + Google.Protobuf.CodedOutputStream.ComputeMessageSize(initialBattle);
    }
    if (gameConfig != null) {
      size += Google.Protobuf.CodedOutputStream.ComputeTagSize(2) + Google.Protobuf.CodedOutputStream.ComputeMessageSize(gameConfig);
    }
    size += FieldCodec.CalculateSize(allEventsMeta, allEvents);
    size += FieldCodec.CalculateSize(allBattleStatesMeta, allBattleStates);
    return size;
  }

  /// <summary>
  /// A null other is ignored. Present single messages are merged into this instance's message,
  /// creating one if needed, so values set here but not in other survive.
  /// </summary>
  public void MergeFrom(BattleSimulationData other) {
    if (other == null) {
      return;
    }
    if (other.initialBattle != null) {
      if (initialBattle == null) {
        initialBattle = new snake.model.BattleOngoingTO();
      }
      initialBattle.MergeFrom(other.initialBattle);
    }
    if (other.gameConfig != null) {
      if (gameConfig == null) {
        gameConfig = new snake.gameconfig.GameConfig();
      }
      gameConfig.MergeFrom(other.gameConfig);
    }
    // Lists are appended, not replaced, so merging the same source twice adds its entries twice.
    allEvents.AddRange(other.allEvents);
    allBattleStates.AddRange(other.allBattleStates);
  }

  /// <summary>
  /// Reads until ReadTag returns 0 and skips unknown field numbers. A repeated field 1 or 2 merges
  /// into the same instance instead of replacing it.
  /// </summary>
  public void ReadFrom(Google.Protobuf.CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0){
      switch(Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
        default:
          input.SkipLastField();
          break;
        case 1: {
          if (initialBattle == null) {
            initialBattle = new snake.model.BattleOngoingTO();
          }
          input.ReadMessage(initialBattle);
          break;
        }
        case 2: {
          if (gameConfig == null) {
            gameConfig = new snake.gameconfig.GameConfig();
          }
          input.ReadMessage(gameConfig);
          break;
        }
        case 3: {
          // Each decoded event is appended to allEvents, so reading into a non-empty instance
          // keeps the entries already there.
          FieldCodec.ReadInto(input, allEventsMeta, v => allEvents.Add(v));
          break;
        }
        case 4: {
          FieldCodec.ReadInto(input, allBattleStatesMeta, v => allBattleStates.Add(v));
          break;
        }
      }
    }
  }

  /// <summary>
  /// Describes list field 3 as length-delimited and decodes its elements through
  /// BattleEventFieldReader.instance.
  /// </summary>
  public static FieldMeta<snake.model.events.BattleEvent> allEventsMeta = new FieldMeta<snake.model.events.BattleEvent>(
    false, 3, Google.Protobuf.WireFormat.WireType.LengthDelimited,
    new PolyMessageClassCodec<snake.model.events.BattleEvent>(snake.model.events.BattleEventFieldReader.instance)
  );

  /// <summary>
  /// Describes list field 4; the factory creates a fresh BattleOngoingTO for each element being
  /// decoded.
  /// </summary>
  public static FieldMeta<snake.model.BattleOngoingTO> allBattleStatesMeta = new FieldMeta<snake.model.BattleOngoingTO>(
    false, 4, Google.Protobuf.WireFormat.WireType.LengthDelimited,
    new MessageClassCodec<snake.model.BattleOngoingTO>(() => new snake.model.BattleOngoingTO())
  );


}
}
