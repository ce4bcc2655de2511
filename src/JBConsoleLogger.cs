/*
 * Each method joins its arguments with FPLogger.GetStringOf and adds a single entry to JBLogger at
 * a fixed ConsoleLevel. Log and Info both map to Info. The Ch variants pass their channel and the
 * rest pass null, while Init and Destroy do nothing.
 */
using common;

/// <summary>
/// Log sink that writes every message to the in-game debug console's log.
/// </summary>
public class JBConsoleLogger : Loggable
{
	public void Init()
	{
	}

	public void Destroy()
	{
	}

	public void Log(params object[] objects)
	{
		JBLogger.Add(ConsoleLevel.Info, null, FPLogger.GetStringOf(objects));
	}

	public void Debug(params object[] objects)
	{
		JBLogger.Add(ConsoleLevel.Debug, null, FPLogger.GetStringOf(objects));
	}

	public void Info(params object[] objects)
	{
		JBLogger.Add(ConsoleLevel.Info, null, FPLogger.GetStringOf(objects));
	}

	public void Warn(params object[] objects)
	{
		JBLogger.Add(ConsoleLevel.Warn, null, FPLogger.GetStringOf(objects));
	}

	public void Error(int errorCode, params object[] objects)
	{
		// The error code is prefixed to the text. For example, code 12 gives "12: " followed by
		// the joined arguments.
		JBLogger.Add(ConsoleLevel.Error, null, errorCode + ": " + FPLogger.GetStringOf(objects));
	}

	public void LogCh(string channel, params object[] objects)
	{
		JBLogger.Add(ConsoleLevel.Info, channel, FPLogger.GetStringOf(objects));
	}

	public void DebugCh(string channel, params object[] objects)
	{
		JBLogger.Add(ConsoleLevel.Debug, channel, FPLogger.GetStringOf(objects));
	}

	public void InfoCh(string channel, params object[] objects)
	{
		JBLogger.Add(ConsoleLevel.Info, channel, FPLogger.GetStringOf(objects));
	}

	public void WarnCh(string channel, params object[] objects)
	{
		JBLogger.Add(ConsoleLevel.Warn, channel, FPLogger.GetStringOf(objects));
	}

	public void ErrorCh(string channel, int errorCode, params object[] objects)
	{
		// This is the channel form of Error, with the same code prefix.
		JBLogger.Add(ConsoleLevel.Error, channel, errorCode + ": " + FPLogger.GetStringOf(objects));
	}
}
