/*
 * Implements protobuf.InstanceCreator so that each NewInstance call returns a newly constructed
 * _UnknownBehaviourConditionTO as object.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
namespace snake.model {
  public class _UnknownBehaviourConditionTOCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new _UnknownBehaviourConditionTO();
    }
  }

}


namespace snake.model
{
    #region Messages

    #endregion
}

#endregion Designer generated code
