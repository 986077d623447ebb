/*
 * Base for map objects edited as a list of points, with undo by snapshot. The first change in an
 * edit session copies p_points into a backup. Cancel swaps that backup back in, while
 * CancelEditing just ends the session, so the changes are kept and the next change takes a fresh
 * snapshot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Wpf.Engine;

namespace GALVETIX.Map.Wpf.UI.GpsMonitoring
{
	public abstract class EditablePointSet : IEditable
	{
		private bool m_editing;

		private List<GeoPoint> m_backup;

		protected List<GeoPoint> p_points;

		private Action action;

		public bool IsInEditMode { get; set; }

		Action IEditable.AddToRenderer()
		{
			return action;
		}

		internal void InitAddToRenderer(Action action)
		{
			this.action = action;
		}

		public void LeftButtonMouseUp(GeoPoint pt)
		{
			BackupIfNeeded();
			p_points.Add(pt);
		}

		/// <summary>
		/// Removes the last point; on an empty list it still starts a session but removes nothing.
		/// </summary>
		public void RightButtonMouseClick()
		{
			BackupIfNeeded();
			if (p_points.Count > 0)
			{
				p_points.RemoveAt(p_points.Count - 1);
			}
		}

		public virtual void MoveCenter(GeoPoint offset)
		{
			BackupIfNeeded();
		}

		/// <summary>
		/// from must be a valid index into p_points.
		/// </summary>
		public virtual void MovePoint(int from, GeoPoint offset)
		{
			BackupIfNeeded();
			p_points[from] = p_points[from].Add(offset);
		}

		public virtual void Cancel()
		{
			if (m_editing)
			{
				p_points = m_backup;
			}
			CancelEditing();
			m_backup = null;
		}

		public void CancelEditing()
		{
			m_editing = false;
		}

		/// <summary>
		/// Returns the live list, so callers see later edits and can change it.
		/// </summary>
		public List<GeoPoint> GetPoints()
		{
			return p_points;
		}

		/// <summary>
		/// The snapshot is a new list, so Add and RemoveAt on p_points leave it unchanged.
		/// </summary>
		private void BackupIfNeeded()
		{
			if (!m_editing)
			{
				m_backup = (from p in p_points
					select p).ToList();
				m_editing = true;
			}
		}

		public abstract GeoPoint GetCenter();

		public abstract void CreateEditingObject(Func<bool> beforeSave, Action beforeCancel, IPointSet pointSet = null);

		public void LeftButtonMouseClick(GeoPoint pt)
		{
		}

		public void LeftButtonMouseClick(GeoPoint pt, Guid model2DGuid)
		{
		}
	}
}
