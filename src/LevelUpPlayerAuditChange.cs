/*
 * The constructor fills a LevelUpPlayerAudit proto, and GetRequestBody returns that same object,
 * sent under audit type 9 with no header.
 */
using System.Collections.Generic;
using Google.Protobuf;
using net.rpc;
using snake.game.audit.proto;
using snake.game.model;

/// <summary>
/// The player reached the next player level, spending the experience it needs.
/// </summary>
public class LevelUpPlayerAuditChange : IAuditChange
{
    private LevelUpPlayerAudit audit = new LevelUpPlayerAudit();

    public LevelUpPlayerAuditChange(int levelBefore, int levelAfter, List<Currency> currenciesBefore, List<Currency> currenciesAfter)
    {
        audit.levelBefore = levelBefore;
        audit.levelAfter = levelAfter;
        audit.currenciesBefore = currenciesBefore;
        audit.currenciesAfter = currenciesAfter;
    }

    public int AuditType()
    {
        // 9 marks player level-ups, beside 7 for hero level-ups and 8 for hero spell level-ups.
        return 9;
    }

    public IMessage GetRequestBody()
    {
        return audit;
    }

    public IMessage GetHeader()
    {
        // This audit sends no header, only the body.
        return null;
    }
}
