/*
 * Edits the points of a polygon or polyline on a working copy. Clicks add a point, right-clicks
 * remove the last one, and drags move one vertex or the whole shape. Each move goes both to the
 * map object being drawn and to the copy. Save writes the copy's points back into the original and
 * saves it, but only when the base class's save check passes. checkPoint and StopMoving set and
 * clear the index of the vertex a later Move call drags.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Objects;
using GALVETIX.Map.Wpf.Engine;

namespace GALVETIX.Map.Wpf.UI.GpsMonitoring
{
    /// <summary>
    /// Редактирование полигонов и полилиний
    /// </summary>
    public class EditingPointSet : EditingObject
    {
        #region fields and properties

        /// <summary>
        /// The original set; it stays untouched until Save copies the edited points into it.
        /// </summary>
        private IPointSet m_obj;

        /// <summary>
        /// Копия редактируемого объекта
        /// </summary>
        public IPointSet m_tmp;

        /// <summary>
        /// Для крепления доп объекта.
        /// </summary>
        public object m_customObj;

        /// <summary>
        /// When true and the map object's center is defined, Move drags the whole shape instead of
        /// one vertex.
        /// </summary>
        private bool m_movingCenter = false;
        /// <summary>
        /// Index of the vertex being dragged, or null when no vertex is held.
        /// </summary>
        private int? m_movingPoint = null;

        #endregion

        public EditingPointSet(IPointSet obj, IEditable mapObj, 
            // функции при сохранении и отмене
            Func<bool> beforeSave, Action beforeCancel,
            // дополнительный объект
            object customObject) : base(mapObj, beforeSave, beforeCancel)
        {
            m_obj = obj;
            // All edits go to this copy, so leaving without Save leaves the original points
            // unchanged.
            m_tmp = obj.Copy();
            m_customObj = customObject;
        }

        public override void LeftButtonMouseUp(GeoPoint pt)
        {
            base.LeftButtonMouseUp(pt);
            // Contains uses MapPoint's equality, so a click on a point that is already in the list
            // adds nothing.
            if (!m_tmp.Points.Contains(new MapPoint(pt.Latitude, pt.Longitude)))
                m_tmp.Points.Add(new MapPoint(pt.Latitude, pt.Longitude));
        }

        public override void RightButtonMouseClick()
        {
            base.RightButtonMouseClick();
            // On an empty list the right-click does nothing.
            if (m_tmp.Points.Count > 0)
                m_tmp.Points.RemoveAt(m_tmp.Points.Count - 1);
        }

        public override void MoveCenter(GeoPoint offset)
        {
            m_mapObj.MoveCenter(offset);
            // Each point is shifted by the same latitude and longitude offset, so the shape keeps
            // its form.
            for (int i = 0; i < m_tmp.Points.Count; i++)
                m_tmp.Points[i] = new MapPoint(
                    m_tmp.Points[i].Latitude + offset.Latitude,
                    m_tmp.Points[i].Longitude + offset.Longitude);
        }

        public override void MovePoint(int from, GeoPoint offset)
        {
            m_mapObj.MovePoint(from, offset);
            m_tmp.Points[from] = new MapPoint(
                m_tmp.Points[from].Latitude + offset.Latitude,
                m_tmp.Points[from].Longitude + offset.Longitude);
        }

        public override bool Save()
        {
            if (base.Save())
            {
                // Clears the original and refills it in order from the copy, instead of assigning
                // the copy's list to it.
                m_obj.Points.Clear();
                foreach (MapPoint pt in m_tmp.Points)
                    m_obj.Points.Add(pt);
                m_obj.Save();
                return true;
            }
            return false;
        }

        protected double GetPointDiameter()
        {
            return 8.0;
        }

        public void StopMoving()
        {
            m_movingCenter = false;
            m_movingPoint = null;
        }

        /// <summary>
        /// True when the screen point falls in a 5-pixel square, 2.5 pixels each way, around the
        /// map object's center.
        /// </summary>
        bool isCenter(MapRender mapRender, Point pt)
        {
            GeoPoint center = m_mapObj.GetCenter();
            return IsPoint(mapRender, center, pt, 2.5);
        }

        /// <summary>
        /// Holds the first vertex whose square contains the screen point; if none does, the held
        /// index is left as it was.
        /// </summary>
        void checkPoint(MapRender mapRender, Point pt)
        {
            List<GeoPoint> points = m_mapObj.GetPoints();
            foreach (GeoPoint geopt in points)
            {
                if (IsPoint(mapRender, geopt, pt, GetPointDiameter() / 2))
                {
                    // IndexOf returns the first equal point, so when two vertices coincide the
                    // earlier one is the one dragged.
                    m_movingPoint = points.IndexOf(geopt);
                    return;
                }
            }
        }

        public void Move(MapRender mapRender, Point pt)
        {
            Func<GeoPoint, GeoPoint> calcOffset = (from) =>
            {
                // The offset is the cursor's geographic position minus the current position, so
                // adding it puts the dragged point right under the cursor.
                return mapRender.PointToGeo(pt).Subract(from);
            };

            GeoPoint center = m_mapObj.GetCenter();
            // Dragging the center wins over dragging a vertex; the method returns early so it
            // never moves both.
            if (m_movingCenter && center.IsDefined)
            {
                MoveCenter(calcOffset(center));
                return;
            }
            if (m_movingPoint.HasValue)
            {
                GeoPoint geopt = m_mapObj.GetPoints()[m_movingPoint.Value];
                MovePoint(m_movingPoint.Value, calcOffset(geopt));
            }
        }

        bool IsPoint(MapRender mapRender, GeoPoint geoPt, Point pt2, double offset)
        {
            if (geoPt.IsDefined)
            {
                var pt = mapRender.GeoToPoint(geoPt).ToPoint();
                // Builds a square of side 2 × offset centered on the projected point; with offset
                // 4 (half of the 8-pixel diameter) it is 8 × 8 pixels.
                Rect rect = new Rect(pt.X - offset, pt.Y - offset, 2 * offset, 2 * offset);
                return rect.Contains(pt2);
            }
            // An undefined geographic point never matches.
            return false;           
        }
    }
}
