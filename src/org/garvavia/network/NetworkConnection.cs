namespace org.garvavia.network
{
	// Token: 0x02000132 RID: 306
	public interface NetworkConnection
	{
		// Token: 0x06000516 RID: 1302
		NetworkState GetNetworkState();

		// Token: 0x06000517 RID: 1303
		void Connect();

		// Token: 0x06000518 RID: 1304
		void Close();

		// Token: 0x06000519 RID: 1305
		void Send(byte[] payload);
	}
}
