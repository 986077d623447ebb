/*
 * Abstract base for map objects that share a name, a numeric ID, a description and one
 * latitude/longitude pair. Subclasses supply the object type, the bounds calculation and how an
 * editor is opened. Update copies position and name from any IBaseGPSObject.
 */
using System;
using GALVETIX.Map.Wpf.UI.GpsMonitoring.MapObjects;
using GALVETIX.Shared;
using GALVETIX.Map.Wpf.UI.GpsMonitoring;
using GALVETIX.Map.Objects;
using GALVETIX.Shared.Common;

namespace GALVETIX.Map.Wpf.GpsMonitoring
{
    public abstract class BaseGpsMapObject: IBaseGPSObject
    {
        /// <summary>
        /// Kept separately from ID, and nothing here keeps the two values in step.
        /// </summary>
        public int MapObjectId;
        public abstract void RecalculateBounds();
        public abstract BoundingBox Bounds { get; }
        public abstract void EditObject(IEditable editable, Func<bool> beforeSave, Action cancelEditing);

        private string m_objName;
        private int m_objId;
        private string m_description = string.Empty;
        public virtual bool IsWayOrPolygon { get; set; }
        public virtual ObjectType ObjectType { get; set; }

        protected BaseGpsMapObject()
        {
            
        }

        public string Name { get { return m_objName; } set { m_objName = value; } }
        public int ID { get { return m_objId; } set { m_objId = value; } }
        public string Description { get { return m_description; } set { m_description = value; } }
        public double Latitude { get; set; }

        public double Longtitude { get; set; }

        /// <summary>
        /// Copies only Latitude, Longtitude and Name; ID, Description, MapObjectId and any subclass
        /// state keep their current values.
        /// </summary>
        public void Update(IBaseGPSObject source)
        {
            Latitude = source.Latitude;
            Longtitude = source.Longtitude;
            Name = source.Name;
        }
    }
}
