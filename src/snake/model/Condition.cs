/*
 * Four InstanceCreator factories, each returning a new, empty boss behaviour message whenever
 * NewInstance is called.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace snake.model
{
  public class BossNinjaCatBehaviourTOCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new BossNinjaCatBehaviourTO();
    }

  }

  public class BossArcherBehaviourTOCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new BossArcherBehaviourTO();
    }

  }

  public class BossSamsaBehaviourTOCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new BossSamsaBehaviourTO();
    }

  }

  public class BossPandaBehaviourTOCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new BossPandaBehaviourTO();
    }

  }

}
