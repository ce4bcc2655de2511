/*
 * Supplies a new OwnTeamHasWinningAmountOfEssenceConditionTO for each NewInstance call, returned
 * untyped through the InstanceCreator interface.
 */
using protobuf;
using Google.Protobuf;
using snake.gameconfig;

namespace snake.model
{
    public class OwnTeamHasWinningAmountOfEssenceConditionTOCreator : InstanceCreator
    {
        public OwnTeamHasWinningAmountOfEssenceConditionTOCreator(){}

        public object NewInstance()
        {
            return new OwnTeamHasWinningAmountOfEssenceConditionTO();
        }
	}
}
