/*
 * Exposes a readable and writable EditingObject property for its implementers.
 */
using GALVETIX.Map.Wpf.UI.GpsMonitoring.MapObjects;
using System.Xml.Serialization;

namespace GALVETIX.Map.Wpf.UI.GpsMonitoring.MapWidget.Map2D
{
    interface IEditingProvider
    {
        EditingObject EditingObject { get; set; }
    }
}
