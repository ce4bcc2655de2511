/*
 * Implements Loggable by formatting each argument list with FPLogger.GetStringOf and writing the
 * result to the Unity console. Log, Debug, Info and their channel variants use Debug.Log, the Warn
 * variants use Debug.LogWarning, and the Error variants use Debug.LogError. Channel names and
 * error codes are accepted but left out of the message. Init and Destroy do nothing, so no setup
 * order is needed.
 */
using UnityEngine;

namespace common.unity
{
	public class LoggerToUnity : Loggable
	{
		public LoggerToUnity ()
		{
		}

		public void Init ()
		{
		}

		public void Destroy ()
		{
		}

		public void Log (params object[] objects)
		{
			string s = FPLogger.GetStringOf (objects);
			// The name is fully qualified because inside this class a bare Debug would resolve to
			// the class's own Debug method.
			UnityEngine.Debug.Log (s);
		}

		public void Debug (params object[] objects)
		{
			string s = FPLogger.GetStringOf (objects);
			UnityEngine.Debug.Log (s);
		}

		public void Warn (params object[] objects)
		{
			string s = FPLogger.GetStringOf (objects);
			UnityEngine.Debug.LogWarning (s);
		}

		public void Info (params object[] objects)
		{
			string s = FPLogger.GetStringOf (objects);
			UnityEngine.Debug.Log (s);
		}

		public void Error (int errorCode, params object[] objects)
		{
			string s = FPLogger.GetStringOf (objects);
			UnityEngine.Debug.LogError (s);
		}

		public void LogCh (string channel, params object[] objects)
		{
			string s = FPLogger.GetStringOf (objects);
			UnityEngine.Debug.Log (s);
		}

		public void DebugCh (string channel, params object[] objects)
		{
			string s = FPLogger.GetStringOf (objects);
			UnityEngine.Debug.Log (s);
		}

		public void InfoCh (string channel, params object[] objects)
		{
			string s = FPLogger.GetStringOf (objects);
			UnityEngine.Debug.Log (s);
		}

		public void WarnCh (string channel, params object[] objects)
		{
			string s = FPLogger.GetStringOf (objects);
			UnityEngine.Debug.LogWarning (s);
		}

		public void ErrorCh (string channel, int errorCode, params object[] objects)
		{
			string s = FPLogger.GetStringOf (objects);
			UnityEngine.Debug.LogError (s);
		}
	}
}
