using System.Windows.Controls;

namespace GALVETIX.AppFramework.UICore.Widgets
{
    /// <summary>
    /// Container that places its widgets freely at their <see cref="Widget.Location"/>.
    /// </summary>
    public class WidgetCanvasContainer : WidgetContainer
    {
        public WidgetCanvasContainer() : base(new Canvas())
        { }
    }
}
