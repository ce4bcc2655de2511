namespace common
{
	/// <summary>
	/// Error codes handed to FPLogger.Error.
	/// </summary>
	public static class Err
	{
		public const int CannotFindGatchaDropTemplate = 10017;
	}
}
