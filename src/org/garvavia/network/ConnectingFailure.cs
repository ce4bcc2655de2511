namespace org.garvavia.network
{
	// Token: 0x0200012F RID: 303
	public enum ConnectingFailure
	{
		// Token: 0x04000067 RID: 103
		TimeOut,
		// Token: 0x04000068 RID: 104
		InvalidConnectionState,
		// Token: 0x04000069 RID: 105
		SSLFailed,
		// Token: 0x0400006A RID: 106
		Error
	}
}
