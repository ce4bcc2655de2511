/*
 * Returns a fresh LoginQuestTemplate with default fields, typed as object.
 */
using pb = global::Google.Protobuf;
namespace snake.gameconfig.quests {
    public class LoginQuestTemplateCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new LoginQuestTemplate();
        }
    }
}
