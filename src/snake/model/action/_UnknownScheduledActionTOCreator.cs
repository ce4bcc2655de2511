/*
 * Implements protobuf.InstanceCreator so that each NewInstance call constructs a new
 * _UnknownScheduledActionTO and returns it as object.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
namespace snake.model.action {
  public class _UnknownScheduledActionTOCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new _UnknownScheduledActionTO();
    }
  }

}


namespace snake.model.action
{
    #region Messages

    #endregion
}

#endregion Designer generated code
