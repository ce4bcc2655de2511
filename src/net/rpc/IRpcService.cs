using System.Collections;

namespace net.rpc
{
    // Token: 0x0200013D RID: 317
    public interface IRpcService
    {
        // Token: 0x0600052A RID: 1322
        void OnResume();

        // Token: 0x0600052B RID: 1323
        void OnPause();

        // Token: 0x0600052C RID: 1324
        void Update();

        // Token: 0x0600052D RID: 1325
        bool HasOutgoingRequest();

        // Token: 0x0600052E RID: 1326
        void Connect(bool force = false);

        // Token: 0x0600052F RID: 1327
        void CancelCurrentRequest();

        // Token: 0x06000530 RID: 1328
        bool SendRpcRequest(IRpcCommand rpcReq);

        // Token: 0x06000531 RID: 1329
        IEnumerator SendRpcRequestCoroutine(IRpcCommand rpcReq);

        // Token: 0x06000532 RID: 1330
        bool QueueAuditChange(string serviceName, IAuditChange auditChange);

        // Token: 0x06000533 RID: 1331
        void ForceFlush();

        // Token: 0x06000534 RID: 1332
        void Flush();

        // Token: 0x06000535 RID: 1333
        void Close();
    }
}
