namespace net.rpc
{
	// Token: 0x02000140 RID: 320
	public enum RpcRequestStatus
	{
		// Token: 0x04000078 RID: 120
		NoRequest,
		// Token: 0x04000079 RID: 121
		Queueing,
		// Token: 0x0400007A RID: 122
		Sending,
		// Token: 0x0400007B RID: 123
		Sent,
		// Token: 0x0400007C RID: 124
		Responded
	}
}
