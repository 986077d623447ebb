using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Objects.Group;

namespace GALVETIX.Watch.WidgetFactory.Controls.CircleStatus
{
    public class Sector
    {
        public Point Start { get; set; }
        public Point End { get; set; }
        public Size Size { get; set; }
        public double Thickness { get; set; }
        public bool IsLargeArc { get; set; }
        public StatusType StatusType { get; set; }

        public Sector(double thickness, Point start, Point end, StatusType status, Size size, bool isLargeArc)
        {
            Thickness = thickness;
            Start = start;
            End = end;
            StatusType = status;
            Size = size;
            IsLargeArc = isLargeArc;
        }

        public Sector(AlarmGroupObject.SectorData data, StatusType status)
        {
            Thickness = data.Thickness;
            Start = data.Start;
            End = data.End;
            StatusType = status;
            Size = data.Size;
            IsLargeArc = data.IsLargeArc;
        }
    }

    public enum StatusType
    {
        Offline,
        Normal,
        Minor,
        Major,
        Redundant,
        Unlicensed
    }

    public class CircleStatusControl : Control
    {
        public static readonly DependencyProperty ArcsProperty =
            DependencyProperty.Register(nameof(Arcs), typeof(ObservableCollection<Sector>), typeof(CircleStatusControl),
                new PropertyMetadata(default(ObservableCollection<Sector>)));

        public ObservableCollection<Sector> Arcs
        {
            get => (ObservableCollection<Sector>)GetValue(ArcsProperty);
            private set => SetValue(ArcsProperty, value);
        }

        public static readonly DependencyProperty StatusProperty =
            DependencyProperty.Register(nameof(Status), typeof(StatusType), typeof(CircleStatusControl),
                new PropertyMetadata(default(StatusType)));

        public StatusType Status
        {
            get => (StatusType) GetValue(StatusProperty);
            private set => SetValue(StatusProperty, value);
        }

        public static readonly DependencyProperty NormalCountProperty =
            DependencyProperty.Register(nameof(NormalCount), typeof(int), typeof(CircleStatusControl),
                new PropertyMetadata(default(int), (o, args) => { ((CircleStatusControl) o).Update(); }));

        public int NormalCount
        {
            get => (int) GetValue(NormalCountProperty);
            set => SetValue(NormalCountProperty, value);
        }

        public static readonly DependencyProperty OfflineCountProperty =
            DependencyProperty.Register(nameof(OfflineCount), typeof(int), typeof(CircleStatusControl),
                new PropertyMetadata(default(int), (o, args) => { ((CircleStatusControl) o).Update(); }));

        public int OfflineCount
        {
            get => (int) GetValue(OfflineCountProperty);
            set => SetValue(OfflineCountProperty, value);
        }

        public static readonly DependencyProperty MinorCountProperty =
            DependencyProperty.Register(nameof(MinorCount), typeof(int), typeof(CircleStatusControl),
                new PropertyMetadata(default(int), (o, args) => { ((CircleStatusControl) o).Update(); }));

        public int MinorCount
        {
            get => (int) GetValue(MinorCountProperty);
            set => SetValue(MinorCountProperty, value);
        }

        public static readonly DependencyProperty MajorCountProperty =
            DependencyProperty.Register(nameof(MajorCount), typeof(int), typeof(CircleStatusControl),
                new PropertyMetadata(default(int), (o, args) => { ((CircleStatusControl) o).Update(); }));

        public int MajorCount
        {
            get => (int) GetValue(MajorCountProperty);
            set => SetValue(MajorCountProperty, value);
        }

        public static readonly DependencyProperty UnlicensedCountProperty =
            DependencyProperty.Register(nameof(UnlicensedCount), typeof(int), typeof(CircleStatusControl),
                new PropertyMetadata(default(int), (o, args) => { ((CircleStatusControl) o).Update(); }));

        public int UnlicensedCount
        {
            get => (int) GetValue(UnlicensedCountProperty);
            set => SetValue(UnlicensedCountProperty, value);
        }

        public static readonly DependencyProperty RedundantCountProperty =
            DependencyProperty.Register(nameof(RedundantCount), typeof(int), typeof(CircleStatusControl),
                new PropertyMetadata(default(int), (o, args) => { ((CircleStatusControl) o).Update(); }));

        public int RedundantCount
        {
            get => (int) GetValue(RedundantCountProperty);
            set => SetValue(RedundantCountProperty, value);
        }

        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register(nameof(Text), typeof(string), typeof(CircleStatusControl),
                new PropertyMetadata("0"));

        public string Text
        {
            get => (string) GetValue(TextProperty);
            private set => SetValue(TextProperty, value);
        }

        public static readonly DependencyProperty ObjectsCountProperty =
            DependencyProperty.Register(nameof(ObjectsCount), typeof(int), typeof(CircleStatusControl),
                new PropertyMetadata(default(int), (o, args) => { ((CircleStatusControl) o).Update(); }));

        public int ObjectsCount
        {
            get => (int) GetValue(ObjectsCountProperty);
            set => SetValue(ObjectsCountProperty, value);
        }

        public static readonly DependencyProperty SmallFontProperty =
            DependencyProperty.Register(nameof(SmallFont), typeof(bool), typeof(CircleStatusControl),
                new PropertyMetadata(false));

        public bool SmallFont
        {
            get => (bool) GetValue(SmallFontProperty);
            set => SetValue(SmallFontProperty, value);
        }

        public CircleStatusControl()
        {
            Arcs = new ObservableCollection<Sector>();
        }

        private void Update()
        {
            Text = ObjectsCount > 999 ? "999+" : ObjectsCount.ToString();
            SmallFont = ObjectsCount > 99;
            Arcs.Clear();
            var data = new List<(StatusType, int cnt)>()
            {
                (StatusType.Offline, OfflineCount), (StatusType.Normal, NormalCount), (StatusType.Minor, MinorCount),
                (StatusType.Redundant, RedundantCount), (StatusType.Major, MajorCount),
                (StatusType.Unlicensed, UnlicensedCount)
            };
            foreach (var t in AlarmGroupObject.GenerateSectors(data, x=>x.cnt, 24,8)) Arcs.Add(new Sector(t.Item2, t.Item1.Item1));
            if (UnlicensedCount > 0) Status = StatusType.Unlicensed;
            else if (MajorCount > 0) Status = StatusType.Major;
            else if (RedundantCount > 0) Status = StatusType.Redundant;
            else if (MinorCount > 0) Status = StatusType.Minor;
            else if (OfflineCount > 0) Status = StatusType.Offline;
            else Status = StatusType.Normal;
        }
    }
}
