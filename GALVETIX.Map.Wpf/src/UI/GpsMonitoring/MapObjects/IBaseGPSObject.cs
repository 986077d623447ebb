/*
 * Describes a map object with a type, name, numeric ID, latitude, longitude and description. It
 * can take values from another object of the same interface and be edited through an IEditable
 * with save and cancel callbacks.
 */
using GALVETIX.Shared.Common;

namespace GALVETIX.Map.Wpf.UI.GpsMonitoring.MapObjects
{
    public interface IBaseGPSObject
    {
        ObjectType ObjectType { get; }
        string Name { get; set; }
        int ID { get; set; }

        double Latitude { get; set; }
        double Longtitude { get; set; }

        string Description { get; set; }

        void Update(IBaseGPSObject source);
        void EditObject(IEditable editable, System.Func<bool> beforeSave, System.Action cancelEditing);
    }
}
