using sharedlibs.rpc;

namespace net.rpc
{
    // Token: 0x0200013B RID: 315
    public interface IRpc
    {
        // Token: 0x06000524 RID: 1316
        string ServiceName();

        // Token: 0x06000525 RID: 1317
        int RpcType();

        // Token: 0x06000526 RID: 1318
        RpcRequest GetRpcRequest();

        // Token: 0x06000527 RID: 1319
        void PrepareRpcRequest();
    }
}
