/*
 * Filters the plugin's log messages by level before writing them to Unity's console. The level
 * starts at None, whose value is int.MaxValue, so nothing is printed until LogLevel is set lower.
 * Setting Warn, for example, prints Warn and Error messages but not Debug.
 */
using UnityEngine;

namespace ViidleUnityPlugin.Common
{
	public class ViidleAdLogger
	{
		public enum ViidleAdLogLevel
		{
			Debug = 0,
			Warn  = 1,
			Error = 2,
			None  = int.MaxValue
		}

		private static ViidleAdLogLevel s_LogLevel = ViidleAdLogLevel.None;

		/// <summary>
		/// This property is write-only, so the current level cannot be read back.
		/// </summary>
		public static ViidleAdLogLevel LogLevel {
			set { s_LogLevel = value; }
		}

		internal static void D(string format, params object[] args)
		{
			Log(ViidleAdLogLevel.Debug, format, args);
		}

		internal static void W(string format, params object[] args)
		{
			Log(ViidleAdLogLevel.Warn, format, args);
		}

		internal static void E(string format, params object[] args)
		{
			Log(ViidleAdLogLevel.Error, format, args);
		}

		private static void Log(ViidleAdLogLevel level, string format, params object[] args)
		{
			if (level >= s_LogLevel) {
				switch(level)
				{
					case ViidleAdLogLevel.Debug:
						Debug.Log(string.Format(format, args));
						break;
					case ViidleAdLogLevel.Warn:
						Debug.LogWarning(string.Format(format, args));
						break;
					case ViidleAdLogLevel.Error:
						Debug.LogError(string.Format(format, args));
						break;
				}
			}
		}
	}
}
