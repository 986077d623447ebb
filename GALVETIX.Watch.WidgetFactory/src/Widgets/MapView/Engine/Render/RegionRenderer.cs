/*
 * Keeps an ordered list of map regions, draws the visible ones and answers hit tests and selection
 * for them. List order is draw order, so moving a region to the end paints it last, on top, and
 * selecting a region does this. Adding, removing and reordering lock the region list and set
 * HasChanges so the map redraws; a property change on any added region does the same through one
 * shared handler. Hit tests only see regions that the latest OnDraw actually drew.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using GALVETIX.AppFramework.UICore;
using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Wpf.Engine;
using GALVETIX.Lock;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MapObjects.Regions;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.Render
{
	public class RegionRenderer<TDataRegion> : Renderer, IElectiveObjectsRenderer<TDataRegion, IMapRegion>, IRenderPerfMon
		where TDataRegion : GALVETIX.Watch.Objects.Commands.MonitoringMap.IRegion
	{
		private List<IMapRegion> m_regions = new List<IMapRegion>();
		/// <summary>
		/// Rebuilt by each OnDraw with the regions whose Draw returned true, and read by
		/// GetObjectsUnderPoint so hits match what was last painted.
		/// </summary>
		private List<IMapRegion> m_lastDrawedRegions;

		private IMapRegion m_selected;

		public IMapRegion Selected
		{
			get => m_selected;
			set
			{
				if (!ReferenceEquals(m_selected, value))
				{
					if (m_selected != null)
						m_selected.IsSelected = false;

					m_selected = value;

					if (m_selected != null)
						m_selected.IsSelected = true;

					// Moves the new selection to the end of the list so it is drawn above
					// overlapping regions.
					BringToFront(m_selected);

					HasChanges = true;

					OnPropertyChanged(nameof(Selected));
				}
			}
		}

		public IEnumerable<IMapRegion> MapObjects => m_regions.AsReadOnly();

		IEnumerable IElective.MapObjects => this.MapObjects;

		object IElective.Selected
		{
			get => Selected;
			set
			{
				if (!ReferenceEquals(Selected, value as IMapRegion))
				{
					Selected = value as IMapRegion;
					HasChanges = true;
				}
			}
		}

		private bool m_enabled;

		public bool Enabled
		{
			get => m_enabled;
			set
			{
				if (m_enabled != value)
				{
					m_enabled = value;
					HasChanges = true;
					OnPropertyChanged(nameof(Enabled));
				}
			}
		}

    public RegionRenderer()
		{
			m_lastDrawedRegions = new List<IMapRegion>();
		}

		public bool Add(IMapRegion mapRegion)
		{
			using (LockManager.Lock(m_regions))
			{
				m_regions.Add(mapRegion);
				// Unsubscribing first keeps one handler when the same region is added twice,
				// though the list then holds it twice.
				mapRegion.PropertyChanged -= RegionOnPropertyChanged;
				mapRegion.PropertyChanged += RegionOnPropertyChanged;
				return HasChanges = true;
			}
		}

		public IEnumerable<IMapRegion> GetObjectsUnderPoint(Point point)
		{
			// The lock on m_regions also guards m_lastDrawedRegions, which OnDraw rewrites under
			// it; as this is an iterator, the lock is taken when enumeration starts and released
			// when it finishes or is disposed.
			using(LockManager.Lock(m_regions))
			foreach (var region in m_lastDrawedRegions)
			{
				if (region.ContainsPoint(point))
					yield return region;
			}
		}

		public IMapRegion GetObjectWithData(TDataRegion obj)
		{
			using (LockManager.Lock(m_regions))
				return m_regions.FirstOrDefault(x => x.Object.Equals(obj));
		}

		#region Implementation of IObjectsRenderer
		IEnumerable IObjectsRenderer.GetObjectsUnderPoint(Point point)
		{
			return GetObjectsUnderPoint(point);
		}

		#endregion

		public bool BringToFront(IMapRegion obj)
		{
			using (LockManager.Lock(m_regions))
				if (m_regions.Remove(obj))
				{
					m_regions.Add(obj);
					HasChanges = true;
					return true;
				}
			return false;
		}

		public bool BringToFront(object obj)
		{
			var region = obj as IMapRegion;
			return region != null && BringToFront(region);
		}

		public bool Remove(IMapRegion mapRegion)
		{
			using (LockManager.Lock(m_regions))
			{
				if(mapRegion != null)
					mapRegion.PropertyChanged -= RegionOnPropertyChanged;
				var res = m_regions.Remove(mapRegion);
				// HasChanges is raised only when a region was really removed.
				if (res && !HasChanges)
					HasChanges = true;
				return res;
			}
		}

		public bool RemoveObjectWidthData(object tData)
		{
			using (LockManager.Lock(m_regions))
			{
				var FieldChanged = false;
				// The ToList snapshot lets regions be removed from m_regions while looping over
				// the matches.
				foreach (var region in m_regions.Where(x => x.ContainsObject(tData)).ToList())
				{
					region.PropertyChanged -= RegionOnPropertyChanged;
					if (m_regions.Remove(region))
						FieldChanged = true;
				}
				if (FieldChanged && !HasChanges)
					HasChanges = true;
				return FieldChanged;
			}
		}

		#region Overrides of Renderer
		public override void OnDraw(MapRender mapRender, DrawingContext drawingContext, object wgt = null)
		{
			DpiScale dpiScale;
			if (wgt is Widget widget)
				dpiScale = VisualTreeHelper.GetDpi(widget);
			else
				dpiScale = new DpiScale(96, 96);

			var mapRect = GetVisibleGeoRects(mapRender);
			using (LockManager.Lock(m_regions))
			{
			// A region is drawn if it is not hidden, has both a position and bounds, and either
			// its position lies inside a visible rectangle or its bounds intersect one.
			var regions = m_regions
				.Where(x => !x.IsHidden
					&& x.Geo != null
					&& x.GeoRect.HasValue
					&& (mapRect.Any(y => y.Contains(x.Geo.Longitude, x.Geo.Latitude))
							|| mapRect.Any(y => y.IntersectsWith(x.GeoRect.Value))))
				.ToList();

			// While disabled, only regions in edit mode are still drawn.
			if (!Enabled)
				regions = regions.Where(x => x.IsInEditMode).ToList();

			m_lastDrawedRegions.Clear();

			foreach (var region in regions)
			{
				TilePointInt point = mapRender.GeoToPoint(region.Geo);
				// A region whose Draw returns false is painted over by nothing and cannot be hit
				// by GetObjectsUnderPoint.
				if (region.Draw(mapRender, drawingContext, point, dpiScale))
					m_lastDrawedRegions.Add(region);
			}

			// Regions without a position never reach Draw, so their Changed flag is cleared here
			// instead.
			foreach (var region in m_regions.Where(x => x.Geo == null))
				region.Changed = false;
			}
		}

		public Rect DrawDebug(DrawingContext dc, Point point, Brush background, Brush foreground, Typeface font,
			double dpi)
		{
			return Rect.Empty;
		}
		#endregion


		private void RegionOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			HasChanges = true;
		}
	}
}
