
/*
 * Names the view layouts a repeater view widget can use; only the member names are defined here.
 */
namespace GALVETIX.Watch.WidgetFactory.Widgets.RepeaterView
{
    public enum RepeaterViewWidgetViewTypes
    {
        Test,
        TwoMicroSlots,
        TwoMiniSlots,
        TwoSlotsWithSelector,
        TwoSlotsAndTable,
        TwoSlotsAndRdac,
        Rdac,
        Table,
        RemoteControl,
        RemoteState,
        TopologyDeviceView,
    }
}
