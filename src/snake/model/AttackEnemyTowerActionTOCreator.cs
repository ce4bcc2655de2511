/*
 * Implements protobuf.InstanceCreator so that each NewInstance call yields a fresh
 * AttackEnemyTowerActionTO, built with its parameterless constructor and returned as object.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.model {

  public class AttackEnemyTowerActionTOCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new AttackEnemyTowerActionTO();
    }
  }

}
namespace snake.model {

  #region Messages

  #endregion
}

#endregion Designer generated code
