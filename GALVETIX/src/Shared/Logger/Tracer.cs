using System;
using System.Collections.Generic;
using GALVETIX.Logger;

namespace GALVETIX.Shared.Logger
{
	/// <summary>
	/// Trace of the network traffic of chosen categories (for example "HEALTH"): a category is
	/// traced once it is in Categories, and its lines go to the application log as debug messages.
	/// </summary>
	public static class Tracer
	{
		public static ISet<string> Categories { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

		public static bool IsTrace(string category)
		{
			lock (Categories)
			{
				return Categories.Contains(category);
			}
		}

		/// <summary>
		/// One log line: the category, then the parts separated by " | ".
		/// </summary>
		public static void Write(string category, params string[] parts)
		{
			GALVETIX.Logger.Settings.Logger.WriteLog(LogSeverity.Debug, category + ": " + string.Join(" | ", parts));
		}
	}
}
