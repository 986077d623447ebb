/*
 * Defines an editable map marker that draws an image at one geographic position and carries the
 * server-side object it stands for. Edits move that single position. The first edit in a session
 * backs up the starting position, and Cancel restores it to this marker and to any linked object.
 * CreateEditingObject wraps the marker in an editing object and hands it to the shared
 * EditingProvider, which ends any other session in progress.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Objects;
using GALVETIX.Map.Wpf.Engine;
using GALVETIX.Map.Wpf.GpsMonitoring;
using GALVETIX.Map.Wpf.Properties;
using GALVETIX.Map.Wpf.UI.GpsMonitoring.MapWidget;
using GALVETIX.Map.Wpf.UI.GpsMonitoring.MapWidget.Map2D;

namespace GALVETIX.Map.Wpf.UI.GpsMonitoring
{
    /// <summary>
    /// интерфейс обсервера
    /// </summary>
    public interface IMapCustomObserver
    {
        object ServerObject { get; }
        MapCustomObj MapObject { get; set; }
    }

    public class MapCustomObj : MapImage, IEditable, IContextMenuObject
    {
        #region IMapCustomObserver

        public object ServerObject { get; private set; }
        /// <summary>
        /// The caption is whatever the server object's ToString returns.
        /// </summary>
        public string Caption { get { return ServerObject.ToString(); } }

        public ImageSource Icon
        {
            get
            {
                return m_image;
            }
        }

        /// <summary>
        /// Only ObjectPolygon server objects give an ID; every other type gives -1.
        /// </summary>
        public int ServerObjectID
        {
            get
            {
                if (ServerObject is ObjectPolygon)
                {
                    return (ServerObject as ObjectPolygon).ID;
                }
                return -1;
            }
        }


        /// <summary>
        /// Builds three labeled lines (caption, longitude, latitude), each ended by CRLF, using the
        /// coordinate strings exactly as passed.
        /// </summary>
        public string GetTooltip(string Longitude, string Latitude)
        {
            return Resources.txtMap_Caption + Caption + "\r\n" + Resources.txtMap_Longitude + Longitude
                + "\r\n" + Resources.txtMap_Latitude + Latitude + "\r\n";
        }

        #endregion

        /// <summary>
        /// Режим редактирования
        /// </summary>
        public bool IsInEditMode { get; set; }

        public MapCustomObj(object mapObject, ImageSource image, double latitude, double longitude)
            : base(image, latitude, longitude)
        {
            ServerObject = mapObject;
        }

        /// <summary>
        /// Fixed drawing level used by the base class when ordering this marker among other
        /// objects.
        /// </summary>
        protected override double GetDrawLevel()
        {
            return 0.1;
        }


        /// <summary>
        /// After a settings change the linked object, if any, follows the ShowNames setting, and
        /// the marker itself is set to be shown.
        /// </summary>
        public override void OnSettingsChanged(Map2DContext wgt)
        {
            base.OnSettingsChanged(wgt);
            if (LinkedObject != null)
            {
                LinkedObject.ShowOnMap = wgt.CurrentSettings.ShowNames;
            }
            ShowOnMap = true;
            if (!ShowOnMap)
            {
                if (LinkedObject != null)
                {
                    LinkedObject.ShowOnMap = false;
                }
            }
        }

        #region IEditable

        public void LeftButtonMouseClick(GeoPoint pt)
        {
            // Backing up before the first update means Cancel can return to where the marker was
            // before the edit began.
            BackupIfNeeded();
            Update(pt.Latitude, pt.Longitude);
        }

        public void LeftButtonMouseUp(GeoPoint pt)
        {
        }

        public void RightButtonMouseClick()
        {
        }

        /// <summary>
        /// Отменить все изменения объекта
        /// </summary>
        public virtual void Cancel()
        {
            // Ends the session first, so the next edit takes a fresh backup; without a backup, for
            // example when nothing was edited, the position is left as it is.
            CancelEditing();
            if (m_backup != null)
            {
                Update(m_backup.Latitude, m_backup.Longitude);
                LinkedObject?.Update(m_backup.Latitude, m_backup.Longitude);
            }
            m_backup = null;
        }

        public void CancelEditing()
        {
            m_editing = false;
        }

        public GeoPoint GetCenter()
        {
            return new GeoPoint(Latitude, Longitude);
        }

        /// <summary>
        /// A marker has one point, so index 0 is its only valid vertex.
        /// </summary>
        public List<GeoPoint> GetPoints()
        {
            return new List<GeoPoint>() 
            {
                new GeoPoint(Latitude, Longitude) 
            };
        }

        public void MoveCenter(GeoPoint offset)
        {
            Update(Latitude + offset.Latitude, Longitude + offset.Longitude);
        }

        /// <summary>
        /// The index is ignored, because the marker's single position is the only point that can
        /// move.
        /// </summary>
        public void MovePoint(int from, GeoPoint offset)
        {
            Update(Latitude + offset.Latitude, Longitude + offset.Longitude);
        }

        protected bool m_editing = false;
        protected GeoPoint m_backup;
        /// <summary>
        /// Only the first call in a session stores a backup; later calls keep it until
        /// CancelEditing clears the flag.
        /// </summary>
        protected virtual void BackupIfNeeded()
        {
            if (!m_editing)
            {
                m_backup = new GeoPoint(Latitude, Longitude);
                m_editing = true;
            }
        }


        /// <summary>
        /// Does the same as the single-argument LeftButtonMouseClick: backs up once, then moves the
        /// marker to the clicked point.
        /// </summary>
        public void LeftButtonMouseClick(GeoPoint pt, System.Guid model2DGuid)
        {
            BackupIfNeeded();
            Update(pt.Latitude, pt.Longitude);
        }


        #endregion

        public virtual void CreateEditingObject(Func<bool> beforeSave, Action beforeCancel, IPointSet set = null)
        {
            // Assigning through the provider cancels any other object being edited, unless it
            // edits this same marker.
            EditingProvider.Instance.EditingObject = new EditingCustomObj(ServerObject, this, beforeSave, beforeCancel);
        }

        /// <summary>
        /// Returns the action stored by InitAddToRenderer, or null if it was never set.
        /// </summary>
        public Action AddToRenderer()
        {
            return action;
        }
        Action action;
        internal void InitAddToRenderer(Action action)
        {
            this.action = action;
        }
    }
}
