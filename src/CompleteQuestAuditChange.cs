/*
 * Records a quest claim as an audit: the constructor puts the quest id and the currency lists from
 * before and after the rewards into one message, which is returned as the request body with no
 * header.
 */
using System.Collections.Generic;
using Google.Protobuf;
using net.rpc;
using snake.game.audit.proto;
using snake.game.model;

/// <summary>
/// The player claimed a finished quest, and was given its rewards.
/// </summary>
public class CompleteQuestAuditChange : IAuditChange
{
    private CompleteQuestAudit audit = new CompleteQuestAudit();

    public CompleteQuestAuditChange(string questId, List<Currency> currenciesBefore, List<Currency> currenciesAfter)
    {
        audit.questId = questId;
        audit.currenciesBefore = currenciesBefore;
        audit.currenciesAfter = currenciesAfter;
    }

    public int AuditType()
    {
        // The audit type number this change is sent under.
        return 14;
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
