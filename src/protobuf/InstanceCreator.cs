namespace protobuf
{
	// Token: 0x0200017E RID: 382
	public interface InstanceCreator
	{
		// Token: 0x0600065B RID: 1629
		object NewInstance();
	}
}
