/*
 * One InstanceCreator factory that returns a new, empty condition message on each call.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace snake.model
{
  public class EnemyTeamHasWinningAmountOfEssenceConditionTOCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new EnemyTeamHasWinningAmountOfEssenceConditionTO();
    }

  }

}
