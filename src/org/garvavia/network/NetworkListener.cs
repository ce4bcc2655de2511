namespace org.garvavia.network
{
    // Token: 0x02000133 RID: 307
    public interface NetworkListener
    {
        // Token: 0x0600051A RID: 1306
        void OnConnectingFailure(ConnectingFailure failure);

        // Token: 0x0600051B RID: 1307
        void OnConnected();
    }
}
