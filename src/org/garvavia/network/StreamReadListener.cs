using System;

namespace org.garvavia.network
{
    // Token: 0x02000136 RID: 310
    public interface StreamReadListener
    {
        // Token: 0x0600051D RID: 1309
        void OnPayLoadReceived(byte[] payload);

        // Token: 0x0600051E RID: 1310
        void OnReceiveEndWithError(Exception e);
    }
}
