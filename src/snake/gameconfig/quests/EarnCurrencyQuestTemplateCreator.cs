/*
 * Returns a fresh EarnCurrencyQuestTemplate with default fields, typed as object for
 * InstanceCreator.
 */
using pb = global::Google.Protobuf;
namespace snake.gameconfig.quests {
    public class EarnCurrencyQuestTemplateCreator : protobuf.InstanceCreator {
        public object NewInstance() {
            return new EarnCurrencyQuestTemplate();
        }
    }
}
