using sharedlibs.rpc;

namespace net.rpc
{
    // Token: 0x0200013C RID: 316
    public interface IRpcCommand : IRpc
    {
        // Token: 0x06000528 RID: 1320
        void ReceivedError(RpcResponse rpcResponse);

        // Token: 0x06000529 RID: 1321
        void ReceivedResponseBody(RpcResponse rpcResponse);
    }
}
