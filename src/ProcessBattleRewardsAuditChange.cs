/*
 * Records, as an audit change, that the player took a battle notification's rewards: the
 * constructor puts the notification id into one protobuf audit message, which GetRequestBody
 * returns.
 */
using Google.Protobuf;
using net.rpc;
using snake.game.audit.proto;

/// <summary>
/// The player took the rewards of a battle notification.
/// </summary>
public class ProcessBattleRewardsAuditChange : IAuditChange
{
    private ProcessBattleRewardsAudit audit = new ProcessBattleRewardsAudit();

    public ProcessBattleRewardsAuditChange(string notificationId)
    {
        audit.notificationId = notificationId;
    }

    public int AuditType()
    {
        return 6;
    }

    public IMessage GetRequestBody()
    {
        return audit;
    }

    /// <summary>
    /// No header is sent; the body carries the notification id.
    /// </summary>
    public IMessage GetHeader()
    {
        return null;
    }
}
