using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace GALVETIX.Watch.WidgetFactory.Controls.FeedListBox.SelectionAnimation
{
    /// <summary>
    /// Storyboards that move and size the selection cursor. The cursor is moved through a
    /// TranslateTransform as its RenderTransform, which is put in place when it has none.
    /// </summary>
    public static class AnimationFactory
    {
        /// <summary>
        /// Moves the cursor from one point to another over the duration.
        /// </summary>
        public static Storyboard Build(Point from, Point to, TimeSpan duration, FrameworkElement cursor)
        {
            return GetAnimation(from, to, duration, cursor);
        }

        /// <summary>
        /// Moves the cursor from where it is now to the point.
        /// </summary>
        public static Storyboard RelativeAnimation(Point to, TimeSpan duration, FrameworkElement cursor)
        {
            var transform = GetTransform(cursor);
            return GetAnimation(new Point(transform.X, transform.Y), to, duration, cursor);
        }

        public static Storyboard GetAnimation(Point from, Point to, TimeSpan duration, FrameworkElement cursor)
        {
            GetTransform(cursor);
            var storyboard = new Storyboard();
            storyboard.Children.Add(Animate(from.X, to.X, duration, cursor, "(UIElement.RenderTransform).(TranslateTransform.X)"));
            storyboard.Children.Add(Animate(from.Y, to.Y, duration, cursor, "(UIElement.RenderTransform).(TranslateTransform.Y)"));
            return storyboard;
        }

        /// <summary>
        /// Sizes the cursor to the size over the duration, and starts at once.
        /// </summary>
        public static Storyboard SizeAnimation(Size size, TimeSpan duration, FrameworkElement cursor)
        {
            var storyboard = new Storyboard();
            storyboard.Children.Add(Animate(cursor.ActualWidth, size.Width, duration, cursor, "Width"));
            storyboard.Children.Add(Animate(cursor.ActualHeight, size.Height, duration, cursor, "Height"));
            storyboard.Begin();
            return storyboard;
        }

        private static TranslateTransform GetTransform(FrameworkElement cursor)
        {
            if (!(cursor.RenderTransform is TranslateTransform transform))
            {
                transform = new TranslateTransform();
                cursor.RenderTransform = transform;
            }
            return transform;
        }

        private static DoubleAnimation Animate(double from, double to, TimeSpan duration, FrameworkElement target, string path)
        {
            var animation = new DoubleAnimation(from, to, new Duration(duration));
            Storyboard.SetTarget(animation, target);
            Storyboard.SetTargetProperty(animation, new PropertyPath(path));
            return animation;
        }
    }
}
