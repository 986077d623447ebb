/*
 * Clusters overlapping map images so that crowded points are drawn as one group. GroupObjects
 * visits the objects in sorted order and projects each MapImage to screen space. A visible image
 * joins the first existing group whose rectangle intersects its own, or else starts a group keyed
 * by its own rectangle; other objects pass straight through. A group with a single member is
 * output as the image itself, and a larger group as a MapObjectGroup. This class never clears the
 * static Groups, so its contents carry over between calls and into GetGroupObjects unless other
 * code clears them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using GALVETIX.Map.Common;
using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Wpf.Engine;
using GALVETIX.Map.Wpf.UI.GpsMonitoring;

namespace GALVETIX.Map.Wpf.GpsMonitoring
{
    public static class Groupper
    {
        /// <summary>
        /// Each key is the rectangle of the image that started the group; the key does not grow as
        /// members join.
        /// </summary>
        public static Dictionary<Rect, List<MapImage>> Groups = new Dictionary<Rect, List<MapImage>>();

        public static MapObjectContainer GroupObjects(MapObjectContainer mapObjects, MapRender mapRender, Func<IList<IContextMenuObject>, double, double, Rect,int, MapObjectGroup> createMapGroup = null)
        {
            var result = new MapObjectContainer();
            foreach (MapObject item in mapObjects.GetSorted())
            {
                var mapImg = item as MapImage;
                if (mapImg != null)
                {
                    // Images that are not visible end up with IsInGroup false and are left out of
                    // the result.
                    mapImg.IsInGroup = false;

                    TilePointInt point = mapRender.GeoToPoint(mapImg.Latitude, mapImg.Longitude);
                    if (point.IsVisible(mapRender))
                    {
                        //выбираем или создаем группу в которую попадает объект
                        Rect area = GetGroup(Groups, mapImg, point);

                        if (!Groups.ContainsKey(area))
                        {
                            Groups.Add(area, new List<MapImage>());
                        }

                        mapImg.IsInGroup = true;
                        Groups[area].Add(mapImg);
                        // Linked objects are drawn again only for single-image groups, at the
                        // EnableDrawLinkedObject call below.
                        mapImg.DisableDrawLinkedObject();
                    }
                }
                else
                {
                    //а вдруг картинка имеет неверный тип
                    result.Add(item);
                }
            }

            //обработка результатов
            foreach (KeyValuePair<Rect, List<MapImage>> pair in Groups)
            {
                // The first member added to a group sets the position of that group.
                MapImage first = pair.Value.First();
                if (pair.Value.Count == 1)
                {
                    //если картинка только одна добавляем ее без группировки
                    result.Add(first);
                    first.EnableDrawLinkedObject();
                }
                else
                {
                    //если картинок больше одной создаем группу
                    var children = pair.Value.Where(o => o is IContextMenuObject).Cast<IContextMenuObject>().ToList();

                    // A caller can pass createMapGroup to build a different group object with the
                    // same arguments.
                    if (createMapGroup != null)
                        result.Add(createMapGroup(children, first.Latitude, first.Longitude, pair.Key, pair.Value.Count));
                    else
                        result.Add(new MapObjectGroup(children, first.Latitude, first.Longitude, pair.Key, pair.Value.Count));
                }
            }

            return result;
        }

        private static Rect GetGroup(Dictionary<Rect, List<MapImage>> groups, MapImage mapImage, TilePointInt point)
        {
            // The image is tested against the group keys, not the members, so an image that
            // overlaps only a later member starts a new group; the first intersecting key in
            // enumeration order wins.
            Rect mapItemRect = mapImage.GetRect(point);

            foreach (KeyValuePair<Rect, List<MapImage>> item in groups)
            {
                if (item.Key.IntersectsWith(mapItemRect))
                {
                    //попадаем в существующую группу
                    return item.Key;
                }
            }
            //создаем свою группу
            return mapItemRect;
        }

        /// <summary>
        /// Returns groups only for entries with more than one image; single images are left out.
        /// </summary>
        public static MapObjectContainer GetGroupObjects()
        {
            var result = new MapObjectContainer();
            foreach (var group in Groups)
            {
                var first = group.Value.First();
                if (group.Value.Count != 1)
                {
                    //если картинок больше одной создаем группу
                    var children = group.Value.Where(o => o is IContextMenuObject).Cast<IContextMenuObject>().ToList();
                    result.Add(new MapObjectGroup(children, first.Latitude, first.Longitude, group.Key, group.Value.Count));
                }
            }
            return result;
        }
    }
}
