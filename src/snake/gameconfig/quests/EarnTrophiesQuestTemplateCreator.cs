/*
 * Returns a fresh EarnTrophiesQuestTemplate with default fields, typed as object for
 * InstanceCreator.
 */
using pb = global::Google.Protobuf;
namespace snake.gameconfig.quests {
    public class EarnTrophiesQuestTemplateCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new EarnTrophiesQuestTemplate();
        }
    }
}
