/*
 * Returns a fresh LevelUpPlayerQuestTemplate with default fields, typed as object for
 * InstanceCreator.
 */
using pb = global::Google.Protobuf;
namespace snake.gameconfig.quests {
    public class LevelUpPlayerQuestTemplateCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new LevelUpPlayerQuestTemplate();
        }
    }
}
