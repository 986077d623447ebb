using System.Windows.Controls.Primitives;

namespace GALVETIX.Watch.WidgetFactory.Controls
{
    /// <summary>
    /// A toggle button whose state may also be unset (null), for a choice nobody made yet.
    /// </summary>
    public class NullableToggleButton : ToggleButton
    {
        public NullableToggleButton()
        {
            IsThreeState = true;
        }
    }
}
