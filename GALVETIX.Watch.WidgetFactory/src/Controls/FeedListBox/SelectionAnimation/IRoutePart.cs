using System.Windows;
using System.Windows.Media.Animation;

namespace GALVETIX.Watch.WidgetFactory.Controls.FeedListBox.SelectionAnimation
{
    public interface IRoutePart
    {
        Storyboard Story { get; }
    }
}
