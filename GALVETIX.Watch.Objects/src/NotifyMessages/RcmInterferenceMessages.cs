/*
 * Lists the three NotifySubClass values for signal interference, yielded lazily in a fixed order
 * on every enumeration.
 */
using System.Collections.Generic;

namespace GALVETIX.Watch.Objects.NotifyMessages
{
	public static class RcmInterferenceMessages
	{
		public static IEnumerable<NotifySubClass> GetItems()
		{
			yield return NotifySubClass.RCM_EndOfSignalInterference;
			yield return NotifySubClass.RCM_SignalInterference;
			yield return NotifySubClass.RCM_StartOfSignalInterference;
		}
	}
}
