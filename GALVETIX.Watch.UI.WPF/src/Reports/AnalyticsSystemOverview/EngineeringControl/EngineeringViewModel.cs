/*
 * Holds the data behind the engineering view of the analytics system overview report and shapes it
 * for a WPF chart. The constructor receives a pending response task. When the task completes, a
 * continuation stores the response, builds a combined table of channel states, puts the
 * disconnected and usage step series on shared timestamps, and groups them into disconnected, busy
 * and combined serie collections. It then raises change notifications and DataLoaded. Watch-down
 * regions stay raw until ChartWidth is set; its setter widens regions too narrow to see and
 * rebuilds both the annotations and the anchor points that SelectedSeries draws beneath the chosen
 * series.
 */
#region using

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using GALVETIX.Time;
using JetBrains.Annotations;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsSystemOverview;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsSystemOverview.EngineeringView;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox;
using GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.OverviewControl;
using GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.OverviewControl.Annotations;

#endregion

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.EngineeringControl;

public class EngineeringViewModel : INotifyPropertyChanged
{
    #region Public properties

    public FilterModel RequestParams { get; }

    public event EventHandler DataLoaded;

    /// <summary>
    /// Response from the task given to the constructor; it is null until the continuation stores
    /// it, which is why the pass-through properties below use null propagation.
    /// </summary>
    AnalyticsSystemOverviewEngineeringResponse m_res;
    public ObservableCollection<OverviewPercentSerie> DisconnectedPercentSeries { get; private set; } = new();
    public ObservableCollection<OverviewPercentSerie> UsagesPercentSeries { get; private set; } = new();
    public ObservableCollection<OverviewPercentSerie> AllPercentSeries { get; private set; } = new();
    /// <summary>
    /// Raw watch-down regions built from the response; it stays null until data arrives, and
    /// ChartWidth returns early while it is null.
    /// </summary>
    List<RegionAnnotation> m_watchDown = null;
    /// <summary>
    /// Area points for the anchor serie: each annotation adds a point at its start with height
    /// ChannelsCount and one at its stop with height zero. The Double list uses twice that height
    /// and is used when All is selected.
    /// </summary>
    private List<DateTimeDataPoint> m_watchDownPoints;
    private List<DateTimeDataPoint> m_watchDownDoublePoints;
    bool m_loading;

    /// <summary>
    /// Set true in the constructor and false as soon as the continuation starts, before the
    /// response is read.
    /// </summary>
    public bool Loading
    {
        get => m_loading;
        set
        {
            m_loading = value;
            OnPropertyChanged();
        }
    }

    private OverviewControl.SerieSelection m_serieSelection;

    public DateTime Start { get; set; }

    public DateTime Stop { get; set; }

    public int ChannelsCount => m_res?.ChannelsCount ?? 0;
    public List<Tuple<DateTimeEx, DateTimeEx>> WatchDown => m_res?.WatchDown;
    public List<RepeaterDisconnectSession> RepeatersSessions => m_res?.RepeatersSessions;
    public List<Tuple<string, string, Objects.TrboSystem.Messages.Rcm.CallControlNotification.CcnRepeatSession>> Sessions => m_res?.Sessions;
    public List<CallRecord> Calls => m_res?.Calls;

    public DurationFormat DurationFormat { get; set; }

    /// <summary>
    /// Called after loading so bindings reread every property that depends on m_res, plus
    /// ChannelStates, which PrepareUnionedCollection replaces.
    /// </summary>
    private void RiseProxyChanged()
    {
        OnPropertyChanged(nameof(Start));
        OnPropertyChanged(nameof(Stop));
        OnPropertyChanged(nameof(ChannelsCount));
        OnPropertyChanged(nameof(WatchDown));
        OnPropertyChanged(nameof(RepeatersSessions));
        OnPropertyChanged(nameof(Sessions));
        OnPropertyChanged(nameof(Calls));
        OnPropertyChanged(nameof(ChannelStates));
    }

    /// <summary>
    /// Changing the selection also invalidates SelectedSeries, because that property is recomputed
    /// from it.
    /// </summary>
    public OverviewControl.SerieSelection SerieSelection
    {
        get => m_serieSelection;
        set
        {
            m_serieSelection = value;
            OnPropertyChanged();
            OnPropertyChanged(nameof(SelectedSeries));
        }
    }

    /// <summary>
    /// Built fresh on every read: the anchor area from the watch-down points comes first, then the
    /// series for the current selection, skipping entries whose Points is null. A selection other
    /// than All, Disconnected or Busy yields only the anchor.
    /// </summary>
    public ObservableCollection<OverviewPercentSerie> SelectedSeries
    {
        get
        {
            // ToArray takes a snapshot of the point list as it is at the time of the read.
            OverviewPercentSerie anchor = new()
            {
                Opacity = 1,
                Points = SerieSelection == SerieSelection.All ? m_watchDownDoublePoints.ToArray() : m_watchDownPoints.ToArray(),
                SerieColor = ColorSettings.NoData,
                RenderType = true
            };
            ObservableCollection<OverviewPercentSerie> series = new ObservableCollection<OverviewPercentSerie>
            {
                anchor
            };
            if (SerieSelection == SerieSelection.All)
            {
                foreach (OverviewPercentSerie percentSerie in AllPercentSeries.Where(el => el.Points is not null))
                {
                    series.Add(percentSerie);
                }
            }

            if (SerieSelection == SerieSelection.Disconnected)
            {
                foreach (OverviewPercentSerie percentSerie in DisconnectedPercentSeries.Where(el => el.Points is not null))
                {
                    series.Add(percentSerie);
                }
            }

            if (SerieSelection == SerieSelection.Busy)
            {
                foreach (OverviewPercentSerie percentSerie in UsagesPercentSeries.Where(el => el.Points is not null))
                {
                    series.Add(percentSerie);
                }
            }

            return series;
        }
    }

    public List<RegionAnnotation> Annotations { get; } = new();
    public List<RegionAnnotation> SelectedArea { get; } = new() { };

    /// <summary>
    /// Horizontal zoom limit: the whole Start to Stop range in milliseconds, divided by 60, times
    /// 4, divided by the chart width, and never below 1. For a one-day range (86,400,000 ms) and a
    /// width of 1000, the limit is 86,400,000 / 60 × 4 / 1000 = 5760. Vertical zoom stays at 1.
    /// </summary>
    public Size MaxZoom
    {
        get
        {
            const int totalMinutes = 60; //deal with one hour range cause points dens.
            // An unset range or a zero width gives no zoom and also avoids a division by zero.
            if (Start == Stop || VisibleMinimum == DateTimeEx.MinValue || Stop == DateTimeEx.MinValue || m_chartWidth == 0)
            {
                return new Size(1, 1);
            }

            double userAreaTime = (Stop - Start).TotalMilliseconds;
            double maxZoomTemp = userAreaTime / totalMinutes * 4 / m_chartWidth; //4 is a width of point


            if (maxZoomTemp < 1)
            {
                maxZoomTemp = 1;
            }

            return new Size(maxZoomTemp, 1);
        }
    }

    DateTimeEx m_visibleMinimum;
    DateTimeEx m_visibleMaximum;

    /// <summary>
    /// Setting either visible bound notifies MaxZoom and AnnotationCollection, which depend on the
    /// visible range.
    /// </summary>
    public DateTimeEx VisibleMinimum
    {
        internal get => m_visibleMinimum;
        set
        {
            m_visibleMinimum = value;
            OnPropertyChanged(nameof(AnnotationCollection));
            OnPropertyChanged(nameof(MaxZoom));
        }
    }

    public DateTimeEx VisibleMaximum
    {
        internal get => m_visibleMaximum;
        set
        {
            m_visibleMaximum = value;
            OnPropertyChanged(nameof(AnnotationCollection));
            OnPropertyChanged(nameof(MaxZoom));
        }
    }

    /// <summary>
    /// Chart width used as the pixel count in MaxZoom and in the ChartWidth setter; zero means not
    /// yet known.
    /// </summary>
    double m_chartWidth;
    /// <summary>
    /// Turns each start/stop pair into a region annotation, keeping the input order.
    /// </summary>
    static List<RegionAnnotation> PrepareWatchDown(List<Tuple<DateTimeEx, DateTimeEx>> watchDown)
    {
        return watchDown.Select(item => new RegionAnnotation(item.Item1, item.Item2)).ToList();
    }

    public double ChartWidth
    {
        get => m_chartWidth;
        set
        {
            // A zero width is replaced by the range length in milliseconds, so the divisions below
            // do not see zero while Start and Stop differ.
            if (value == 0)
            {
                value = (Stop - Start).TotalMilliseconds;
            }

            this.m_chartWidth = value;
            if (m_watchDown is null)
            {
                return;
            }

            List<RegionAnnotation> annotations = new();
            // minTime is the span that 4 pixels cover at the visible range. For a one-hour range
            // (3,600,000 ms) on a 900-wide chart it is 3,600,000 / 900 × 4 = 16,000 ms, so a
            // 5-second outage is stretched to 16 seconds.
            TimeSpan period = VisibleMaximum - VisibleMinimum;
            TimeSpan minTime = TimeSpan.FromMilliseconds(period.TotalMilliseconds / m_chartWidth * 4);
            foreach (RegionAnnotation annotation in m_watchDown)
            {
                TimeSpan duration = annotation.Stop - annotation.Start;
                // A short region keeps its start, and its stop is extended by the missing time.
                if (duration < minTime)
                {
                    // If the stretched region still ends before Stop, it is merged with the
                    // previous region when they overlap or touch, and the earlier start is kept.
                    if (annotation.Stop + (minTime - duration) < Stop)
                    {
                        if (annotations.Any() && annotations.Last().Stop >= annotation.Start)
                        {
                            DateTimeEx downStart = annotations.Last().Start;
                            annotations.RemoveAt(annotations.Count - 1);
                            annotations.Add(new RegionAnnotation(downStart, annotation.Stop + (minTime - duration)));
                        }
                        else
                        {
                            annotations.Add(new RegionAnnotation(annotation.Start, annotation.Stop + (minTime - duration)));
                        }
                    }
                    else
                    {
                        // A stretched region that would run past Stop is replaced by one that ends
                        // exactly at Stop. That region is added only once, even when several short
                        // regions fall there.
                        if (!annotations.Any() || annotations.Last().Stop != Stop)
                        {
                            annotations.Add(new RegionAnnotation(new DateTimeEx(Stop) - minTime, new DateTimeEx(Stop)));
                        }
                    }
                }
                else
                {
                    // Regions at least minTime long are kept as they are, without merging.
                    annotations.Add(annotation);
                }
            }

            // changed becomes true only when the counts differ and some new region has no match in
            // Annotations by start and stop. With equal counts, the existing annotations and
            // points stay as they were.
            bool changed = false;
            if (Annotations.Count() != annotations.Count)
            {
                foreach (RegionAnnotation annotation in annotations)
                {
                    if (Annotations.FirstOrDefault(x => x.Start == annotation.Start && x.Stop == annotation.Stop) is null)
                    {
                        changed = true;
                        break;
                    }
                }
            }

            if (changed)
            {
                // Annotations and both point lists are rebuilt together so the anchor areas line
                // up with the drawn regions.
                Annotations.Clear();
                Annotations.AddRange(annotations);
                m_watchDownPoints.Clear();
                m_watchDownDoublePoints.Clear();

                foreach (RegionAnnotation annotation in annotations)
                {
                    // Each region becomes a rise at its start and a drop to zero at its stop.
                    m_watchDownDoublePoints.Add(new DateTimeDataPoint(annotation.Start, ChannelsCount * 2));
                    m_watchDownDoublePoints.Add(new DateTimeDataPoint(annotation.Stop, 0));
                    m_watchDownPoints.Add(new DateTimeDataPoint(annotation.Start, ChannelsCount));
                    m_watchDownPoints.Add(new DateTimeDataPoint(annotation.Stop, 0));
                }
            }

            OnPropertyChanged(nameof(MaxZoom));
            OnPropertyChanged(nameof(ChartWidth));
        }
    }

    /// <summary>
    /// Combined rows built by PrepareUnionedCollection; null until loading completes.
    /// </summary>
    public List<UnionedRow> ChannelStates { get; private set; } = null;

    #endregion
    /// <summary>
    /// The point lists are created before the continuation is attached, because ChartWidth and
    /// SelectedSeries use them without a null check.
    /// </summary>
    public EngineeringViewModel(Task<AnalyticsSystemOverviewEngineeringResponse> res, FilterModel requestParams, DurationFormat durationFormat)
    {
        RequestParams = requestParams;
        DurationFormat = durationFormat;
        Loading = true;
        m_watchDownPoints = new List<DateTimeDataPoint>();
        m_watchDownDoublePoints = new List<DateTimeDataPoint>();
        // Runs once the task finishes, whether it succeeded or failed.
        res.ContinueWith(t =>
        {
            try
            {
                Loading = false;
                // t.Result throws when the task failed or was cancelled, which sends control to
                // the catch block.
                m_res = t.Result;

                // m_res must be set first, because PrepareUnionedCollection reads WatchDown,
                // RepeatersSessions and Sessions through it.
                PrepareUnionedCollection();
                // series[0] is the disconnected list and series[1] is the usage list, both on the
                // same timestamps.
                List<Tuple<DateTimeEx, int>>[] series = NormalizeAndLimit(m_res.DisconnectedSerie, m_res.UsageSerie, m_res.Start, m_res.Stop);

                List<OverviewPercentSerie> d = new List<OverviewPercentSerie>
                {
                    new OverviewPercentSerie
                    {
                        Points = series[0].Select(x => new DateTimeDataPoint(x.Item1, x.Item2)).ToArray()
                    }
                };

                List<OverviewPercentSerie> u = new List<OverviewPercentSerie>
                {
                    new OverviewPercentSerie
                    {
                        Points = series[1].Select(x => new DateTimeDataPoint(x.Item1, x.Item2)).ToArray()
                    }
                };

                d[0].SerieColor = ColorSettings.Disconnected;
                u[0].SerieColor = ColorSettings.Busy;

                // Once m_watchDown is set, the next ChartWidth assignment builds annotations;
                // until then ChartWidth only stores the width.
                m_watchDown = PrepareWatchDown(m_res.WatchDown);
                PrepareViewSeries(d, u);


                // Notifications go out only after all data is prepared; listeners are then told
                // through DataLoaded.
                RiseProxyChanged();
                DataLoaded?.Invoke(this, EventArgs.Empty);
            }

            catch
            {
                // A failure in the task or in the processing above is shown as a dialog on the UI
                // thread through the dispatcher, with the message taken from the task's exception.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    MessageBoxCustomWindow.ShowCompositeConsoleDialog(Application.Current.MainWindow, Properties.Resources.Error, t.Exception?.GetBaseException().Message, MessageBoxWindowType.Information);
                });
            }
        });
    }


    /// <summary>
    /// Делаем объединённую таблицу данных для просмотра всеx станций и беспроводных репитеров из одного места.
    /// </summary>
    private void PrepareUnionedCollection()
    {
        // Rows are added in three groups (watch-down periods, repeater disconnect sessions, then
        // repeat sessions), each in source order. The list is replaced each time, not cleared.
        ChannelStates = new List<UnionedRow>();
        foreach (Tuple<DateTimeEx, DateTimeEx> watchDownItem in WatchDown)
        {
            ChannelStates.Add(new UnionedRow(watchDownItem));
        }

        foreach (RepeaterDisconnectSession repeaterDisconnectSession in RepeatersSessions)
        {
            ChannelStates.Add(new UnionedRow(repeaterDisconnectSession));
        }

        foreach (Tuple<string, string, Objects.TrboSystem.Messages.Rcm.CallControlNotification.CcnRepeatSession> sessionItem in Sessions)
        {
            ChannelStates.Add(new UnionedRow(sessionItem));
        }
    }

    /// <summary>
    /// Merges two step series into two lists with identical timestamps, so each point holds the
    /// disconnected and busy values in effect at that moment. Both lists are walked in order, so
    /// each is taken as sorted by time.
    /// </summary>
    private static List<Tuple<DateTimeEx, int>>[] NormalizeAndLimit(List<Tuple<DateTimeEx, int>> discList, List<Tuple<DateTimeEx, int>> busyList, DateTimeEx start, DateTimeEx stop)
    {
        Dictionary<DateTimeEx, int> disc = new();
        Dictionary<DateTimeEx, int> busy = new();

        IEnumerator<Tuple<DateTimeEx, int>> en1 = discList.GetEnumerator();
        IEnumerator<Tuple<DateTimeEx, int>> en2 = busyList.GetEnumerator();

        bool b1;
        // ldis and lbus hold the last point seen in each list; they start at value 0, keyed by
        // MinValue.
        Tuple<DateTimeEx, int> ldis = Tuple.Create(DateTimeEx.MinValue, 0);
        // Skips points before start and remembers the last one as the value in effect at start; b1
        // stays true if an in-range point was found.
        while (b1 = en1.MoveNext())
        {
            if (en1.Current.Item1 >= start)
            {
                break;
            }

            ldis = en1.Current;
        }

        bool b2;
        Tuple<DateTimeEx, int> lbus = Tuple.Create(DateTimeEx.MinValue, 0);

        while (b2 = en2.MoveNext())
        {
            if (en2.Current.Item1 >= start)
            {
                break;
            }

            lbus = en2.Current;
        }

        // Seeds one point that carries the pre-start values. It is keyed by the last disconnected
        // time before start when the first in-range disconnected point lies after start, and by
        // the last busy time before start otherwise. The null check covers a disconnected list
        // that has run out.
        if (en1.Current is not null && en1.Current.Item1 > start)
        {
            disc[ldis.Item1] = ldis.Item2;
            busy[ldis.Item1] = lbus.Item2;
        }
        else
        {
            busy[lbus.Item1] = lbus.Item2;
            disc[lbus.Item1] = ldis.Item2;
        }

        // Takes the earlier of the two current points, carrying the other list's last value. On
        // equal times the disconnected point goes first with the old busy value, and the busy
        // point then overwrites that key. Example: disconnected (09:00, 2), (10:30, 3), busy
        // (10:00, 1), start 10:00, stop 11:00 give disconnected 2, 2, 3, 3 and busy 0, 1, 1, 1 at
        // 09:00, 10:00, 10:30, 11:00.
        while (b1 || b2)
        {
            if (en1.Current is not null)
            {
                if (!b2 || en1.Current.Item1 <= en2.Current.Item1)
                {
                    disc[en1.Current.Item1] = en1.Current.Item2;
                    busy[en1.Current.Item1] = lbus.Item2;
                    ldis = en1.Current;
                    b1 = en1.MoveNext();
                    continue;
                }
            }

            // Reached when the disconnected list is exhausted or its current point is later than
            // the busy one.
            busy[en2.Current.Item1] = en2.Current.Item2;
            disc[en2.Current.Item1] = ldis.Item2;
            lbus = en2.Current;
            b2 = en2.MoveNext();
        }

        // When the last key is before stop, both last values are repeated at stop so the steps
        // reach the end of the range.
        if (disc.Count > 0)
        {
            if (disc.Keys.Last() < stop)
            {
                disc[stop] = disc.Last().Value;
                busy[stop] = busy.Last().Value;
            }
        }

        // Index 0 holds the disconnected values and index 1 the busy values.
        return new[] { disc.Select(x => Tuple.Create(x.Key, x.Value)).ToList(), busy.Select(x => Tuple.Create(x.Key, x.Value)).ToList() };
    }

    /// <summary>
    /// Each of the three collections starts with an empty anchor serie, followed by the
    /// disconnected series, the usage series, or both in that order. New collections replace the
    /// old ones, so each property is notified, along with SelectedSeries, which reads them.
    /// </summary>
    private void PrepareViewSeries(List<OverviewPercentSerie> disc, List<OverviewPercentSerie> usages)
    {
        ObservableCollection<OverviewPercentSerie> series1 = new();
        ObservableCollection<OverviewPercentSerie> series2 = new();
        ObservableCollection<OverviewPercentSerie> series3 = new();

        series1.Add(new OverviewPercentSerie
        {
            //anchor serie
        });

        foreach (OverviewPercentSerie item in disc)
        {
            series1.Add(item);
        }

        series2.Add(new OverviewPercentSerie
        {
            //anchor serie
        });
        foreach (OverviewPercentSerie item in usages)
        {
            series2.Add(item);
        }

        series3.Add(new OverviewPercentSerie
        {
            //anchor serie
        });

        foreach (OverviewPercentSerie item in disc)
        {
            series3.Add(item);
        }

        foreach (OverviewPercentSerie item in usages)
        {
            series3.Add(item);
        }

        DisconnectedPercentSeries = series1;
        UsagesPercentSeries = series2;
        AllPercentSeries = series3;
        OnPropertyChanged(nameof(DisconnectedPercentSeries));
        OnPropertyChanged(nameof(UsagesPercentSeries));
        OnPropertyChanged(nameof(AllPercentSeries));
        OnPropertyChanged(nameof(SelectedSeries));
    }

    #region PropertyChangedEventHandler

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// CallerMemberName supplies the calling property's name, so setters call this without
    /// arguments. The setters here raise it whether or not the value changed.
    /// </summary>
    [NotifyPropertyChangedInvocator]
    void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    #endregion
}
