// Stand-in for UnityEngine.Debug: messages go to Player.logs, Player.warnings and Player.errors for the host and tests to read.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		static string Text(object message) { return message == null ? "Null" : message.ToString(); }

		public static void Log(object message) { Player.logs.Add(Text(message)); }
		public static void LogWarning(object message) { Player.warnings.Add(Text(message)); }
		public static void LogError(object message) { Player.errors.Add(Text(message)); }
	}
}
