namespace common
{
	/// <summary>
	/// Kinds of logged problems, given to FPLogger in place of an error code.
	/// </summary>
	public static class FPLogType
	{
		public const int Error = 1;
	}
}
