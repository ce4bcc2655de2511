/*
 * Wraps an icon change as an audit record: the constructor puts the current and new icon ids into
 * one message, which is returned as the request body, with no header.
 */
using Google.Protobuf;
using net.rpc;
using snake.game.audit.proto;

/// <summary>
/// The player changed the profile icon.
/// </summary>
public class ChangePlayerIconAuditChange : IAuditChange
{
    private ChangePlayerIconAudit audit = new ChangePlayerIconAudit();

    public ChangePlayerIconAuditChange(string currentIconId, string newIconId)
    {
        audit.currentIconId = currentIconId;
        audit.newIconId = newIconId;
    }

    public int AuditType()
    {
        return 4;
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
