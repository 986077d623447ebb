/*
 * Enabled or disabled repeater state, each with localized display text taken from resources
 * through LocalizableDescription.
 */
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.WidgetFactory.Properties;

namespace GALVETIX.Watch.WidgetFactory.Widgets.RdacView
{
	public enum RepeaterStateTypes
	{
		[LocalizableDescription(nameof(Resources.Enum_RepeaterStateTypes_Enabled), typeof(Resources))]
		Enabled,
		[LocalizableDescription(nameof(Resources.Enum_RepeaterStateTypes_Disabled), typeof(Resources))]
		Disabled
	}
}
