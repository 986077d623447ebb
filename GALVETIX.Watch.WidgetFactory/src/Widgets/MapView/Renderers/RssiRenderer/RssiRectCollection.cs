/*
 * Groups RSSI sample rectangles into map cells sized for a given symbol size and exposes them,
 * with a color and visibility flags, to data binding through INotifyPropertyChanged.
 * GetRectsForSymbolSize builds the merged list for each symbol size from RssiRects once and caches
 * it until ClearCache runs, and GetRectUnderPoint hit-tests that cached list. Reading Color asks
 * the supplied delegate for a color and for the objects that color depends on. It then subscribes
 * to their PropertyChanged events and re-raises any change from them as a Color change, so
 * bindings read Color again. RssiRects must be set before the first grouping.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Renderers.RssiRenderer
{
    public class RssiRectCollection : INotifyPropertyChanged
    {
        private readonly Func<IMonitoringObject, Tuple<Color, List<INotifyPropertyChanged>>> m_getColor;

        /// <summary>
        /// A null delegate is rejected at construction with InvalidOperationException, so Color can
        /// call m_getColor without a check.
        /// </summary>
        public RssiRectCollection(Func<IMonitoringObject, Tuple<Color, List<INotifyPropertyChanged>>> getColor) =>
            m_getColor = getColor ?? throw new InvalidOperationException();

        /// <summary>
        /// Maps a symbol size to its merged rectangles; filled lazily by GetRectsForSymbolSize and
        /// shared by reference with another instance after UpdateData.
        /// </summary>
        private Dictionary<int, List<RssiRect>> m_bySymbolSizeCache = new Dictionary<int, List<RssiRect>>();
        public List<RssiRect> RssiRects;
        public int RequestedSymbolSize;
        public bool Loaded;
        private bool m_show = true;
        /// <summary>
        /// Objects whose PropertyChanged this instance is currently subscribed to, kept so the
        /// handler can be detached when the delegate reports a different set.
        /// </summary>
        private List<INotifyPropertyChanged> m_invokers = new List<INotifyPropertyChanged>();

        public double MinRssi { get; set; }
        public double MaxRssi { get; set; }

        private IMonitoringObject m_obj;
        private bool m_showForCurrentViewType;

        public IMonitoringObject Object
        {
            get { return m_obj; }
            set
            {
                // Only a different object triggers the name lookup; peer, site and system names
                // are copied from the returned NameVisitor and raise no change notification.
                if (m_obj != value)
                {
                    m_obj = value;
                    var wid = m_obj.Data.Wid;
                    NameVisitor nV = Envr.DefaultNetwork.FindNames(wid);
                    Peer = nV.PeerName;
                    Site = nV.SiteName;
                    System = nV.SystemName;
                }
            }
        }

        public string Site { get; set; }
        public string System { get; set; }
        public string Peer { get; set; }

        public bool Show
        {
            get => m_show;
            set
            {
                if (m_show != value)
                {
                    m_show = value;
                    OnPropertyChanged(nameof(Show));
                }
            }
        }

        public bool ShowForCurrentViewType
        {
            get => m_showForCurrentViewType;
            set => SetField(ref m_showForCurrentViewType, value);
        }

        public Color Color
        {
            get
            {
                // The delegate runs on every read, but subscriptions are rebuilt only when its
                // returned list differs in order or elements from the current one; null entries
                // are skipped.
                var tp = m_getColor(Object);
                if (!m_invokers.SequenceEqual(tp.Item2))
                {
                    foreach (var ip in m_invokers)
                    {
                        ip.PropertyChanged -= InvOnPropertyChanged;
                    }
                    m_invokers.Clear();
                    foreach (var ip in tp.Item2)
                    {
                        if (ip != null)
                        {
                            // Detaching first keeps an object that appears twice in the list from
                            // getting two handlers, which would raise Color twice per change.
                            ip.PropertyChanged -= InvOnPropertyChanged;
                            ip.PropertyChanged += InvOnPropertyChanged;
                            m_invokers.Add(ip);
                        }
                    }
                }

                return tp.Item1;
            }
        }

        /// <summary>
        /// Any change from any watched object, whatever property it names, is reported as a Color
        /// change.
        /// </summary>
        private void InvOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Color)));
        }

        public IEnumerable<RssiRect> GetRectsForSymbolSize(int symbolSize)
        {
            // Each symbol size is grouped once; later calls with the same size return the stored
            // list even if RssiRects has since changed, until ClearCache.
            if (!m_bySymbolSizeCache.ContainsKey(symbolSize))
            {
                m_bySymbolSizeCache[symbolSize] = GroupFor(symbolSize);
            }

            return m_bySymbolSizeCache[symbolSize];
        }

        public void ClearCache()
        {
            // Only the grouped cache is dropped; RssiRects stays, so the next
            // GetRectsForSymbolSize regroups from it.
            m_bySymbolSizeCache.Clear();
            Loaded = false;
        }

        public void UpdateData(RssiRectCollection other)
        {
            // These are reference assignments, so both instances share one cache dictionary and
            // one rect list; ClearCache on either clears the cache for both.
            m_bySymbolSizeCache = other.m_bySymbolSizeCache;
            RssiRects = other.RssiRects;
            MinRssi = other.MinRssi;
            MaxRssi = other.MaxRssi;
            Loaded = other.Loaded;
        }

        public IEnumerable<RssiRect> GetRectUnderPoint(Point mapPoint, int symbolSize)
        {
            // Nothing runs until the result is enumerated. Only rects with HasLastRect are tested,
            // and every one whose LastRect contains the point is yielded, so overlapping cells
            // give several results.
            foreach (var rect in this.GetRectsForSymbolSize(symbolSize).Where(x => x.HasLastRect))
            {
                if (rect.LastRect().Contains(mapPoint))
                {
                    yield return rect;
                }
            }
        }

        private List<RssiRect> GroupFor(int symbol)
        {
            // mapSize is the symbol size divided by this constant and then converted from radians
            // to degrees; cells are twice that wide, with keys at their centres.
            double mapSize = symbol / 1.27348903e+07 * 180 / Math.PI;
            double grid_size = mapSize * 2;
            var latBins = new Dictionary<double, Dictionary<double, RssiRect>>();
            // Sorting by latitude then longitude fixes the order in which samples are merged into
            // each cell.
            foreach (var sb in RssiRects.OrderBy(x => x.Latitude).ThenBy(x => x.Longitude))
            {
                // Flooring rounds toward negative infinity, so negative coordinates fall into the
                // cell below them. Adding mapSize puts the cell key at the cell centre, which the
                // merged RssiRect then takes as its position.
                double latBin = Math.Floor(sb.Latitude / grid_size) * grid_size + mapSize;
                // For example, with grid_size 2 and mapSize 1, a coordinate of 3.5 maps to
                // Floor(1.75) * 2 + 1 = 3, and -0.5 maps to Floor(-0.25) * 2 + 1 = -1.
                double lonBin = Math.Floor(sb.Longitude / grid_size) * grid_size + mapSize;
                if (latBins.ContainsKey(latBin))
                {
                    if (latBins[latBin].ContainsKey(lonBin))
                    {
                        // Samples in an existing cell merge by count-weighted average: a cell with
                        // AvgRssi -60 and Count 2 plus a sample with -70 and Count 1 gives (-120 -
                        // 70) / 3, about -63.3, with Count 3.
                        double newAvgRssi = (latBins[latBin][lonBin].AvgRssi * latBins[latBin][lonBin].Count + sb.AvgRssi * sb.Count) / (latBins[latBin][lonBin].Count + sb.Count);
                        int newCount = (int)(latBins[latBin][lonBin].Count + sb.Count);
                        latBins[latBin][lonBin] = new RssiRect(latBin, lonBin, newAvgRssi, newCount);
                    }
                    else
                    {
                        latBins[latBin][lonBin] = new RssiRect(latBin, lonBin, sb.AvgRssi, sb.Count);
                    }
                }
                else
                {
                    latBins[latBin] = new Dictionary<double, RssiRect>();
                    latBins[latBin][lonBin] = new RssiRect(latBin, lonBin, sb.AvgRssi, sb.Count);
                }
            }

            // Flattens the cells of every latitude row into one list; each entry carries its cell
            // centre and its merged average and count.
            return latBins.Values.SelectMany(x => x.Values.Select(y => y)).ToList();
        }

        #region INotifyPropertyChanged Members 

        /// <summary>
        ///     Событие, вызываемое при изменении свойства 
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(
            [CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetField<T>(ref T field, T value,
            [CallerMemberName] string propertyName = null)
        {
            // Values equal by the default comparer leave the field untouched and raise nothing;
            // CallerMemberName supplies the calling property's name, as ShowForCurrentViewType
            // relies on.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #endregion
    }
}
