/*
 * Implements protobuf.InstanceCreator, returning a new empty _UnknownEditorPointData on every
 * NewInstance call.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pbc = Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig {

  public class _UnknownEditorPointDataCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new _UnknownEditorPointData();}
  } 

}
