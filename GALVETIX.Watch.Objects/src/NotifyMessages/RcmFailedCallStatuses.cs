/*
 * Lists the NotifySubClass values that count as failed-call statuses.
 */
using System.Collections.Generic;

namespace GALVETIX.Watch.Objects.NotifyMessages
{
	public static class RcmFailedCallStatuses
	{
		/// <summary>
		/// An iterator: each enumeration yields the same 17 values afresh in this order, with no
		/// duplicates, and nothing is stored between enumerations. Contains on the result walks the
		/// sequence from the start each time.
		/// </summary>
		public static IEnumerable<NotifySubClass> GetItems()
		{
			yield return NotifySubClass.RCM_AllChannelsBusy;
			yield return NotifySubClass.RCM_CWIDInProgress;
			yield return NotifySubClass.RCM_HigherPriorityCallTakeover;
			yield return NotifySubClass.RCM_OTARepeatDisabled;
			yield return NotifySubClass.RCM_OtherUnknownCallFailure;
			yield return NotifySubClass.RCM_ProhibitedCall;
			yield return NotifySubClass.RCM_RaceConditionFailure;
			yield return NotifySubClass.RCM_DestinationSlotBusy;
			yield return NotifySubClass.RCM_DestinationGroupBusyFailure;
			yield return NotifySubClass.RCM_DestinationSiteBusy;
			yield return NotifySubClass.RCM_TOTExpiryPrematureCallEnd;
			yield return NotifySubClass.RCM_TransmitInterruptedCallFailure;
			yield return NotifySubClass.RCM_LocalGroupCallNotAllowed;
			yield return NotifySubClass.RCM_NonRestChannelRepeater;
			yield return NotifySubClass.RCM_LongUnderRunCondition;
			yield return NotifySubClass.RCM_UndefinedCallFailure;
			yield return NotifySubClass.RCM_AllCallOnGoing;
		}
	}


}
