/*
 * Keeps an ordered list of map objects, draws the visible ones, and, when the map config enables
 * grouping, merges objects whose screen rects overlap into group objects for the current zoom.
 * Add, Remove and BringToFront change the list under its lock and set HasChanges. List order is
 * draw order, so the last object is painted on top. OnDraw takes either the raw list or the
 * grouped list for the zoom, refreshes screen rects, draws, and records m_lastDrawedObjects, which
 * hit testing, group lookup and label queries read. The per-zoom cache is cleared when objects are
 * added or removed, or when an object or a drawn group raises PropertyChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using DevExpress.Xpf.Grid;
using GALVETIX.AppFramework.UICore;
using GALVETIX.Lock;
using GALVETIX.Map.Common;
using GALVETIX.Map.Common.Tiles;
using GALVETIX.Map.Wpf.Engine;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Console.Map;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MapObjects;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.Render
{
	public class ObjectsRenderer<TMapObject, TDataObject> : Renderer, IElectiveObjectsRenderer<TDataObject, TMapObject>, IElectiveObjectsRenderer, IObjectsRenderer, IElective, IObjectsRenderer<TDataObject, TMapObject>, IElective<TMapObject>, ILabeledRenderer, IRenderPerfMon where TMapObject : class, IMapRenderableObject<TDataObject>, ISelectableObject
	{
		private readonly MapConfig m_mapConfig;

		/// <summary>
		/// Factory the grouping pass calls whenever two ungrouped objects are merged into a new
		/// group.
		/// </summary>
		private readonly Func<IMapGroupedObject<TDataObject>> m_createGroup;

		/// <summary>
		/// Objects painted by the most recent OnDraw, in paint order, with groups in place of their
		/// members; null until the first draw.
		/// </summary>
		private List<TMapObject> m_lastDrawedObjects;

		private TMapObject m_selected;

		public TMapObject Selected
		{
			get
			{
				return m_selected;
			}
			set
			{
				// Acts only on a real change: Equals is used when something is already selected,
				// otherwise only a non-null value counts, so assigning the current selection again
				// does nothing.
				if ((m_selected != null && !m_selected.Equals(value)) || (m_selected == null && value != null))
				{
					if (m_selected != null)
					{
						m_selected.IsSelected = false;
					}
					m_selected = value;
					if (m_selected != null)
					{
						m_selected.IsSelected = true;
					}
					// Moving the selection to the end of m_objects paints it last, on top of its
					// neighbours; with null nothing moves.
					BringToFront(m_selected);
					HasChanges = true;
					OnPropertyChanged();
				}
			}
		}

		object IElective.Selected
		{
			get
			{
				return Selected;
			}
			set
			{
				// A value that is not a TMapObject becomes null and clears the selection.
				TMapObject mapObject = value as TMapObject;
				if (Selected != mapObject)
				{
					Selected = mapObject;
					HasChanges = true;
				}
			}
		}

		public IEnumerable<TMapObject> MapObjects => m_objects.AsReadOnly();

		IEnumerable IElective.MapObjects => MapObjects;

		IEnumerable<ILabeledObject> ILabeledRenderer.LastDrawnMapObjects => m_lastDrawedObjects.OfType<ILabeledObject>();

		private List<TMapObject> m_objects = new List<TMapObject>();

		/// <summary>
		/// Grouped result per zoom level, read by GetCachedGroup as the previous grouping so that
		/// matching groups can be reused.
		/// </summary>
		private Dictionary<int, List<TMapObject>> m_zoomGroupedCache = new Dictionary<int, List<TMapObject>>();

		public ObjectsRenderer(MapConfig mapConfig, Func<IMapGroupedObject<TDataObject>> createGroup)
		{
			m_mapConfig = mapConfig;
			m_createGroup = createGroup;
			// Only these two settings change how grouping comes out, so only they request a
			// redraw.
			m_mapConfig.PropertyChanged += delegate(object _, PropertyChangedEventArgs args)
			{
				if ((args.PropertyName ?? "").Equals("EnableGroupping") || (args.PropertyName ?? "").Equals("GroupOverlapPercent"))
				{
					HasChanges = true;
				}
			};
		}

		public bool Add(TMapObject o)
		{
			LockManager.LockItem lockItem = m_objects.Lock();
			try
			{
				// Removing first makes Add repeatable: an object already present moves to the end
				// (top) and its handler is not subscribed twice.
				Remove(o);
				((INotifyPropertyChanged)o).PropertyChanged += DeviceOnPropertyChanged;
				m_objects.Add(o);
			}
			finally
			{
				lockItem.Dispose();
			}
			lockItem = m_zoomGroupedCache.Lock();
			try
			{
				m_zoomGroupedCache.Clear();
			}
			finally
			{
				lockItem.Dispose();
			}
			// Always returns true and flags a redraw.
			return HasChanges = true;
		}

		public bool Remove(TMapObject obj)
		{
			LockManager.LockItem lockItem = m_objects.Lock();
			bool result;
			try
			{
				if (obj != null)
				{
					((INotifyPropertyChanged)obj).PropertyChanged -= DeviceOnPropertyChanged;
				}
				// A failed removal leaves HasChanges as it was.
				result = m_objects.Remove(obj);
				if (result)
				{
					HasChanges = true;
				}
			}
			finally
			{
				lockItem.Dispose();
			}
			if (result)
			{
				lockItem = m_zoomGroupedCache.Lock();
				try
				{
					m_zoomGroupedCache.Clear();
				}
				finally
				{
					lockItem.Dispose();
				}
			}
			return result;
		}

		public void RemoveObjectWidthData(TDataObject data)
		{
			using (m_objects.Lock())
			{
				// Matches the wrapped data by Equals; when nothing matches, obj is null and Remove
				// finds nothing, so no change is flagged.
				TMapObject obj = m_objects.FirstOrDefault((TMapObject x) => x.Object.Equals(data));
				Remove(obj);
			}
		}

		public void RemoveObjects(IEnumerable<TMapObject> objects)
		{
			using (m_objects.Lock())
			{
				bool changed = false;
				// changed becomes true for any non-empty input, whether or not each item was in
				// the list.
				foreach (TMapObject current in objects)
				{
					m_objects.Remove(current);
					((INotifyPropertyChanged)current).PropertyChanged -= DeviceOnPropertyChanged;
					changed = true;
				}
				if (changed)
				{
					HasChanges = true;
				}
			}
		}

		public bool ContainsObject(TMapObject obj)
		{
			using (m_objects.Lock())
			{
				return m_objects.Contains(obj);
			}
		}

		public bool ContainsObjectWithData(TDataObject data)
		{
			using (m_objects.Lock())
			{
				// Compares by reference, unlike RemoveObjectWidthData, which uses Equals.
				return m_objects.FirstOrDefault((TMapObject x) => (object)x.Object == (object)data) != null;
			}
		}

		public TMapObject GetObjectWithData(TDataObject data)
		{
			using (m_objects.Lock())
			{
				return m_objects.FirstOrDefault((TMapObject x) => (object)x.Object == (object)data);
			}
		}

		public TMapObject GetObjectWithData(Func<TMapObject, bool> predicate)
		{
			using (m_objects.Lock())
			{
				return m_objects.FirstOrDefault(predicate);
			}
		}

		/// <summary>
		/// Hit-tests against the rects from the last draw, so the results include groups and
		/// reflect the screen, not the current m_objects. As an iterator, the lock is entered only
		/// when enumeration begins and released when it ends or the enumerator is disposed.
		/// </summary>
		public IEnumerable<TMapObject> GetObjectsUnderPoint(Point point)
		{
			using (m_objects.Lock())
			{
				if (m_lastDrawedObjects != null)
				{
					foreach (TMapObject current in m_lastDrawedObjects)
					{
						if (current.Rect.Contains(point))
						{
							yield return current;
						}
					}
				}
			}
		}

		IEnumerable IObjectsRenderer.GetObjectsUnderPoint(Point point)
		{
			return GetObjectsUnderPoint(point);
		}

		public IMapGroupedObject<TDataObject> GetGroupedObjectFor(TMapObject mapObject)
		{
			// Reads the field once, so a draw that replaces it cannot swap the list in the middle
			// of the query.
			List<TMapObject> lastDrawedObjects = m_lastDrawedObjects;
			if (lastDrawedObjects == null)
			{
				return null;
			}
			return (from x in lastDrawedObjects.OfType<IMapGroupedObject<TDataObject>>()
				where x.Objects.Contains(mapObject)
				select x).FirstOrDefault();
		}

		public List<TMapObject> GetCopy()
		{
			using (m_objects.Lock())
			{
				return m_objects.ToList();
			}
		}

		/// <summary>
		/// Removing and re-adding puts obj at the end, so it is painted last; returns false when
		/// obj is not in the list.
		/// </summary>
		public bool BringToFront(TMapObject obj)
		{
			using (m_objects.Lock())
			{
				if (m_objects.Remove(obj))
				{
					m_objects.Add(obj);
					HasChanges = true;
					return true;
				}
				return false;
			}
		}

		public bool BringToFront(object obj)
		{
			TMapObject mapObject = obj as TMapObject;
			return mapObject != null && BringToFront(mapObject);
		}

		public override void OnDraw(MapRender mapRender, DrawingContext drawingContext, object wgt = null)
		{
			// Falls back to 96 DPI, a scale of 1.0, when no Widget is passed.
			DpiScale dpi;
			Widget widget = wgt as Widget;
			if (widget != null)
			{
				dpi = VisualTreeHelper.GetDpi(widget);
			}
			else
			{
				dpi = new DpiScale(96.0, 96.0);
			}
			List<Rect> visibleGeoRects = GetVisibleGeoRects(mapRender);
			// Screen viewport used to cull groups. Its origin sits one pixel past any positive
			// left or top border: LeftBorderX 10 gives x 11, and 0 gives 0. Its size is the map
			// control's size.
			Rect mapRenderRect = new Rect(((MapRenderBase)mapRender).Centre.LeftBorderX > 0.0 ? (((MapRenderBase)mapRender).Centre.LeftBorderX + 1.0) : 0.0, ((MapRenderBase)mapRender).Centre.TopBorderY > 0.0 ? (((MapRenderBase)mapRender).Centre.TopBorderY + 1.0) : 0.0, ((FrameworkElement)mapRender.MapControl).ActualWidth, ((FrameworkElement)mapRender.MapControl).ActualHeight);
			using (m_objects.Lock())
			{
				// With grouping on, the list may hold groups in place of their members, and hidden
				// or geo-less objects are already left out.
				List<TMapObject> enumerable = (m_mapConfig.EnableGroupping ? GetCachedGroup(((MapRenderBase)mapRender).Zoom, dpi) : m_objects);
				List<TMapObject> list = new List<TMapObject>();
				foreach (TMapObject current in enumerable)
				{
					if (current.IsHidden)
					{
						continue;
					}
					// Members are positioned first because the group's rect is derived from them,
					// so the group itself gets a default point. Groups are culled against the
					// screen rect, and single objects against the geographic rects.
					if (current is IMapGroupedObject<TDataObject> mapGroupedObject)
					{
						foreach (IMapRenderableObject<TDataObject> objectRenderer2 in mapGroupedObject.Objects)
						{
							objectRenderer2.UpdateRect(((MapRenderBase)mapRender).GeoToPoint(objectRenderer2.Geo).ToPoint(), dpi);
						}
						mapGroupedObject.UpdateRect(default(Point), dpi);
						if (mapGroupedObject.Rect.IntersectsWith(mapRenderRect))
						{
							list.Add((TMapObject)(object)mapGroupedObject);
						}
					}
					else if (current.Geo != null && visibleGeoRects.Any((Rect x) => x.Contains(current.Geo.Longitude, current.Geo.Latitude)))
					{
						// A single object is kept only when its Geo lies inside one of the visible
						// geographic rects (longitude as X, latitude as Y).
						current.UpdateRect(((MapRenderBase)mapRender).GeoToPoint(current.Geo).ToPoint(), dpi);
						list.Add(current);
					}
				}
				// Groups that leave the screen unsubscribe and newly shown groups subscribe, so a
				// change inside a visible group clears the cache and redraws.
				if (m_lastDrawedObjects != null)
				{
					IEnumerable<TMapObject> enumerable2 = m_lastDrawedObjects.Except(list);
					IEnumerable<TMapObject> enumerable3 = list.Except(m_lastDrawedObjects);
					foreach (TMapObject item in enumerable2)
					{
						if (item is IMapGroupedObject<TDataObject>)
						{
							item.PropertyChanged -= GroupOnPropertyChanged;
						}
					}
					foreach (TMapObject item2 in enumerable3)
					{
						if (item2 is IMapGroupedObject<TDataObject>)
						{
							item2.PropertyChanged += GroupOnPropertyChanged;
						}
					}
				}
				// Rebuilt in paint order; later items paint over earlier ones.
				m_lastDrawedObjects = new List<TMapObject>();
				foreach (TMapObject item3 in list)
				{
					item3.Draw(drawingContext, item3.Point, dpi);
					m_lastDrawedObjects.Add(item3);
				}
			}
		}

		/// <summary>
		/// Draws nothing and reports an empty area.
		/// </summary>
		public Rect DrawDebug(DrawingContext dc, Point point, Brush background, Brush foreground, Typeface font, double dpi)
		{
			return Rect.Empty;
		}

		/// <summary>
		/// Runs merge passes until a pass merges nothing or 11 merging passes have run. After each
		/// pass every group's rect is recomputed from its members' projected points, so a grown
		/// group can absorb more neighbours in the next pass.
		/// </summary>
		private static IEnumerable<TMapObject> Group(List<(Rect Rect, TMapObject Object)> objects, List<TMapObject> oldObjects, DpiScale dpi, Func<IMapGroupedObject<TDataObject>> createGroup, double intersectionPercent, int zoom)
		{
			int iterations = 0;
			List<(Rect Rect, TMapObject Object)> input = objects;
			while (GroupFastAndDirty(input, intersectionPercent, createGroup, out input))
			{
				for (int i = 0; i < input.Count; i++)
				{
					if (input[i].Object is IMapGroupedObject<TDataObject> mapGroupedObject)
					{
						Point point = mapGroupedObject.GetPoint((IMapRenderableObject<TDataObject> o) => GeoToPointFTest(o.Geo.Latitude, o.Geo.Longitude, zoom));
						Rect rectForPoint = mapGroupedObject.GetRectForPoint(point, dpi);
						input[i] = (rectForPoint, input[i].Object);
					}
					else if (input[i].Rect == Rect.Empty)
					{
						input[i] = (input[i].Object.GetRectForPoint(GeoToPointFTest(input[i].Object.Geo.Latitude, input[i].Object.Geo.Longitude, zoom), dpi), input[i].Object);
					}
				}
				iterations++;
				if (iterations > 10)
				{
					break;
				}
			}
			// Each group is keyed by the sum of its members' hash codes. If an old group for this
			// zoom has the same sum, the old instance is returned and keeps its identity. For
			// example, members hashing to 5 and 7 give the key 12, and an old group with key 12 is
			// reused. Unmatched new groups get EndInit.
			Dictionary<TMapObject, int> dNewObjects = new Dictionary<TMapObject, int>();
			Dictionary<int, TMapObject> dOldObjects = new Dictionary<int, TMapObject>();
			IEnumerable<IMapGroupedObject<TDataObject>> newGroups = input.Select(((Rect Rect, TMapObject Object) x) => x.Object).OfType<IMapGroupedObject<TDataObject>>();
			foreach (IMapGroupedObject<TDataObject> item in newGroups)
			{
				int hash = 0;
				foreach (IMapRenderableObject<TDataObject> @object in item.Objects)
				{
					hash += @object.GetHashCode();
				}
				dNewObjects[(TMapObject)(object)item] = hash;
			}
			if (oldObjects == null)
			{
				oldObjects = new List<TMapObject>();
			}
			IEnumerable<IMapGroupedObject<TDataObject>> oldGroups = oldObjects.OfType<IMapGroupedObject<TDataObject>>();
			foreach (IMapGroupedObject<TDataObject> item2 in oldGroups)
			{
				int hash = 0;
				foreach (IMapRenderableObject<TDataObject> object2 in item2.Objects)
				{
					hash += object2.GetHashCode();
				}
				dOldObjects[hash] = (TMapObject)(object)item2;
			}
			foreach (var re in input)
			{
				if (re.Object is IMapGroupedObject<TDataObject> mapGroupedObject2)
				{
					if (dOldObjects.ContainsKey(dNewObjects[re.Object]))
					{
						yield return dOldObjects[dNewObjects[re.Object]];
					}
					else
					{
						mapGroupedObject2.EndInit();
						yield return re.Object;
					}
				}
				else
				{
					yield return re.Object;
				}
			}
		}

		/// <summary>
		/// One greedy pass: each live entry i absorbs every later live entry j whose overlap covers
		/// at least intersectionPercent of j's area. Absorbed slots are set to default so later
		/// iterations skip them. value holds i's rect from before the inner loop, so every j is
		/// tested against that rect even after i becomes a group. res receives the survivors, and
		/// the result tells whether anything merged.
		/// </summary>
		private static bool GroupFastAndDirty(List<(Rect Rect, TMapObject Object)> data, double intersectionPercent, Func<IMapGroupedObject<TDataObject>> createGroup, out List<(Rect Rect, TMapObject Object)> res)
		{
			bool result = false;
			res = new List<(Rect Rect, TMapObject Object)>();
			var array = data.ToArray();
			for (int i = 0; i < array.Length; i++)
			{
				var obj = array[i];
				var (rect, mo) = obj;
				if (rect != default(Rect) || mo != null)
				{
					var value = array[i];
					for (int j = i + 1; j < array.Length; j++)
					{
						obj = array[j];
						(rect, mo) = obj;
						if (rect == default(Rect) && mo == null)
						{
							continue;
						}
						Rect intersection = Rect.Intersect(value.Rect, array[j].Rect);
						// The ratio divides by j's area only. For j of 10x10 and an overlap of
						// 5x10, the ratio is 50/100 = 0.5, which merges when intersectionPercent
						// is 0.5 or less.
						if (!(intersection != Rect.Empty) || !(intersection.Width * intersection.Height / (array[j].Rect.Width * array[j].Rect.Height) >= intersectionPercent))
						{
							continue;
						}
						// If i is a group, it takes j, or j's members when j is a group. If only j
						// is a group, it takes i and moves into i's slot with an empty rect.
						// Otherwise the factory makes a new group holding both.
						if (array[i].Object is IMapGroupedObject<TDataObject> mapGroupedObject)
						{
							mapGroupedObject.BeginInit();
							if (array[j].Object is IMapGroupedObject<TDataObject> mapGroupedObject2)
							{
								foreach (IMapRenderableObject<TDataObject> @object in mapGroupedObject2.Objects)
								{
									mapGroupedObject.AddObject(@object);
								}
							}
							else
							{
								mapGroupedObject.AddObject(array[j].Object);
							}
						}
						else if (array[j].Object is IMapGroupedObject<TDataObject> mapGroupedObject3)
						{
							mapGroupedObject3.BeginInit();
							mapGroupedObject3.AddObject(array[i].Object);
							array[i] = (Rect.Empty, (TMapObject)(object)mapGroupedObject3);
						}
						else
						{
							IMapGroupedObject<TDataObject> mapGroupedObject4 = createGroup();
							mapGroupedObject4.BeginInit();
							mapGroupedObject4.AddObject(array[i].Object);
							mapGroupedObject4.AddObject(array[j].Object);
							array[i] = (Rect.Empty, (TMapObject)(object)mapGroupedObject4);
						}
						array[j] = default((Rect, TMapObject));
						result = true;
					}
					res.Add(array[i]);
				}
			}
			return result;
		}

		/// <summary>
		/// Web Mercator pixel position on 256-pixel tiles scaled by 2^zoom. At zoom 1, latitude 0
		/// and longitude 0, scale is 2, x = 0.5*256*2 = 256, and the log term is 0, so y = 256: the
		/// centre of a 512-pixel world.
		/// </summary>
		private static Point GeoToPointFTest(double latitude, double longitude, int zoom)
		{
			double scale = (double)(1 << zoom);
			double sinLatitude = Math.Sin(latitude * Math.PI / 180.0);
			double x = (longitude + 180.0) / 360.0 * 256.0 * scale;
			double y = (0.5 - Math.Log((1.0 + sinLatitude) / (1.0 - sinLatitude)) / (Math.PI * 4.0)) * 256.0 * scale;
			return new Point(x, y);
		}

		/// <summary>
		/// Rects come from the projected world pixel for the zoom, so grouping does not depend on
		/// the current pan.
		/// </summary>
		private static List<(Rect Rect, TMapObject Object)> PrepareForGroup(List<TMapObject> copy, int zoom, DpiScale dpi)
		{
			List<(Rect Rect, TMapObject Object)> list = new List<(Rect Rect, TMapObject Object)>();
			foreach (TMapObject item in copy.Where((TMapObject x) => x.Geo != null && !x.IsHidden))
			{
				list.Add((item.GetRectForPoint(GeoToPointFTest(item.Geo.Latitude, item.Geo.Longitude, zoom), dpi), item));
			}
			return list;
		}

		/// <summary>
		/// The grouping is recomputed on every call; the cached list only supplies the previous
		/// groups for reuse and is then replaced. The objects are copied under their lock, which is
		/// released before grouping.
		/// </summary>
		private List<TMapObject> GetCachedGroup(int zoom, DpiScale dpi)
		{
			List<TMapObject> objects;
			LockManager.LockItem lockItem = m_objects.Lock();
			try
			{
				objects = new List<TMapObject>(m_objects);
			}
			finally
			{
				lockItem.Dispose();
			}
			lockItem = m_zoomGroupedCache.Lock();
			try
			{
				m_zoomGroupedCache.TryGetValue(zoom, out var cached);
				List<TMapObject> list = Group(PrepareForGroup(objects, zoom, dpi), cached, dpi, m_createGroup, m_mapConfig.GroupOverlapPercent, zoom).ToList();
				m_zoomGroupedCache[zoom] = list;
				return list;
			}
			finally
			{
				lockItem.Dispose();
			}
		}

		/// <summary>
		/// A property change on any owned object drops the groupings for all zooms and requests a
		/// redraw.
		/// </summary>
		private void DeviceOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			using (m_zoomGroupedCache.Lock())
			{
				m_zoomGroupedCache.Clear();
			}
			HasChanges = true;
		}

		/// <summary>
		/// A change on a group shown at the last draw drops the groupings for all zooms and
		/// requests a redraw.
		/// </summary>
		private void GroupOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			using (m_zoomGroupedCache.Lock())
			{
				m_zoomGroupedCache.Clear();
			}
			HasChanges = true;
		}
	}
}
