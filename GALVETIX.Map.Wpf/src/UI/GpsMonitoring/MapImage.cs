/*
 * Base for map objects drawn as an image centered on their projected position; size and drawing
 * rectangle come from the current image.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Wpf.GpsMonitoring;

namespace GALVETIX.Map.Wpf.UI.GpsMonitoring
{
    /// <summary>
    /// Объект с картинкой.
    /// </summary>
    public abstract class MapImage : MapObject
    {
        public bool IsInGroup;
        public bool IsNotGrouppable;
        protected ImageSource m_image;
        public double Width { get { return m_image.Width; } }
        public double Height { get { return m_image.Height; } }

        public MapImage(ImageSource image, double latitude, double longitude)
            : base(latitude, longitude)
        {
            m_image = image;
        }

        /// <summary>
        /// Draws the image into a rectangle centered on the projected point and returns that
        /// rectangle.
        /// </summary>
        protected override Rect DerivativeDraw(Rect mapBounds, List<Rect> drawingRects, TilePointInt point, DrawingContext drawingContext, object mw)
        {
            Rect rect = GetRect(point);
            drawingContext.DrawImage(m_image, rect);
            return rect;
        }

        /// <summary>
        /// Moves the object first, then swaps its image.
        /// </summary>
        public void Update(ImageSource image, double latitude, double longitude)
        {
            Update(latitude, longitude);
            m_image = image;
        }

        public void Update(ImageSource image)
        {
            m_image = image;
        }

        /// <summary>
        /// Rectangle the size of the image, centered on the given pixel point.
        /// </summary>
        public Rect GetRect(TilePointInt point)
        {
            return point.ToRect(m_image);
        }
    }
}
