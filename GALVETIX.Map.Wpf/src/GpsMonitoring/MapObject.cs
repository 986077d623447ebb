/*
 * Serves as the base for objects placed by latitude and longitude that draw themselves into a
 * DrawingContext. Draw skips hidden objects and otherwise lets the subclass draw and return the
 * screen rectangle it took up, or Rect.Empty. LinkedObject pairs two objects so that one can
 * switch the other's drawing on or off.
 */
using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Wpf.UI.GpsMonitoring;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace GALVETIX.Map.Wpf.GpsMonitoring
{
    public abstract class MapObject
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public bool IsDraw { get; set; } = true;
        public bool ShowOnMap { get; set; } = true;
        public double DrawLevel { get; private set; }
        public MapObject LinkedObject { get; set; }

        public MapObject(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
            // DrawLevel comes from the subclass's GetDrawLevel, called here before the subclass
            // constructor body runs; the parameterless constructor leaves it at 0.
            DrawLevel = GetDrawLevel();
        }

        public MapObject()
        {

        }

        public void DisableDrawLinkedObject()
        {
            ChangeIsDrawLinkedObject(false);
        }

        public void EnableDrawLinkedObject()
        {
            ChangeIsDrawLinkedObject(true);
        }

        private void ChangeIsDrawLinkedObject(bool b)
        {
            // Has no effect when nothing is linked.
            if (LinkedObject != null)
            {
                LinkedObject.IsDraw = b;
            }
        }

        public Rect Draw(Rect mapBounds, List<Rect> drawingRects, TilePointInt point, DrawingContext drawingContext, object mapWgt = null)
        {
            if (IsDraw)
            {
                return DerivativeDraw(mapBounds, drawingRects, point, drawingContext, mapWgt);
            }
            return Rect.Empty;
        }

        protected abstract Rect DerivativeDraw(Rect mapBounds, List<Rect> drawingRects, TilePointInt point, DrawingContext drawingContext, object mapWgt = null);

        protected abstract double GetDrawLevel();

        public virtual void OnSettingsChanged(Map2DContext wgt) { }

        public void Update(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }
    }
}
