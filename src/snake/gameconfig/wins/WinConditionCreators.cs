/*
 * Supplies one factory per win-condition kind, each returning a fresh instance of its class. It
 * also supplies a field reader for the WinCondition abstraction that recognizes no field numbers,
 * so every field it is handed is skipped and flagged as ignored.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig.wins {

  public class _UnknownWinConditionCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new _UnknownWinCondition();
    }
  }

  public class WinConditionFieldReader : protobuf.IPolyMessageFieldReader {
    /// <summary>
    /// A single shared reader; it holds no state, so one instance can serve every read.
    /// </summary>
    public static WinConditionFieldReader instance = new WinConditionFieldReader();

    public protobuf.IPolyFieldValue ReadField(int fieldNumber, pb::CodedInputStream input) {
      var fv = new protobuf.IPolyFieldValue(fieldNumber);
      // The switch has only a default branch, so each field number takes this path: its bytes are
      // consumed from input, and the returned value carries ignore set to true.
      switch(fieldNumber) {
        default: {
          input.SkipLastField();
          fv.ignore = true;
          break;
        }
      };
      return fv;
    }

    public global::System.Type GetAbstractionType() {
      return typeof(WinCondition);
    }
  }

  /// <summary>
  /// Each creator returns a new object on every NewInstance call, so callers never share an
  /// instance.
  /// </summary>
  public class KillNPCSnakesCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new KillNPCSnakes();
    }
  }

  public class KillBossesCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new KillBosses();
    }
  }

  public class KillPlayerTeamCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new KillPlayerTeam();
    }
  }

  public class KillPlayerSnakeCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new KillPlayerSnake();
    }
  }

  public class KillTowerCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new KillTower();
    }
  }

  public class SurviveWinCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new SurviveWin();
    }
  }

  public class CollectLootCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new CollectLoot();
    }
  }

}
