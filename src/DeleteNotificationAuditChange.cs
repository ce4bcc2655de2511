using Google.Protobuf;
using net.rpc;
using snake.game.audit.proto;

/// <summary>
/// The player dismissed a notification (audit type 5, as the mock backend reads it).
/// </summary>
public class DeleteNotificationAuditChange : IAuditChange
{
    private DeleteNotificationAudit audit = new DeleteNotificationAudit();

    public DeleteNotificationAuditChange(string notificationId)
    {
        audit.notificationId = notificationId;
    }

    public int AuditType()
    {
        return 5;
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
