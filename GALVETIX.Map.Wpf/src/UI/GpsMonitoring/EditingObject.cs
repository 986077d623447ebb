/*
 * Base editing session that forwards mouse input and move requests to an IEditable map object and
 * brackets it with save and cancel callbacks. Creating it with a map object switches that object
 * into edit mode, and Save or Cancel switches it back. The second constructor has no map object,
 * so the null-checked forwards do nothing.
 */
using System;
using GALVETIX.Map.Common.Geometric;

namespace GALVETIX.Map.Wpf.UI.GpsMonitoring
{
	public abstract class EditingObject
	{
		public IEditable m_mapObj;

		private Func<bool> m_beforeSave;

		private Action m_beforeCancel;

		public EditingObject(IEditable mapObj, Func<bool> beforeSave, Action beforeCancel)
		{
			m_mapObj = mapObj;
			m_mapObj.IsInEditMode = true;
			m_beforeSave = beforeSave;
			m_beforeCancel = beforeCancel;
		}

		public EditingObject(Func<bool> beforeSave, Action beforeCancel)
		{
			m_beforeSave = beforeSave;
			m_beforeCancel = beforeCancel;
		}

		public virtual void LeftButtonMouseClick(GeoPoint pt)
		{
			m_mapObj?.LeftButtonMouseClick(pt);
		}

		public virtual void LeftButtonMouseClick(GeoPoint pt, Guid model2DGuid)
		{
			m_mapObj?.LeftButtonMouseClick(pt, model2DGuid);
		}

		public virtual void LeftButtonMouseUp(GeoPoint pt)
		{
			m_mapObj?.LeftButtonMouseUp(pt);
		}

		public virtual void RightButtonMouseClick()
		{
			m_mapObj?.RightButtonMouseClick();
		}

		public virtual bool Save()
		{
			// Save succeeds only when a beforeSave delegate exists and returns true; otherwise
			// edit mode stays on and false is returned.
			if (m_beforeSave != null && m_beforeSave())
			{
				if (m_mapObj != null)
				{
					m_mapObj.IsInEditMode = false;
				}
				return true;
			}
			return false;
		}

		public virtual void Cancel()
		{
			// beforeCancel runs before the map object restores its state.
			m_beforeCancel?.Invoke();
			if (m_mapObj != null)
			{
				m_mapObj.IsInEditMode = false;
				m_mapObj.Cancel();
			}
		}

		public virtual void MoveCenter(GeoPoint offset)
		{
			m_mapObj.MoveCenter(offset);
		}

		public virtual void MovePoint(int from, GeoPoint offset)
		{
			m_mapObj.MovePoint(from, offset);
		}
	}
}
