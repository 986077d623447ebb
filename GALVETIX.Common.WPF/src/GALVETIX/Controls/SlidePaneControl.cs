/*
 * A DockPanel that keeps a ContentPresenter pane docked left; the change callbacks of both
 * dependency properties write straight into that pane, setting its content and switching it
 * between visible and collapsed.
 */
using System.Windows;
using System.Windows.Controls;

namespace GALVETIX.Controls
{
    /// <summary>
    /// Panel with a side pane on its left that is shown while it is pinned; the other children
    /// fill the rest.
    /// </summary>
    public class SlidePaneControl : DockPanel
    {
        public static readonly DependencyProperty PaneContentProperty =
            DependencyProperty.Register("PaneContent", typeof(object), typeof(SlidePaneControl),
                new PropertyMetadata(null, (o, args) => ((SlidePaneControl)o).m_pane.Content = args.NewValue));

        /// <summary>
        /// The callback runs only on a change, so the pane must start Collapsed in the constructor
        /// to match the default false.
        /// </summary>
        public static readonly DependencyProperty IsPanePinnedProperty =
            DependencyProperty.Register("IsPanePinned", typeof(bool), typeof(SlidePaneControl),
                new PropertyMetadata(false, (o, args) => ((SlidePaneControl)o).m_pane.Visibility = (bool)args.NewValue ? Visibility.Visible : Visibility.Collapsed));

        private readonly ContentPresenter m_pane;

        public SlidePaneControl()
        {
            m_pane = new ContentPresenter { Visibility = Visibility.Collapsed };
            SetDock(m_pane, Dock.Left);
            // Added first, so DockPanel docks it on the left before any child added later.
            Children.Add(m_pane);
        }

        public object PaneContent
        {
            get { return GetValue(PaneContentProperty); }
            set { SetValue(PaneContentProperty, value); }
        }

        public bool IsPanePinned
        {
            get { return (bool)GetValue(IsPanePinnedProperty); }
            set { SetValue(IsPanePinnedProperty, value); }
        }
    }
}
