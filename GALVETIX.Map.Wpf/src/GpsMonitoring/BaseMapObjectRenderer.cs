/*
 * Keeps map objects in a container ordered by draw level and draws them onto a WPF DrawingContext
 * when the map is rendered. Draw takes the map context from the control and can hand the objects
 * to Groupper for grouping. drawObjects then projects each object to screen coordinates, lets it
 * draw itself and registers its hit region with the context. Add, Remove, ClearMapObjects and
 * RemoveMapObject change the shared MapObjects container that every later Draw reads. Subclasses
 * can override container creation, the drawing loop, clearing and settings handling.
 */
using GALVETIX.Common.WPF.Helpers.ImageCreator;
using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Wpf.Engine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace GALVETIX.Map.Wpf.GpsMonitoring
{
    public class BaseMapObjectRenderer : IMapCustomContent
    {
        protected MapRendererControl m_mapRendererControl;
        /// <summary>
        /// Initialised here so that the constructor taking the control also gets a container; the
        /// parameterless constructor replaces it through CreateMapObjectContainer.
        /// </summary>
        protected MapObjectContainer MapObjects = new MapObjectContainer();

        public BaseMapObjectRenderer(MapRendererControl mapRendererControl)
        {
            m_mapRendererControl = mapRendererControl;
        }

        public void Add(MapObject obj)
        {
            MapObjects.Add(obj);
        }

        public bool Remove(MapObject obj)
        {
            return MapObjects.Remove(obj);
        }

        /// <summary>
        /// Leaves m_mapRendererControl null, since only the other constructor sets it. It calls a
        /// virtual method, so an override runs before the derived constructor body.
        /// </summary>
        public BaseMapObjectRenderer()
        {
            CreateMapObjectContainer();
        }

        protected virtual void CreateMapObjectContainer()
        {
            MapObjects = new MapObjectContainer();
        }

        public bool Contains(MapObject mapObject)
        {
            return MapObjects.Contains(mapObject);
        }

        public virtual void Draw(MapRender mapRender, DrawingContext drawingContext, Object mapWgt)
        {
            // mapWgt must be a MapRendererControl; for any other object the cast gives null and
            // the property access throws.
            Map2DContext mapContext = (mapWgt as MapRendererControl).Map2DContext;

            if (mapContext == null)
            {
                return;
            }

            MapObjectContainer mapObjects = mapContext.CurrentSettings.GroupImages ? Groupper.GroupObjects(MapObjects, mapRender, mapContext.CreateMapObjectGroup) : MapObjects;

            drawObjects(mapRender, drawingContext, mapObjects, mapContext);
        }

        protected virtual void drawObjects
            (
            MapRender mapRender,
            DrawingContext drawingContext,
            MapObjectContainer mapObjects,
            Map2DContext mapWgt
            )
        {
            var drawnObjRect = new List<Rect>();
            // The whole control area in pixels, passed to each object's Draw along with the
            // rectangles already drawn.
            Rect rectControl = new Rect(0, 0, mapRender.Centre.ControlWidth, mapRender.Centre.ControlHeight);
            // Hit regions here use ImageSize.Size32, not the image size from the current settings
            // that the subclasses read.
            var imageSize = ImageSize.Size32.ToSize();

            foreach (var mapObj in mapObjects.GetUnsorted())
            {
                TilePointInt geoPoint = mapRender.GeoToPoint(mapObj.Latitude, mapObj.Longitude);
                Rect lastObjRect = mapObj.Draw(rectControl, drawnObjRect, geoPoint, drawingContext, mapWgt);
                Rect myObjRect = new Rect(geoPoint.X, geoPoint.Y, imageSize.Height, imageSize.Width);
                mapWgt.RegisterObjectRegion(myObjRect, mapObj);

                // An empty rectangle returned by Draw adds nothing to the list that later objects
                // receive.
                if (!lastObjRect.IsEmpty)
                {
                    drawnObjRect.Add(lastObjRect);
                }
            }
        }

        public virtual void ClearMapObjects<T>() where T : MapObject
        {
            // Removes only the objects of type T.
            foreach (var mapObj in MapObjects.GetUnsorted().OfType<T>().ToList())
            {
                // The ToList snapshot lets removal happen here without changing the HashSet that
                // is being enumerated, which would throw.
                MapObjects.Remove(mapObj);
            }
        }

        public virtual void RemoveMapObject(MapObject mapObj)
        {
            MapObjects.Remove(mapObj);
            // The linked object is removed too, so it does not stay in the container after its
            // owner is gone.
            if (mapObj.LinkedObject != null)
            {
                MapObjects.Remove(mapObj.LinkedObject);
            }
        }

        public virtual void OnSettingsChanged(Map2DContext Map)
        {
            foreach (var item in MapObjects.GetUnsorted())
            {
                item.OnSettingsChanged(Map);
                item.EnableDrawLinkedObject();
            }
        }
    }
}
