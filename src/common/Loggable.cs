namespace common
{
	// Token: 0x0200017D RID: 381
	public interface Loggable
	{
		// Token: 0x0600064A RID: 1610
		void Init();

		// Token: 0x0600064B RID: 1611
		void Destroy();

		// Token: 0x0600064C RID: 1612
		void Log(params object[] objects);

		// Token: 0x0600064D RID: 1613
		void Debug(params object[] objects);

		// Token: 0x0600064E RID: 1614
		void Info(params object[] objects);

		// Token: 0x0600064F RID: 1615
		void Warn(params object[] objects);

		// Token: 0x06000650 RID: 1616
		void Error(int errorCode, params object[] objects);

		// Token: 0x06000651 RID: 1617
		void LogCh(string channel, params object[] objects);

		// Token: 0x06000652 RID: 1618
		void DebugCh(string channel, params object[] objects);

		// Token: 0x06000653 RID: 1619
		void InfoCh(string channel, params object[] objects);

		// Token: 0x06000654 RID: 1620
		void WarnCh(string channel, params object[] objects);

		// Token: 0x06000655 RID: 1621
		void ErrorCh(string channel, int errorCode, params object[] objects);
	}
}
