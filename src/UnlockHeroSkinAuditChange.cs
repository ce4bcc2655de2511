/*
 * Builds the audit record of a hero skin unlock from the hero and skin template ids and the
 * currency lists before and after. It gives that record as the request body, with a null header.
 */
using System.Collections.Generic;
using Google.Protobuf;
using net.rpc;
using snake.game.audit.proto;
using snake.game.model;

/// <summary>
/// A hero skin was unlocked with its skin pieces.
/// </summary>
public class UnlockHeroSkinAuditChange : IAuditChange
{
    private UnlockHeroSkinAudit audit = new UnlockHeroSkinAudit();

    public UnlockHeroSkinAuditChange(string heroTemplateId, string skinTemplateId, List<Currency> currenciesBefore, List<Currency> currenciesAfter)
    {
        audit.heroTemplateId = heroTemplateId;
        audit.skinTemplateId = skinTemplateId;
        audit.currenciesBefore = currenciesBefore;
        audit.currenciesAfter = currenciesAfter;
    }

    public int AuditType()
    {
        // A fixed audit type, the same for every instance.
        return 11;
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
