/*
 * Converts rectangles between coordinate spaces for map overlay elements. GeoToRect projects a
 * geographic rectangle into render pixels corner by corner through MapRender.GeoToPoint.
 * GetBounds, MapRect and MapPoint carry an element's own box into its parent, into its root
 * visual, or onto the screen. GetRootVisual supplies that root when the application runs hosted in
 * a browser.
 */
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using GALVETIX.Map.Wpf.Engine;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Objects
{
    static class FEExt
    {
        public static Rect GeoToRect(Rect r, MapRender render)
        {
            var tl = render.GeoToPoint(r.TopLeft.X, r.TopLeft.Y);
            Point topLeft = new Point(tl.X, tl.Y);
            var br = render.GeoToPoint(r.BottomRight.X, r.BottomRight.Y);
            Point bottomRight = new Point(br.X, br.Y);

            // Rect(Point, Point) builds the smallest rectangle that holds both corners, so the
            // result stays well formed even when projection swaps the vertical order of the
            // corners.
            return new Rect(topLeft, bottomRight);
        }

        public static Rect GetBounds(this FrameworkElement element)
        {
            // The target is the logical parent, falling back to the visual parent; when neither is
            // a FrameworkElement, the destination is null and MapPoint uses root or screen
            // coordinates instead.
            return MapRect(element,
                new Rect(new Point(0, 0), new Size(element.ActualWidth, element.ActualHeight)),
                (element.Parent ?? VisualTreeHelper.GetParent(element)) as FrameworkElement);
        }

        public static Rect MapRect(this UIElement element, Rect rect, UIElement destination)
        {
            return new Rect(MapPoint(element, new Point(rect.Left, rect.Top), destination), MapPoint(element, new Point(rect.Right, rect.Bottom), destination));
        }

        /// <summary>
        /// Picks the target space in order: an explicit destination, else the root visual when
        /// browser-hosted, else the screen.
        /// </summary>
        public static Point MapPoint(UIElement element, Point p, UIElement destination)
        {
            if (destination != null)
                return element.TranslatePoint(p, destination);
            if (BrowserInteropHelper.IsBrowserHosted)
                return element.TranslatePoint(p, element.GetRootVisual());
            return element.PointToScreen(p);
        }

        public static FrameworkElement GetRootVisual(this UIElement element)
        {
            if (BrowserInteropHelper.IsBrowserHosted)
                return (FrameworkElement)Application.Current.MainWindow.Content;
            PresentationSource presentationSource = PresentationSource.FromVisual(element);
            // Null when the element is not part of a presented visual tree.
            if (presentationSource == null)
                return null;
            return presentationSource.RootVisual as FrameworkElement;
        }
    }
}
