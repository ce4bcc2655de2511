using System.Collections.Generic;
using Google.Protobuf;
using net.rpc;
using snake.game.audit.proto;
using snake.game.model;

/// <summary>
/// The player levelled up (or unlocked) a hero, paying from the currencies before for those after.
/// </summary>
public class LevelUpHeroAuditChange : IAuditChange
{
    private LevelUpHeroAudit audit = new LevelUpHeroAudit();

    public LevelUpHeroAuditChange(string heroTemplateId, int levelBefore, int levelAfter, List<Currency> currenciesBefore, List<Currency> currenciesAfter)
    {
        audit.heroTemplateId = heroTemplateId;
        audit.levelBefore = levelBefore;
        audit.levelAfter = levelAfter;
        audit.currenciesBefore = currenciesBefore;
        audit.currenciesAfter = currenciesAfter;
    }

    public int AuditType()
    {
        return 7;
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
