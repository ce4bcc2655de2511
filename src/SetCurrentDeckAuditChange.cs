/*
 * Records a switch of the current deck as the new and previous deck indexes in one audit message,
 * sent as the request body under audit type 2 with no header.
 */
using Google.Protobuf;
using net.rpc;
using snake.game.audit.proto;

/// <summary>
/// The player picked another deck.
/// </summary>
public class SetCurrentDeckAuditChange : IAuditChange
{
    private SetCurrentDeckAudit audit = new SetCurrentDeckAudit();

    public SetCurrentDeckAuditChange(int newDeckIndex, int previousDeckIndex)
    {
        audit.newDeckIndex = newDeckIndex;
        audit.previousDeckIndex = previousDeckIndex;
    }

    public int AuditType()
    {
        return 2;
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
