using System.Windows;
using System.Windows.Media;
using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Wpf.Engine;

namespace GALVETIX.Map.Wpf.UI.GpsMonitoring
{
    /// <summary>
    /// Экстеншены класса TilePointInt
    /// </summary>
    internal static class TilePointExtensions
    {
        /// <summary>
        /// Входит ли точка в область видимости
        /// </summary>
        /// <returns></returns>
        public static bool IsVisible(this TilePointInt point, MapRender mapRender)
        {
            // An undefined point is never visible.
            if (!point.IsDefined)
            {
                return false;
            }
            // The bounds are inclusive. With a control width of 800, X from 0 to 800 counts as
            // visible.
            if (point.X < 0 || point.X > mapRender.Centre.ControlWidth)
            {
                return false;
            }
            if (point.Y < 0 || point.Y > mapRender.Centre.ControlHeight)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Преобразование положения TilePointInt в Point
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public static Point ToPoint(this TilePointInt point)
        {
            return new Point(point.X, point.Y);
        }
        /// <summary>
        /// Преобразование в Rect положения маркера с центром в точке
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        public static Rect ToRect(this TilePointInt point, ImageSource image)
        {
            // The rectangle is centred on the point. For (100, 50) and a 16x16 image, it is (92,
            // 42, 16, 16).
            return new Rect(point.X - image.Width / 2, point.Y - image.Height / 2, image.Width, image.Height);
        }
    }
}
