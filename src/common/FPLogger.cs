/*
 * Static logging front that passes each call, unchanged, to every Loggable registered by Init, in
 * registration order; with none registered, calls do nothing. Init replaces the registered set,
 * and GetStringOf joins message parts into one line.
 */
using System.Collections.Generic;
using System.Text;

namespace common
{
	/// <summary>
	/// Static log front: hands each message to the Loggables given to Init.
	/// </summary>
	public static class FPLogger
	{
		/// <summary>
		/// Error codes named by area.
		/// </summary>
		public static class Tag
		{
			public const int BATTLE = 2;
		}

		private static readonly List<Loggable> loggers = new List<Loggable>();

		public static void Init(Loggable[] loggables)
		{
			// Loggers from an earlier Init get Destroy before the list is cleared, so only the
			// newest set stays registered.
			for (int i = 0; i < loggers.Count; i++)
			{
				loggers[i].Destroy();
			}
			loggers.Clear();
			for (int i = 0; i < loggables.Length; i++)
			{
				// Each loggable is initialised before it is added, so no message reaches one that
				// has not had Init.
				loggables[i].Init();
				loggers.Add(loggables[i]);
			}
		}

		public static string GetStringOf(object[] objects)
		{
			StringBuilder builder = new StringBuilder();
			for (int i = 0; i < objects.Length; i++)
			{
				if (i > 0)
				{
					builder.Append(' ');
				}
				// A null part appends nothing, so parts "a", null, "b" give "a  b" with two
				// spaces.
				builder.Append(objects[i]);
			}
			return builder.ToString();
		}

		public static void Log(params object[] objects)
		{
			for (int i = 0; i < loggers.Count; i++) loggers[i].Log(objects);
		}

		public static void Debug(params object[] objects)
		{
			for (int i = 0; i < loggers.Count; i++) loggers[i].Debug(objects);
		}

		public static void Info(params object[] objects)
		{
			for (int i = 0; i < loggers.Count; i++) loggers[i].Info(objects);
		}

		public static void Warn(params object[] objects)
		{
			for (int i = 0; i < loggers.Count; i++) loggers[i].Warn(objects);
		}

		public static void Error(int errorCode, params object[] objects)
		{
			for (int i = 0; i < loggers.Count; i++) loggers[i].Error(errorCode, objects);
		}

		public static void ErrorCh(string channel, int errorCode, params object[] objects)
		{
			for (int i = 0; i < loggers.Count; i++) loggers[i].ErrorCh(channel, errorCode, objects);
		}
	}

	/// <summary>
	/// Numbered error codes for FPLogger.Error.
	/// </summary>
	public static class ErrorCode
	{
		public const int CODE_1 = 1;
	}
}
