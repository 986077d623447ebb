/*
 * Editing session that places a custom object by clicking. Each left click on the map remembers
 * the point, and a successful Save publishes its latitude and longitude. The point starts at 0,0,
 * so saving without a click yields those coordinates.
 */
using System;
using GALVETIX.Map.Common.Geometric;

namespace GALVETIX.Map.Wpf.UI.GpsMonitoring
{
	public class EditingCustomObj : EditingObject
	{
		public object m_customObj;

		public GeoPoint m_point = new GeoPoint(0.0, 0.0);

		public double Latitude { get; private set; }

		public double Longitude { get; private set; }

		public EditingCustomObj(object customObj, IEditable mapObj, Func<bool> beforeSave, Action beforeCancel)
			: base(mapObj, beforeSave, beforeCancel)
		{
			m_customObj = customObj;
		}

		public override void LeftButtonMouseClick(GeoPoint pt)
		{
			base.LeftButtonMouseClick(pt);
			m_point = pt;
		}

		public override void LeftButtonMouseClick(GeoPoint pt, Guid model2DGuid)
		{
			base.LeftButtonMouseClick(pt);
			m_point = pt;
		}

		public override bool Save()
		{
			if (base.Save())
			{
				Latitude = m_point.Latitude;
				Longitude = m_point.Longitude;
				m_mapObj.CancelEditing();
				return true;
			}
			return false;
		}
	}
}
