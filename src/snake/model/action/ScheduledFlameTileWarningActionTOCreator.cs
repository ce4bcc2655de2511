/*
 * Implements protobuf.InstanceCreator whose NewInstance returns a newly constructed
 * ScheduledFlameTileWarningActionTO, typed as object, on every call, with no state kept between
 * calls.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.model.action {

  public class ScheduledFlameTileWarningActionTOCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new ScheduledFlameTileWarningActionTO();
    }
  }

}
namespace snake.model.action {

  #region Messages

  #endregion
}

#endregion Designer generated code
