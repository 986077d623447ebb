/*
 * Names three view choices, numbered 0 to 2, with Default as zero.
 */
namespace GALVETIX.Watch.WidgetFactory.Widgets.Dummy
{
    public enum ViewTypes
    {
        Default = 0,
        NullContext = 1,
        TestView = 2

    }
}
