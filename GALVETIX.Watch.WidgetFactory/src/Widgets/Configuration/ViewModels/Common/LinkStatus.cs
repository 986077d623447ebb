/*
 * Encodes link health as one category bit, 16 through 256, ORed with a small detail number in the
 * low bits.
 */
using System;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration.ViewModels.Common
{
	[Flags]
	public enum LinkStatus
	{
		Empty = 16,
		Unknown = 32,

		Unknown_Unknown = Unknown | 1,

		Ok = 64,

		Warning = 128,
		/// <summary>
		/// Details share the low bits: Warning_CapMaxNoDgw is 128 | 3 = 131, so its category is
		/// found by masking with Warning.
		/// </summary>
		Warning_SystemDisabled = Warning | 1,
		Warning_MotoTrboNoMnisOrMnisDisabled = Warning | 2,
		Warning_CapMaxNoDgw = Warning | 3,
		Warning_CapMaxAllDgwDisabled = Warning | 4,

		Error = 256,
		Error_RemovedFromEnterprise = Error | 1,
		Error_SystemTypeMismatch = Error | 2,
		Error_Endpoint = Error | 3,
	}
}
