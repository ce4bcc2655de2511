using System;

namespace org.garvavia.network
{
    // Token: 0x02000130 RID: 304
    public interface ConnectionListener
    {
        // Token: 0x06000510 RID: 1296
        void OnConnectingFailure(ConnectingFailure failure);

        // Token: 0x06000511 RID: 1297
        void OnConnected();

        // Token: 0x06000512 RID: 1298
        void OnDisconnected();

        // Token: 0x06000513 RID: 1299
        void OnSendError(byte[] payload, Exception e);

        // Token: 0x06000514 RID: 1300
        void OnReceived(byte[] payload);

        // Token: 0x06000515 RID: 1301
        void OnReceiveError(Exception e);
    }
}
