namespace snake.game.model
{
	// Token: 0x02000299 RID: 665
	public enum ControlLayout
	{
		// Token: 0x04000C4E RID: 3150
		LeftHand,
		// Token: 0x04000C4F RID: 3151
		RightHand,
		// Token: 0x04000C50 RID: 3152
		BottomControls
	}
}
