/*
 * Single-point map object with an image type and an icon set GUID. It has no area, so Bounds and
 * RecalculateBounds throw NotSupportedException and callers must not ask it for bounds. Editing
 * opens the editor with a save check that always passes.
 */
using GALVETIX.Common.WPF.Helpers.ImageCreator;
using GALVETIX.Map.Wpf.UI.GpsMonitoring;
using GALVETIX.Map.Wpf.UI.GpsMonitoring.MapObjects;
using GALVETIX.Shared.Common;

namespace GALVETIX.Map.Wpf.GpsMonitoring
{
    public class ObjectPolygon : BaseGpsMapObject
    {
        private MapObjectImageTypeEnum m_imageType;
        public override bool IsWayOrPolygon
        {
            get { return false; }
        }

        public override ObjectType ObjectType
        {
            get { return ObjectType.SMapPoint; }
        }

        public MapObjectImageTypeEnum ImageType
        {
            get { return m_imageType; }
            set { m_imageType = value; }
        }
        
        public override GALVETIX.Map.Objects.BoundingBox Bounds
        {
            get { throw new System.NotSupportedException(); }
        }

        public override void EditObject(IEditable editable, System.Func<bool> beforeSave, System.Action cancelEditing)
        {
            // beforeSave is replaced by a callback that always returns true. No point set is
            // given, since the object is a single position.
            editable.CreateEditingObject(() => true, cancelEditing, null);
            editable.AddToRenderer()?.Invoke();
        }

        public override void RecalculateBounds()
        {
            throw new System.NotSupportedException();
        }

        public System.Guid IconSetGuid;
    }
}
