/*
 * Wraps the new player settings in one settings audit message, sent as the request body under
 * audit type 3 with no header.
 */
using Google.Protobuf;
using net.rpc;
using snake.game.audit.proto;
using snake.game.model;

/// <summary>
/// The player changed the settings.
/// </summary>
public class SaveSettingsAuditChange : IAuditChange
{
    private SaveSettingsAudit audit = new SaveSettingsAudit();

    public SaveSettingsAuditChange(PlayerSettingsTO settings)
    {
        audit.settings = settings;
    }

    public int AuditType()
    {
        // Keeps settings audits apart from deck saves (1) and deck picks (2).
        return 3;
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
