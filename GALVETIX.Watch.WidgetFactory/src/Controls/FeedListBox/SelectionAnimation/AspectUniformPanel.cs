using System.Windows.Controls.Primitives;

namespace GALVETIX.Watch.WidgetFactory.Controls.FeedListBox.SelectionAnimation
{
    /// <summary>
    /// The uniform items panel that SelectionAnimator looks for first as the items host.
    /// </summary>
    public class AspectUniformPanel : UniformGrid
    {
    }
}
