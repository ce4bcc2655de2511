/*
 * Produces a new CoinLootItemTO per NewInstance call; the caller receives an object and casts it.
 */
using protobuf;
using Google.Protobuf;
using snake.gameconfig;

namespace snake.model.items
{
    public class CoinLootItemTOCreator : InstanceCreator
    {
        public CoinLootItemTOCreator(){}

        public object NewInstance()
        {
            return new CoinLootItemTO();
        }
	}
}
