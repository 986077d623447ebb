/*
 * Tracks a circle's center and radius while it is dragged on the map, and writes them to the
 * underlying Circle only when the base save succeeds, then ends editing.
 */
using GALVETIX.Map.Common.Geometric;
using GALVETIX.Shared;

namespace GALVETIX.Map.Wpf.GpsMonitoring
{
    class EditingCircle : UI.GpsMonitoring.EditingObject
    {
        public UI.GpsMonitoring.MapObjects.IBaseGPSObject m_customObj;

        public GeoPoint Center;
        public double Radius;
        
        public EditingCircle(UI.GpsMonitoring.IEditable mapObj, System.Func<bool> beforeSave, System.Action beforeCancel, UI.GpsMonitoring.MapObjects.IBaseGPSObject customObject)
            : base(mapObj, beforeSave, beforeCancel)
        {
            this.m_customObj = customObject;

            Center = mapObj.GetCenter();
            // customObject must be a Circle; any other type makes the as-cast yield null and this
            // read throw.
            Radius = (customObject as Circle).Radius;
        }

        public override void RightButtonMouseClick()
        {
        }

        public override void MovePoint(int from, GeoPoint offset)
        {
            // Only the horizontal distance counts: the dragged point's longitude is paired with
            // the center's latitude, and the CalcDelta result is scaled by 1000.
            var radiusMeters = GPSUtils.CalcDelta(Center.Latitude, offset.Longitude, Center.Latitude, Center.Longitude) * 1000;

            // Clamp into [Circle.MinRadius, Circle.MaxRadius] so a drag cannot push the radius
            // past those limits.
            radiusMeters = System.Math.Max(radiusMeters, Circle.MinRadius);
            radiusMeters = System.Math.Min(radiusMeters, Circle.MaxRadius);

            Radius = radiusMeters;

            base.MovePoint(from, offset);
        }

        public override void MoveCenter(GeoPoint offset)
        {
            Center = offset;

            base.MoveCenter(offset);
        }

        public override bool Save()
        {
            if (base.Save())
            {
                (this.m_customObj as Circle).Center = new Objects.MapPoint(Center.Latitude, Center.Longitude);
                (this.m_customObj as Circle).Radius = Radius;

                this.m_mapObj.CancelEditing();

                return true;
            }
            
            return false;
        }
    }
}
