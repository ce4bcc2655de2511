using System.Collections.Generic;
using Google.Protobuf;
using net.rpc;
using snake.game.audit.proto;
using snake.game.model;

/// <summary>
/// The player levelled up a spell of a hero, paying from the currencies before for those after.
/// </summary>
public class LevelUpHeroSpellAuditChange : IAuditChange
{
    private LevelUpHeroSpellAudit audit = new LevelUpHeroSpellAudit();

    public LevelUpHeroSpellAuditChange(string heroTemplateId, string spellTemplateId, int levelBefore, int levelAfter, List<Currency> currenciesBefore, List<Currency> currenciesAfter)
    {
        audit.heroTemplateId = heroTemplateId;
        audit.spellTemplateId = spellTemplateId;
        audit.levelBefore = levelBefore;
        audit.levelAfter = levelAfter;
        audit.currenciesBefore = currenciesBefore;
        audit.currenciesAfter = currenciesAfter;
    }

    public int AuditType()
    {
        return 8;
    }

    public IMessage GetRequestBody()
    {
        return audit;
    }

    public IMessage GetHeader()
    {
        return null;
    }
}
