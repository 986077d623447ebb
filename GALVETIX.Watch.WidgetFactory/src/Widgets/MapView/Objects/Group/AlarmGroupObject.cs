/*
 * Groups several monitoring-object map markers into one marker that shows how many members it has
 * and a ring of colored sectors sized by how many members are disconnected, fine, minor or major.
 * Members come in through AddObject, either one at a time or in a batch between BeginInit and
 * EndInit. During a batch, subscribing to member state and alarm events is put off until EndInit.
 * Those events, member additions and the group glyph size in MapConfig all feed UpdateSectors.
 * UpdateSectors counts the members and, only when the counts change, rebuilds Arcs through
 * GenerateSectors; the marker sits at the integer average of the members' tile points.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using GALVETIX.Map.Common.Geometric;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Console.Map;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MapObjects;
using Point = System.Windows.Point;
using Size = System.Windows.Size;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Objects.Group
{
    #region Structures
    /// <summary>
    /// One colored arc of the group ring: Start and End are its end points in the glyph's local
    /// coordinates, Size holds its radii and IsLargeArc tells whether it spans at least half the
    /// circle.
    /// </summary>
    public class Sector
    {
        public Point Start { get; set; }
        public Point End { get; set; }
        public Size Size { get; set; }
        public double Thickness { get; set; }
        public bool IsLargeArc { get; set; }
        public Color Color { get; set; }

        public Sector(double thickness, Point start, Point end, Color color, Size size, bool isLargeArc)
        {
            Thickness = thickness;
            Start = start;
            End = end;
            Color = color;
            Size = size;
            IsLargeArc = isLargeArc;
        }

        /// <summary>
        /// Copies the geometry from SectorData but not its Value; the color is passed in separately
        /// because SectorData carries none.
        /// </summary>
        public Sector(AlarmGroupObject.SectorData data, Color color)
        {
            Thickness = data.Thickness;
            Start = data.Start;
            End = data.End;
            Color = color;
            Size = data.Size;
            IsLargeArc = data.IsLargeArc;
        }
    }

    public class AlarmGroupObject : MapRenderableObject<IMonitoringObject>, IMapGroupedObject<IMonitoringObject>
    {
        private ContentControl m_cc;
        /// <summary>
        /// Set from BeginInit until EndInit; while it is set, AddObject only stores the object.
        /// </summary>
        private bool m_freezed;
        private UIElement m_toolTip;
        private readonly List<IMapRenderableObject<IMonitoringObject>> m_objects = new List<IMapRenderableObject<IMonitoringObject>>();

        public IList<IMapRenderableObject<IMonitoringObject>> Objects => m_objects;

        public string Text
        {
            get
            {
                var count = Objects.Count;

                // Above 99 members the label is capped: s32 and s48 glyphs show "99+", and every
                // other size shows "99", so 150 members at s24 give "99".
                if (count > 99)
                {
                    if (GlyphSize == GlyphSize.s32 || GlyphSize == GlyphSize.s48)
                        return "99+";

                    return "99";
                }

                return count.ToString();
            }
        }

        public int GlyphSizeInt => GlyphSize.ToInt();

        public int GlyphSizeWithShadow => GlyphSizeInt + 5;

        /// <summary>
        /// Ring stroke width, which UpdateSectors passes to GenerateSectors; s16 and unlisted sizes
        /// get 0.
        /// </summary>
        public int SectorThikness
        {
            get
            {
                switch (GlyphSize)
                {
                    case GlyphSize.s32:
                    case GlyphSize.s24:
                        return 2;
                    case GlyphSize.s48:
                        return 6;
                    default:
                        return 0;
                } 
            }
        }

        public int SectorSizeInt => (int) GlyphSize - 2;

        public int CircleStrokeThikness
        {
            get
            {
                switch (GlyphSize)
                {
                    case GlyphSize.s16:
                        return 1;
                    case GlyphSize.s24:
                    case GlyphSize.s32:
                        return 4;
                    case GlyphSize.s48:
                        return 8;
                    default:
                        return 0;
                }
            }
        }

        private GlyphSize m_glyphSize;

        public GlyphSize GlyphSize
        {
            get => m_glyphSize;
            set
            {
                if (m_glyphSize != value)
                {
                    // Predefined height is the width plus 2 for s16 and plus 5 for the larger
                    // sizes, and an unlisted size gets 0 by 0. Text is re-notified too, because
                    // its "99+" choice depends on the size.
                    switch (value)
                    {
                        case GlyphSize.s16:
                            PredefinedWidth = 16;
                            PredefinedHeight = 18;
                            break;
                        case GlyphSize.s24:
                            PredefinedWidth = 24;
                            PredefinedHeight = 29;
                            break;
                        case GlyphSize.s32:
                            PredefinedWidth = 32;
                            PredefinedHeight = 37;
                            break;
                        case GlyphSize.s48:
                            PredefinedWidth = 48;
                            PredefinedHeight = 53;
                            break;
                        default:
                            PredefinedWidth = 0;
                            PredefinedHeight = 0;
                            break;
                    }

                    m_glyphSize = value;
                    OnPropertyChanged(nameof(GlyphSize));
                    OnPropertyChanged(nameof(GlyphSizeInt));
                    OnPropertyChanged(nameof(GlyphSizeWithShadow));
                    OnPropertyChanged(nameof(CircleStrokeThikness));
                    OnPropertyChanged(nameof(SectorThikness));
                    OnPropertyChanged(nameof(SectorSizeInt));
                    OnPropertyChanged(nameof(Text));
                    // Ring geometry depends on GlyphSizeInt, so sectors must be rebuilt after a
                    // size change; -1 matches no count, so UpdateSectors does not skip the rebuild.
                    m_privUnknown = -1;
                    UpdateSectors();
                }
            }
        }

        /// <summary>
        /// True when any member is not Connected; an empty group gives false.
        /// </summary>
        public bool IsUnknown => m_objects.Any(x => (x.Object.State.ClientStatus != ConnectionStatus.Connected));

        /// <summary>
        /// IsMinor and IsMajor check every member's worst alarm, disconnected ones included,
        /// whereas UpdateSectors counts a disconnected member only as unknown.
        /// </summary>
        public bool IsMinor => m_objects.Any(o => o.Object.State.WorstAlarm != null && o.Object.State.WorstAlarm.Severity == SeverityType.Minor);

        public bool IsMajor => m_objects.Any(o => o.Object.State.WorstAlarm != null && o.Object.State.WorstAlarm.Severity == SeverityType.Major);

        /// <summary>
        /// Max over nullable severities skips nulls and returns null when no member has an alarm or
        /// the group is empty; "?? 0" then yields SeverityType value 0 instead of throwing.
        /// </summary>
        public SeverityType AlarmLevel => m_objects.Max(x => x.Object.State.WorstAlarm?.Severity) ?? 0;

        public ObservableCollection<Sector> Arcs { get; } = new ObservableCollection<Sector>();
        protected override int PredefinedWidth { get; set; }
        protected override int PredefinedHeight { get; set; }

        public AlarmGroupObject(MapConfig mapConfig) : base(mapConfig)
        {
            GlyphSize = mapConfig.GroupGlyphSize;
            // Keeps GlyphSize in step with MapConfig.GroupGlyphSize for as long as the object
            // exists and sets Changed after each change.
            MapConfig.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName.Equals(nameof(GALVETIX.Watch.UI.WPF.Controls.Settings.Console.Map.MapConfig.GroupGlyphSize)))
                {
                    GlyphSize = MapConfig.GroupGlyphSize;
                    UpdateSectors();
                    Changed = true;
                }
            };
        }

        /// <summary>
        /// Arithmetic mean, in doubles, of the points the selector returns for each member: members
        /// at (0,0) and (10,4) give (5,2). With no members both coordinates are 0/0, which is NaN.
        /// </summary>
        public Point GetPoint(Func<IMapRenderableObject<IMonitoringObject>, Point> getPoint)
        {
            double x = 0;
            double y = 0;
            foreach (IMapRenderableObject<IMonitoringObject> obj in m_objects)
            {
                Point point = getPoint(obj);
                x += point.X;
                y += point.Y;
            }

            return new Point(x / m_objects.Count, y / m_objects.Count);
        }

        public void BeginInit()
        {
            m_freezed = true;
        }

        /// <summary>
        /// The object is always stored, and duplicates are not checked. Outside a batch it is also
        /// subscribed to at once, and the count, the severity properties, the position and the ring
        /// are all refreshed.
        /// </summary>
        public void AddObject(IMapRenderableObject<IMonitoringObject> mapObj)
        {
            m_objects.Add(mapObj);

            if (m_freezed)
                return;

            // Alarm collection changes and state changes (such as the client connection status)
            // both rebuild the ring.
            mapObj.Object.State.PropertyChanged += OnStateOnPropertyChanged;
            mapObj.Object.State.Alarms.CollectionChanged += OnAlarmsOnCollectionChanged;

            OnPropertyChanged(nameof(Text));
            OnPropertyChanged(nameof(IsMajor));
            OnPropertyChanged(nameof(AlarmLevel));
            OnPropertyChanged(nameof(IsMinor));
            UpdatePoint();
            UpdateSectors();
            Changed = true;
        }

        private void OnAlarmsOnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs args)
        {
            UpdateSectors();
            OnPropertyChanged(nameof(IsMajor));
            OnPropertyChanged(nameof(IsMinor));
            OnPropertyChanged(nameof(AlarmLevel));
            Changed = true;
        }

        /// <summary>
        /// Runs for any property of a member's state, but UpdateSectors returns early unless the
        /// per-category counts moved.
        /// </summary>
        private void OnStateOnPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            UpdateSectors();
            OnPropertyChanged(nameof(IsUnknown));
            Changed = true;
        }

        /// <summary>
        /// Does nothing unless BeginInit ran first. Otherwise it subscribes every member, then
        /// rebuilds the ring and the position once; with no members, UpdatePoint throws here.
        /// </summary>
        public void EndInit()
        {
            if (m_freezed)
            {
                m_freezed = false;

                // Removing each handler before adding it keeps it attached only once, even for
                // members that were already subscribed before BeginInit; removing a handler that
                // is not attached does nothing.
                foreach (IMapRenderableObject<IMonitoringObject> obj in m_objects)
                {
                    // перестраховка
                    obj.Object.State.PropertyChanged -= OnStateOnPropertyChanged;
                    obj.Object.State.Alarms.CollectionChanged -= OnAlarmsOnCollectionChanged;

                    obj.Object.State.PropertyChanged += OnStateOnPropertyChanged;
                    obj.Object.State.Alarms.CollectionChanged += OnAlarmsOnCollectionChanged;
                }

                UpdateSectors();
                UpdatePoint();
            }
        }

        /// <summary>
        /// The tooltip shows this object through the AlarmGroupObjectTooltipTemplate resource
        /// looked up from fe. FindResource throws if the key is missing, and a resource that is not
        /// a DataTemplate leaves the template null.
        /// </summary>
        public override UIElement GetToolTip(FrameworkElement fe, out double horizontalOffset, out double verticalOffset)
        {
            m_toolTip = new ContentControl
            {
                Content = this,
                ContentTemplate = fe.FindResource("AlarmGroupObjectTooltipTemplate") as DataTemplate
            };

            UpdateToolTipLocation(out horizontalOffset, out verticalOffset);

            return m_toolTip;
        }

        /// <summary>
        /// Anchors the tooltip at the bottom centre of Rect: a Rect of (100, 50, 32, 37) gives
        /// offsets 116 and 87.
        /// </summary>
        public override void UpdateToolTipLocation(out double horizontalOffset, out double verticalOffset)
        {
            horizontalOffset = Rect.X + Rect.Width / 2;
            verticalOffset = Rect.Y + Rect.Height;
        }

        /// <summary>
        /// The object is its own content, so a template can bind to Text, Arcs and the size
        /// properties, and this class raises their change notifications.
        /// </summary>
        protected override FrameworkElement GetContent()
        {
            m_cc = new ContentControl
            {
                Content = this
            };
           
            return m_cc;
        }

        /// <summary>
        /// Integer mean of the members' tile points with truncating division, so (10,3) and (11,4)
        /// give (10,3). An empty group throws DivideByZeroException.
        /// </summary>
        public void UpdatePoint()
        {
            int x = 0;
            int y = 0;
            foreach (IMapRenderableObject<IMonitoringObject> obj in m_objects)
            {
                x += obj.Point.X;
                y += obj.Point.Y;
            }

            Point = new TilePointInt(x / m_objects.Count, y / m_objects.Count);
        }

        /// <summary>
        /// drawPoint is not used; the rectangle always starts from the member average computed
        /// here.
        /// </summary>
        public override void UpdateRect(Point drawPoint, DpiScale dpi)
        {
            UpdatePoint();
            base.UpdateRect(Point.ToPoint(), dpi);
        }

        /// <summary>
        /// Builds a list of member hash codes, e.g. "AlarmGroupObject(12 34 )", with a space after
        /// each code.
        /// </summary>
        public override string ToString()
        {
            var sb = "AlarmGroupObject(";

            foreach (var o in m_objects)
            {
                sb += o.GetHashCode() + " ";
            }

            return sb + ")";
        }

        /// <summary>
        /// The empty override keeps the base implementation from running; for this class the glyph
        /// size follows only MapConfig.GroupGlyphSize, through the constructor's handler.
        /// </summary>
        protected override void OnGlyphSizeChanged(object sender, PropertyChangedEventArgs args)
        {
        }

        /// <summary>
        /// Category counts behind the current Arcs; UpdateSectors compares new counts against them
        /// to skip rebuilding a ring that has not changed.
        /// </summary>
        private int m_privUnknown = 0;
        private int m_privOk = 0;
        private int m_privMinor = 0;
        private int m_privMajor = 0;

        private void UpdateSectors()
        {
            var unknown = 0;
            var minor = 0;
            var major = 0;
            foreach (IMapRenderableObject<IMonitoringObject> obj in Objects)
            {
                // Each device is counted once: a disconnected device counts as unknown whatever
                // its alarm.
                if (obj.Object.State.ClientStatus != ConnectionStatus.Connected) unknown++;
                else if (obj.Object.State.WorstAlarm?.Severity == SeverityType.Minor) minor++;
                else if (obj.Object.State.WorstAlarm?.Severity == SeverityType.Major) major++;
            }

            // Connected members whose worst alarm is neither Minor nor Major: 10 members with 2
            // disconnected, 3 minor and 1 major leave 4 ok.
            var ok = Objects.Count - unknown - minor - major;

            // Unchanged counts keep the ring; a glyph size change forces a rebuild through the
            // GlyphSize setter.
            if (m_privUnknown == unknown && m_privOk == ok && m_privMinor == minor && m_privMajor == major)
                return;

            Arcs.Clear();

            var arcs = new List<(int, Color)>();
            // The list order sets the ring order, clockwise from the top: unknown, ok, minor,
            // major. Each resource key must hold a Color, or the cast throws.
            arcs.Add((unknown, (Color) Application.Current.Resources["GroupObjectUnknownColor"]));
            arcs.Add((ok, (Color) Application.Current.Resources["GroupObjectNormalColor"]));
            arcs.Add((minor, (Color) Application.Current.Resources["GroupObjectMinorColor"]));
            arcs.Add((major, (Color) Application.Current.Resources["GroupObjectMajorColor"]));

            // The outer radius is half the glyph less one, e.g. 15 for a 32 glyph.
            var sectors = GenerateSectors(arcs, x => x.Item1, GlyphSizeInt / 2d - 1, SectorThikness);
            foreach (var sData in sectors)
            {
                var data = sData.Item2;
                Arcs.Add(new Sector(data, sData.Item1.Item2));
            }

            m_privUnknown = unknown;
            m_privOk = ok;
            m_privMinor = minor;
            m_privMajor = major;
        }

        /// <summary>
        /// Turns item values into consecutive arcs of a ring centred at (outerRadius, outerRadius),
        /// whose stroke centre line has radius r = outerRadius - thickness/2. The first arc starts
        /// at the top, and each arc ends at the angle of the running share of the total. Zero
        /// values are skipped, so a total of 0 gives an empty list with no division. For
        /// outerRadius 15, thickness 2 and values 0, 3, 1, 0, the first arc runs from (15,1) to
        /// (1,15) as a large arc, and the second runs back to (15,1).
        /// </summary>
        internal static List<(T, SectorData)> GenerateSectors<T>(List<T> items, Func<T, int> valueSelector, double outerRadius, double thickness)
        {
            var data = new List<(T, SectorData)>();

            var total = items.Sum(valueSelector);
            var innerRadius = outerRadius - thickness / 2;

            var cumulativeAngle = 0.0;

            // sRad and sAngle hold the X and Y of the next arc's start: first the top of the
            // centre line, then each arc's end.
            var sRad = outerRadius;
            var sAngle = thickness / 2;

            var size = new Size(innerRadius, innerRadius);

            foreach (var item in items)
            {
                var sValue = valueSelector(item);
                if (sValue == 0)
                    continue;

                cumulativeAngle += (double) sValue / total;
                var roundAngle = 2 * System.Math.PI * cumulativeAngle;
                // Point(y, x) below puts the sine term on X and the negative cosine on Y, so angle
                // 0 is the top of the ring and angles grow clockwise when Y points down.
                var y = innerRadius * System.Math.Sin(roundAngle) + innerRadius + thickness / 2;
                var x = innerRadius * -System.Math.Cos(roundAngle) + innerRadius + thickness / 2;
                data.Add((item, new SectorData(
                    thickness,
                    new Point(sRad, sAngle),
                    new Point(y, x), sValue, size, 2 * System.Math.PI * sValue / total >= System.Math.PI)));

                sRad = y;
                sAngle = x;
            }

            return data;
        }

        /// <summary>
        /// Immutable geometry for one arc plus Value, the member count that arc stands for.
        /// </summary>
        public struct SectorData
        {
            public readonly double Thickness;
            public readonly Point Start;
            public readonly Point End;
            public readonly int Value;
            public readonly Size Size;
            public readonly bool IsLargeArc;

            public SectorData(double thickness, Point start, Point end, int value, Size size, bool isLargeArc)
            {
                Thickness = thickness;
                Start = start;
                End = end;
                Value = value;
                Size = size;
                IsLargeArc = isLargeArc;
            }
        }
    }
    #endregion
}
