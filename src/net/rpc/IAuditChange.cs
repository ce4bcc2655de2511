using Google.Protobuf;

namespace net.rpc
{
    // Token: 0x0200013A RID: 314
    public interface IAuditChange
    {
        // Token: 0x06000521 RID: 1313
        int AuditType();

        // Token: 0x06000522 RID: 1314
        IMessage GetRequestBody();

        // Token: 0x06000523 RID: 1315
        IMessage GetHeader();
    }
}
