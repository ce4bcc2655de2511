/*
 * Records that the player processed one message notification: the constructor puts its id into a
 * protobuf audit message, which GetRequestBody returns, sent with no header.
 */
using Google.Protobuf;
using net.rpc;
using snake.game.audit.proto;

/// <summary>
/// The player read a message notification.
/// </summary>
public class ProcessMessageNotificationAuditChange : IAuditChange
{
    /// <summary>
    /// Built once here; the constructor fills it and GetRequestBody hands out this same instance.
    /// </summary>
    private ProcessMessageNotificationAudit audit = new ProcessMessageNotificationAudit();

    public ProcessMessageNotificationAuditChange(string notificationId)
    {
        audit.notificationId = notificationId;
    }

    public int AuditType()
    {
        return 13;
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
