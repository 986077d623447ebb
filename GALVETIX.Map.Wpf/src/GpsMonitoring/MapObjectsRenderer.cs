/*
 * Extends the base renderer with region and circle shapes and with thinning and text handling for
 * map objects. Draw clears the map control's painted list and draws all regions, then all circles.
 * It filters objects to those with ShowOnMap into a reused container, can group them, and thins
 * draw level 0.1 when it holds more than 500 objects. Finally it draws the icons, then their
 * linked texts. WPF draws in call order, so shapes end up beneath the icons and texts above them.
 * The rectangle list built while drawing icons is passed on to the texts.
 */
using GALVETIX.Common.WPF.Helpers.ImageCreator;
using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Wpf.Engine;
using GALVETIX.Map.Wpf.UI.GpsMonitoring;
using GALVETIX.Shared.Helpers;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace GALVETIX.Map.Wpf.GpsMonitoring
{

    public class MapObjectsRenderer : BaseMapObjectRenderer
    {
        /// <summary>
        /// Regions and circles are kept in plain lists and drawn in insertion order, before any map
        /// object.
        /// </summary>
        protected List<MapRegion> m_mapPolygons = new List<MapRegion>();

        private List<MapCircle> m_mapCircles = new List<MapCircle>();
        /// <summary>
        /// A reused buffer: each sortingMapObjects call clears and refills this one instance, so a
        /// container returned earlier changes on the next call.
        /// </summary>
        private MapObjectContainer m_sortedMapObjects = new MapObjectContainer();

        public void Add(MapRegion polygon)
        {
            m_mapPolygons.Add(polygon);
        }

        public void Add(MapCircle polygon)
        {
            m_mapCircles.Add(polygon);
        }

        public override void Draw(MapRender mapRender, DrawingContext drawingContext, Object mapWgt)
        {
            Map2DContext mapContext = (mapWgt as MapRendererControl).Map2DContext;
            if (mapContext == null)
            {
                return;
            }

            mapContext.MapControl.PaintedObjects.Clear();
            foreach (var polygon in m_mapPolygons)
            {
                polygon.Draw(mapRender, drawingContext, mapContext);
            }

            foreach (var polygon in m_mapCircles)
            {
                polygon.Draw(mapRender, drawingContext, mapContext);
            }

            // sortingMapObjects runs in either branch, so grouping works on the ShowOnMap subset,
            // not on the full container.
            MapObjectContainer mapObjects = mapContext.CurrentSettings.GroupImages ? Groupper.GroupObjects(sortingMapObjects(MapObjects), mapRender, mapContext.CreateMapObjectGroup) : sortingMapObjects(MapObjects);

            // Edits the container in place. When grouping is off that container is
            // m_sortedMapObjects, so MapObjects itself keeps every object.
            GetSortedByMapObjectsCount(mapRender, mapObjects, mapContext.CurrentSettings.ImageSize.ToSize().Width);

            drawObjects(mapRender, drawingContext, mapObjects, mapContext);
        }

        protected override void drawObjects
            (
            MapRender mapRender,
            DrawingContext drawingContext,
            MapObjectContainer mapObjects,
            Map2DContext mapWgt
            )
        {
            // Linked objects collected here are drawn in a second pass, after all icons.
            var unrenderedTexts = new List<MapObject>();
            var drawnObjRect = new List<Rect>();
            Rect rectControl = new Rect(0, 0, mapRender.Centre.ControlWidth, mapRender.Centre.ControlHeight);

            foreach (var mapObj in mapObjects.GetUnsorted())
            {
                TilePointInt geoPoint = mapRender.GeoToPoint(mapObj.Latitude, mapObj.Longitude);
                mapWgt.CorrectPoint(ref geoPoint);
                geoPoint.X = geoPoint.X + 2; //для правильного позиционирования интерестора
                if (geoPoint.IsVisible(mapRender))
                {
                    Size imageSize = mapWgt.CurrentSettings.ImageSize.ToSize();
                    // Формирование доп. надписей для объекта
                    if (!(mapObj is MapText))
                    {
                        // MapText entries in the container are skipped entirely in this pass. A
                        // text is drawn only as the linked object of a visible object and only
                        // when its ShowOnMap is set.
                        if (mapObj.LinkedObject != null && mapObj.LinkedObject.ShowOnMap)
                        {
                            unrenderedTexts.Add(mapObj.LinkedObject);
                        }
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

            // Texts receive this pair of image size index and ShowNotIntersectedText flag as
            // Draw's last argument, in place of the context.
            var objectText = new Tuple<int, bool>(mapWgt.CurrentSettings.ImageSizeIndex, mapWgt.CurrentSettings.ShowNotIntersectedText);
            // перебор с конца; надписи выбираются не из прорисованных точек, а из такого же списка,
            // как и для объектов
            for (int i = unrenderedTexts.Count - 1; i >= 0; i--)
            {
                // There is no visibility test here, because texts are queued only for owners that
                // were visible.
                TilePointInt geoPoint = mapRender.GeoToPoint(unrenderedTexts[i].Latitude,
                    unrenderedTexts[i].Longitude);
                mapWgt.CorrectPoint(ref geoPoint);
                Size imageSize = mapWgt.CurrentSettings.ImageSize.ToSize();

                geoPoint.X = geoPoint.X + 2; //для правильного позиционирования интерестора
                Rect lastObjRect = unrenderedTexts[i].Draw(rectControl, drawnObjRect,
                    geoPoint, drawingContext, objectText);
                Rect myObjRect = new Rect(geoPoint.X, geoPoint.Y, imageSize.Height, imageSize.Width);
                mapWgt.RegisterObjectRegion(myObjRect, unrenderedTexts[i]);

                if (!lastObjRect.IsEmpty)
                {
                    // Text rectangles join the same list, so later texts in this loop receive
                    // them.
                    drawnObjRect.Add(lastObjRect);
                }
            }
        }

        private MapObjectContainer sortingMapObjects(MapObjectContainer mainList)
        {
            // Objects with ShowOnMap false are left out; the caller's container is read but not
            // changed.
            m_sortedMapObjects.Clear();

            foreach (var item in mainList.GetUnsorted())
            {
                if (item.ShowOnMap)
                {
                    m_sortedMapObjects.Add(item);
                }
            }

            return m_sortedMapObjects;

        }

        private void GetSortedByMapObjectsCount(MapRender mapRender, MapObjectContainer mapObjects, int width)
        {
            // Only draw level 0.1 is thinned, and only when it holds more than 500 objects; a
            // level with 500 or fewer is drawn unchanged.
            if (mapObjects.ContainsKey(0.1))
            {
                var mapObjList = mapObjects[0.1].ToList();
                if (mapObjList.Count > 500)
                {
                    mapObjects[0.1] = sortedMapObjectsByCount(mapObjList, mapRender, width).Values.ToHashSet();
                }
            }
        }

        private Dictionary<Point, MapObject> sortedMapObjectsByCount(List<MapObject> mapObjects, MapRender mapRender, int width)
        {
            Dictionary<Point, MapObject> resultDictionary = new Dictionary<Point, MapObject>();

            // The minimum spacing is half the icon width; for a width of 32 it is 16 pixels.
            int distance = width / 2;

            // Walks the list from the end and keeps an object only when its screen point is
            // farther than distance from every point kept so far. With distance 16, a point 10
            // from a kept point is dropped and a point 20 away is kept. Which object survives
            // depends on the list order, which comes from the HashSet.
            for (int i = mapObjects.Count - 1; i >= 0; i--)
            {
                var mapObj = mapObjects[i];


                Point geoPoint = new Point(
                    mapRender.GeoToPoint(mapObj.Latitude, mapObj.Longitude).X,
                    mapRender.GeoToPoint(mapObj.Latitude, mapObj.Longitude).Y);

                bool flag = false;

                foreach (var keyValuePair in resultDictionary)
                {
                    var iconPoint = keyValuePair.Key;
                    if (MathHelper.PointDistance(geoPoint, iconPoint) <= distance)
                    {
                        flag = true;
                        break;
                    }
                }

                if (!flag)
                {
                    resultDictionary.Add(geoPoint, mapObjects[i]);
                }
            }

            return resultDictionary;
        }

        public override void ClearMapObjects<T>()
        {
            // Collects every T object together with its linked object, so texts tied to removed
            // objects are removed too.
            var intersectedMapObjects = new HashSet<MapObject>();

            foreach (var item in MapObjects.GetUnsorted())
            {
                if (item is T)
                {
                    intersectedMapObjects.Add(item);
                    if (item.LinkedObject != null)
                    {
                        intersectedMapObjects.Add(item.LinkedObject);
                    }
                }
            }

            var newMapObjects = new MapObjectContainer();

            foreach (var item in MapObjects.GetUnsorted())
            {
                if (!intersectedMapObjects.Contains(item))
                {
                    newMapObjects.Add(item);
                }
            }

            // Replaces the container instead of editing it, so a container handed in earlier
            // through SetMapObjects is left unchanged.
            MapObjects = newMapObjects;
        }

        public void ClearPolygons()
        {
            m_mapPolygons.Clear();
        }

        public void ClearCircles()
        {
            m_mapCircles.Clear();
        }

        public void RemoveMapPolygon(MapRegion mapPolygon)
        {
            m_mapPolygons.Remove(mapPolygon);
        }

        public void RemoveMapCircle(MapCircle mapPolygon)
        {
            m_mapCircles.Remove(mapPolygon);
        }

        public override void OnSettingsChanged(Map2DContext Map)
        {
            foreach (var item in MapObjects.GetUnsorted())
            {
                item.OnSettingsChanged(Map);
                item.EnableDrawLinkedObject();
            }
        }

        public MapObjectContainer GroupMapObjects()
        {
            // Returns the shared m_sortedMapObjects buffer, which the next Draw clears and
            // refills.
            return sortingMapObjects(MapObjects);
        }

        public void SetMapObjects(MapObjectContainer mapObjects)
        {
            // The renderer adopts the given instance, so later Add and Remove calls change the
            // caller's container as well.
            MapObjects = mapObjects;
        }
    }
}
