using Google.Protobuf;
using net.rpc;
using snake.game.audit.proto;
using snake.game.model;

/// <summary>
/// The player saved a deck; the server checks it against the previous one.
/// </summary>
public class SaveDeckAuditChange : IAuditChange
{
    private SaveDeckAudit audit = new SaveDeckAudit();

    public SaveDeckAuditChange(HeroDeck newDeck, HeroDeck previousDeck)
    {
        audit.newDeck = newDeck;
        audit.previousDeck = previousDeck;
    }

    public int AuditType()
    {
        return 1;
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
