/*
 * Draws the grouped map objects that Groupper holds, instead of keeping a container of its own.
 * Each pass takes the map context from the control and projects every object to screen. It applies
 * the context's point correction and a 2-pixel shift, then draws and registers a hit region only
 * for points inside the visible map. Removal and settings changes act on the same container that
 * Groupper supplies.
 */
using GALVETIX.Common.WPF.Helpers.ImageCreator;
using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Wpf.Engine;
using GALVETIX.Map.Wpf.UI.GpsMonitoring;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Media;
using Size = System.Drawing.Size;

namespace GALVETIX.Map.Wpf.GpsMonitoring
{

    public class GroupRenderer : IMapCustomContent
    {
        /// <summary>
        /// Calls Groupper.GetGroupObjects on every access, so each use reads whatever container
        /// Groupper returns at that moment.
        /// </summary>
        public MapObjectContainer m_mapObjects
        {
            get { return Groupper.GetGroupObjects(); }
        }

        public void Draw(MapRender mapRender, DrawingContext drawingContext, Object mapWgt)
        {
            Map2DContext mapContext = (mapWgt as MapRendererControl).Map2DContext;

            if (mapContext == null)
            {
                return;
            }

            drawObjects(mapRender, drawingContext, m_mapObjects, mapContext);
        }

        private void drawObjects
            (
            MapRender mapRender,
            DrawingContext drawingContext,
            MapObjectContainer mapObjects,
            Map2DContext mapWgt
            )
        {
            var drawnObjRect = new List<Rect>();
            Rect rectControl = new Rect(0, 0, mapRender.Centre.ControlWidth, mapRender.Centre.ControlHeight);

            foreach (var mapObj in mapObjects.GetUnsorted())
            {
                TilePointInt geoPoint = mapRender.GeoToPoint(mapObj.Latitude, mapObj.Longitude);
                // CorrectPoint may change geoPoint through the ref argument, so the shift and the
                // visibility test below use the corrected point.
                mapWgt.CorrectPoint(ref geoPoint);
                geoPoint.X = geoPoint.X + 2; //для правильного позиционирования интерестора

                // Objects outside the view are neither drawn nor registered, so they cannot be
                // hit-tested and their rectangles do not affect later objects.
                if (geoPoint.IsVisible(mapRender))
                {
                    // Icon size comes from the current settings, so the registered hit region
                    // follows the chosen image size.
                    Size imageSize = mapWgt.CurrentSettings.ImageSize.ToSize();
                    Rect lastObjRect = mapObj.Draw(rectControl, drawnObjRect, geoPoint, drawingContext, mapWgt);
                    Rect myObjRect = new Rect(geoPoint.X, geoPoint.Y, imageSize.Height, imageSize.Width);
                    mapWgt.RegisterObjectRegion(myObjRect, mapObj);

                    if (!lastObjRect.IsEmpty)
                    {
                        drawnObjRect.Add(lastObjRect);
                    }
                }
            }
        }

        public void RemoveMapObject(MapObject mapObj)
        {
            // Each call reads the property again, so both removals act on the container Groupper
            // returns at that time.
            m_mapObjects.Remove(mapObj);
            if (mapObj.LinkedObject != null)
            {
                m_mapObjects.Remove(mapObj.LinkedObject);
            }
        }

        public void OnSettingsChanged(Map2DContext Map)
        {
            foreach (var item in m_mapObjects.GetUnsorted())
            {
                item.OnSettingsChanged(Map);
                item.EnableDrawLinkedObject();
            }
        }
    }
}
