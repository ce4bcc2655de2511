/*
 * Returns a fresh LevelUpHeroesQuestTemplate with default fields, typed as object for
 * InstanceCreator.
 */
using pb = global::Google.Protobuf;
namespace snake.gameconfig.quests {
    public class LevelUpHeroesQuestTemplateCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new LevelUpHeroesQuestTemplate();
        }
    }
}
