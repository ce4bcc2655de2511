using Google.Protobuf;
using net.rpc;
using snake.game.audit.proto;

/// <summary>
/// The player dressed a hero in one of its unlocked skins (null: the default one).
/// </summary>
public class SetHeroSkinAuditChange : IAuditChange
{
    private SetHeroSkinAudit audit = new SetHeroSkinAudit();

    public SetHeroSkinAuditChange(string heroTemplateId, string heroSkinTemplateId)
    {
        audit.heroTemplateId = heroTemplateId;
        audit.heroSkinTemplateId = heroSkinTemplateId;
    }

    public int AuditType()
    {
        return 10;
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
