/*
 * Declares the contract for objects edited on the map with the mouse. Click and button-up handlers
 * receive geographic points. The center or a single point, chosen by index, can be moved by an
 * offset. Editing starts through CreateEditingObject with save and cancel callbacks.
 */
using GALVETIX.Map.Common.Geometric;
using System.Collections.Generic;
using Action = System.Action;

namespace GALVETIX.Map.Wpf.UI.GpsMonitoring
{
    public interface IEditable
    {
        bool IsInEditMode { get; set; }
        void LeftButtonMouseClick(GeoPoint pt);
        void LeftButtonMouseClick(GeoPoint pt, System.Guid model2DGuid);
        void RightButtonMouseClick();
        void LeftButtonMouseUp(GeoPoint pt);
        void Cancel();
        void CancelEditing();

        GeoPoint GetCenter();
        List<GeoPoint> GetPoints();

        void MoveCenter(GeoPoint offset);
        void MovePoint(int from, GeoPoint offset);
        Action AddToRenderer();

        /// <summary>
        /// beforeSave returns a bool, and pointSet defaults to null when it is omitted.
        /// </summary>
        void CreateEditingObject(System.Func<bool> beforeSave, Action beforeCancel, IPointSet pointSet = null);
    }
}
