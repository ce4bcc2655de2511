/*
 * Returns a fresh LevelUpSpellsQuestTemplate with default fields, typed as object for
 * InstanceCreator.
 */
using pb = global::Google.Protobuf;
namespace snake.gameconfig.quests {
    public class LevelUpSpellsQuestTemplateCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new LevelUpSpellsQuestTemplate();
        }
    }
}
