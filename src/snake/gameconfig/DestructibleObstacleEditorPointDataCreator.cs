/*
 * Hands out a new, empty DestructibleObstacleEditorPointData on each NewInstance call through
 * protobuf.InstanceCreator.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace snake.gameconfig {
  public class DestructibleObstacleEditorPointDataCreator : protobuf.InstanceCreator
  {
    public object NewInstance()
    {
      return new DestructibleObstacleEditorPointData();
    }
  }
}


#endregion
