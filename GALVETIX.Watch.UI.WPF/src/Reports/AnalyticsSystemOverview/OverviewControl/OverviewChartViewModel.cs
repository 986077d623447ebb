/*
 * Drives one chart in a chain of overview charts that show disconnected and busy channel counts
 * over time. Each chart can open a child chart for a narrower time selection. The constructor
 * awaits a pending response task on a worker thread and builds the series there, then publishes
 * them, the range bounds and the selection limits on the WPF dispatcher before raising DataLoaded.
 * The view then sets ChartWidth, which turns the response's outage intervals into region
 * annotations at least four pixels wide plus a matching step series. OnLoad sends a request for
 * the selected range and wraps it in a child view model; the child's commands clear this chart's
 * references, and another command opens an engineering view once the range is too small to drill
 * into.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsSystemOverview;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsSystemOverview.EngineeringView;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.DateRange;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;
using GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.EngineeringControl;
using GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.OverviewControl.Annotations;
using GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.TimeBar;
using GALVETIX.Watch.UI.WPF.Properties;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.OverviewControl
{
    /// <summary>
    /// Holds no data until the response task completes; before then, the range and count properties
    /// fall back to MinValue, zero or false through m_res.
    /// </summary>
    public class OverviewChartViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Null until the awaited response succeeds, and it stays null when the response fails;
        /// every proxy property and the theme handler test it.
        /// </summary>
        private AnalyticsSystemOverviewResponse m_res;

        /// <summary>
        /// PrepareViewSeries replaces this and the two collections below whole and announces the
        /// change, rather than editing them in place.
        /// </summary>
        public ObservableCollection<OverviewPercentSerie> DisconnectedPercentSeries { get; private set; } =
            new ObservableCollection<OverviewPercentSerie>();

        public ObservableCollection<OverviewPercentSerie> UsagesPercentSeries { get; private set; } =
            new ObservableCollection<OverviewPercentSerie>();

        public ObservableCollection<OverviewPercentSerie> AllPercentSeries { get; private set; } =
            new ObservableCollection<OverviewPercentSerie>();

        /// <summary>
        /// Kept as one list instance that ChartWidth refills in place, so a binding that holds it
        /// sees new content only when SelectedSeries is announced again.
        /// </summary>
        public List<RegionAnnotation> AnnotationCollection { get; } =
            new List<RegionAnnotation>();

        private readonly FilterModel m_filterParams;

        /// <summary>
        /// The request runner is shared down the chain: OnLoad passes the same delegate to every
        /// child it creates.
        /// </summary>
        private readonly Func<AnalyticsSystemOverviewRequest, CancellationToken, Task<AnalyticsSystemOverviewResponse>> m_runRequest;

        private readonly Func<AnalyticsSystemOverviewEngineeringRequest, CancellationToken, Task<AnalyticsSystemOverviewEngineeringResponse>> m_runEngineeringRequest;
        /// <summary>
        /// Receives a window title, the engineering view model and a handler; that handler resets
        /// m_canGotoEngineeringView so the command can be used again.
        /// </summary>
        private readonly Action<string, EngineeringViewModel, CancelEventHandler> m_showEngineeringView;


        /// <summary>
        /// Raw outage intervals in response order; ChartWidth merges neighbours by looking only at
        /// the last region it added, so it relies on this ascending order.
        /// </summary>
        private List<RegionAnnotation> m_watchDown;
        /// <summary>
        /// Step points that rise to ChannelsCount at each region start and fall to zero at its
        /// stop; m_watchDownDoublePoints has the same shape at DoubleChannelsCount for the All
        /// selection.
        /// </summary>
        private List<DateTimeDataPoint> m_watchDownPoints;
        private List<DateTimeDataPoint> m_watchDownDoublePoints;

        private SerieSelection m_serieSelection;
        private OverviewChartViewModel m_loadedChild;
        private bool m_loading;
        private bool m_childLoading;
        private bool m_canDrillDown;
        private char m_letter;
        private List<DateTimeDataPoint> m_drillDownPoints;
        private DateTimeEx m_selectionStart;
        private DateTimeEx m_selectionEnd;
        private DateTimeEx m_visibleMinimum;
        private DateTimeEx m_visibleMaximum;
        /// <summary>
        /// Zero until the view sets ChartWidth; the setter replaces zero with the range length in
        /// milliseconds, so the divisions by this width never see zero once data has loaded.
        /// </summary>
        private double m_chartWidth;
        private TimeSpan m_minSelectionRange;
        private TimeSpan m_maxSelectionRange;
        /// <summary>
        /// Cleared while an engineering window opened from this chart is showing, which disables
        /// the command.
        /// </summary>
        private bool m_canGotoEngineeringView = true;

        public OverviewChartViewModel(
            char letter,
            Task<AnalyticsSystemOverviewResponse> answer,
            Func<AnalyticsSystemOverviewRequest, 
            CancellationToken,
            Task<AnalyticsSystemOverviewResponse>> runRequest,
            Func<AnalyticsSystemOverviewEngineeringRequest, CancellationToken,
            Task<AnalyticsSystemOverviewEngineeringResponse>> runEngineeringRequest,
            Action<string, EngineeringViewModel, CancelEventHandler> showEngineeringView,
            SerieSelection serieSelection,
            DurationFormat durationFormat,
            FilterModel filter,
            ICommand close = null,
            ICommand makeDetails = null)

        {
            TimeBar = new TimeBar.TimeBar();
            // Loading starts true and is cleared on the dispatcher on both the success path and
            // the failure path.
            Loading = true;
            Letter = letter;
            m_runRequest = runRequest;
            m_runEngineeringRequest = runEngineeringRequest;
            m_showEngineeringView = showEngineeringView;
            m_filterParams = filter;
            CloseCommand = close;
            MakeDetailsCommand = makeDetails;
            LoadCommand = CommandHelper.Instance.NewCmd(OnLoad);
            MakeMainCommand = CommandHelper.Instance.NewCmd(OnMakeMain, CanMakeMain);
            GotoEngineeringViewCommand = CommandHelper.Instance.NewCmd(OnGotoEngineeringView, CanGotoEngineeringView);
            DrillDownPoints = new List<DateTimeDataPoint>();
            SerieSelection = serieSelection;
            m_watchDownPoints = new List<DateTimeDataPoint>();
            m_watchDownDoublePoints = new List<DateTimeDataPoint>();
            DurationFormat = durationFormat;
            // Colours are read from ColorSettings when the series are built, so a theme change has
            // to rebuild them through InstanceOnThemeChanged.
            GlobalThemeHelper.Instance.ThemeChanged += InstanceOnThemeChanged;

            // The response is awaited and the series are built off the UI thread; only the
            // property updates go through the dispatcher.
            Task.Run(async () =>
            {
                AnalyticsSystemOverviewResponse a;
                try
                {
                    a = await answer;
                }
                catch (Exception)
                {
                    // On any failure the chart stops loading and still raises DataLoaded, leaving
                    // m_res null so that Minimum and Maximum stay at MinValue.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        Loading = false;
                        DataLoaded?.Invoke(this, EventArgs.Empty);
                    });
                    return;
                }
                m_res = a;


                List<OverviewPercentSerie> disc, usages;
                // A natural response carries change lists, which GenerateMyPoints merges into one
                // disconnected serie and one busy serie on shared timestamps; otherwise each array
                // becomes its own serie in a shade of the base colour.
                if (a.IsNatural)
                {
                    var tempPoints = GenerateMyPoints(a.NaturalDisconnected, a.NaturalUsages, a.Start, a.Stop);
                    disc = new List<OverviewPercentSerie>()
                        {tempPoints[0]};
                    usages = new List<OverviewPercentSerie>()
                        {tempPoints[1]};
                }
                else
                {
                    disc = PreparePercentSerie(a.Disconnected, ColorSettings.Disconnected);
                    usages = PreparePercentSerie(a.Usages, ColorSettings.Busy);
                }

                m_watchDown = PrepareWatchDown(m_res.WatchDown);

                // Order matters here: ChartWidth re-applies any width the view set before loading,
                // which returned early then because m_watchDown was null, and it leaves a non-zero
                // width before SetMinMaxSelectionRange divides by it.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    PrepareViewSeries(disc, usages);

                    ChartWidth = m_chartWidth;

                    Loading = false;
                    // Minimum, Maximum and the counts are computed from m_res, so they have to be
                    // announced by hand after it is assigned.
                    RiseProxyChanged();

                    SetMinMaxSelectionRange();

                    // Drill-down is allowed when three quarters of the range, the largest allowed
                    // selection, still covers twice HorizontalResolution seconds. With 468 that is
                    // 936 seconds, so the range must be at least 1248 seconds.
                    CanDrillDown = (Maximum - Minimum).TotalSeconds * 0.75 >= HorizontalResolution * 2;

                    FilterInfoText = GetSpanString(Minimum, Maximum);

                    DataLoaded?.Invoke(this, EventArgs.Empty);
                });
            });
        }

        /// <summary>
        /// Does nothing before a response has loaded; otherwise it repeats the constructor's series
        /// build so the new theme colours are read again.
        /// </summary>
        private void InstanceOnThemeChanged()
        {
            if (m_res == null)
                return;

            List<OverviewPercentSerie> disc, usages;
            if (m_res.IsNatural)
            {
                var tempPoints = GenerateMyPoints(m_res.NaturalDisconnected, m_res.NaturalUsages, m_res.Start, m_res.Stop);
                disc = new List<OverviewPercentSerie>()
                    { tempPoints[0] };
                usages = new List<OverviewPercentSerie>()
                    { tempPoints[1] };
            }
            else
            {
                disc = PreparePercentSerie(m_res.Disconnected, ColorSettings.Disconnected);
                usages = PreparePercentSerie(m_res.Usages, ColorSettings.Busy);
            }

            m_watchDown = PrepareWatchDown(m_res.WatchDown);

            PrepareViewSeries(disc, usages);
        }

        public string FilterInfoText { get; set; }

        public DurationFormat DurationFormat { get; set; }

        
        public TimeBar.TimeBar TimeBar { get; set; }

        /// <summary>
        /// MinValue means no data, here and in Maximum; OnLoad and GenerateMyPoints also treat
        /// MinValue as unset.
        /// </summary>
        public DateTimeEx Minimum => m_res?.Start ?? DateTimeEx.MinValue;

        public DateTimeEx Maximum => m_res?.Stop ?? DateTimeEx.MinValue;

        public int ChannelsCount => m_res?.ChannelsCount ?? 0;

        /// <summary>
        /// Height of the outage step when both groups are shown together: twice the channel count.
        /// </summary>
        public int DoubleChannelsCount => ChannelsCount * 2;

        public bool IsNatural => m_res?.IsNatural ?? false;

        public int HorizontalResolution => m_res?.HorizontalResolution ?? 0;

        private void RiseProxyChanged()
        {
            OnPropertyChanged(nameof(Minimum));
            OnPropertyChanged(nameof(Maximum));
            OnPropertyChanged(nameof(ChannelsCount));
            OnPropertyChanged(nameof(DoubleChannelsCount));
            OnPropertyChanged(nameof(IsNatural));
            OnPropertyChanged(nameof(HorizontalResolution));
            OnPropertyChanged(nameof(Loading));
        }

        /// <summary>
        /// Setting this also announces SelectedSeries, because that property is rebuilt from the
        /// selection on every read.
        /// </summary>
        public SerieSelection SerieSelection
        {
            get => m_serieSelection;
            set
            {
                m_serieSelection = value;
                OnPropertyChanged(nameof(SerieSelection));
                OnPropertyChanged(nameof(SelectedSeries));
            }
        }

        /// <summary>
        /// Builds a new collection on every read. The first item is the outage step serie in a
        /// fixed orange at full opacity, followed by the series of the selected group. Under All
        /// the step uses the doubled height so it spans both groups.
        /// </summary>
        public ObservableCollection<OverviewPercentSerie> SelectedSeries
        {
            get
            {
                var wavesSerie = new OverviewPercentSerie()
                {
                    Opacity = 1,
                    Points = SerieSelection == SerieSelection.All ? m_watchDownDoublePoints.ToArray() : m_watchDownPoints.ToArray(),
                    SerieColor = System.Windows.Media.Color.FromRgb(236, 115, 57),
                    RenderType = true
                };

                var series = new ObservableCollection<OverviewPercentSerie>();
                series.Add(wavesSerie);
                
                if (SerieSelection == SerieSelection.All)
                {
                    foreach (OverviewPercentSerie serie in AllPercentSeries)
                        series.Add(serie);
                }

                if (SerieSelection == SerieSelection.Disconnected)
                {
                    foreach (OverviewPercentSerie serie in DisconnectedPercentSeries)
                        series.Add(serie);
                }

                if (SerieSelection == SerieSelection.Busy)
                {
                    foreach (OverviewPercentSerie serie in UsagesPercentSeries)
                        series.Add(serie);
                }

                return series;
            }
        }

        /// <summary>
        /// OnLoad replaces it, and it is cleared by the child's close command or by make-main one
        /// level up; a child's own LoadedChild changes reach this chart's listeners through
        /// VOnPropertyChanged.
        /// </summary>
        public OverviewChartViewModel LoadedChild
        {
            get => m_loadedChild;
            private set
            {
                m_loadedChild = value;
                OnPropertyChanged(nameof(LoadedChild));
            }
        }

        public bool Loading
        {
            get => m_loading;
            private set
            {
                m_loading = value;
                OnPropertyChanged(nameof(Loading));
            }
        }

        /// <summary>
        /// OnLoad sets this true and clears it on its early exits, or when the child's request task
        /// completes in any state.
        /// </summary>
        public bool ChildLoading
        {
            get => m_childLoading;
            set
            {
                m_childLoading = value;
                OnPropertyChanged(nameof(ChildLoading));
            }
        }

        
        public bool CanMakeDetails
        {
            get
            {
                return LoadedChild != null && MakeDetailsCommand != null;
            }
        }

        public bool CanDrillDown
        {
            get => m_canDrillDown;
            set
            {
                m_canDrillDown = value;
                OnPropertyChanged(nameof(CanDrillDown));
            }
        }

        public char Letter
        {
            get => m_letter;
            set
            {
                m_letter = value;
                OnPropertyChanged(nameof(Letter));
            }
        }

        public List<DateTimeDataPoint> DrillDownPoints
        {
            get => m_drillDownPoints;
            set
            {
                m_drillDownPoints = value;
                OnPropertyChanged(nameof(DrillDownPoints));
            }
        }

        public DateTimeEx SelectionStart
        {
            get => m_selectionStart;
            set
            {
                m_selectionStart = value;
                OnPropertyChanged(nameof(SelectionStart));
            }
        }

        public DateTimeEx SelectionEnd
        {
            get => m_selectionEnd;
            set
            {
                m_selectionEnd = value;
                OnPropertyChanged(nameof(SelectionEnd));
            }
        }

        /// <summary>
        /// Both visible bounds come from the view. ChartWidth uses their difference to size the
        /// minimum annotation width, and setting either bound announces CanDrillDown again; the
        /// minimum does so only when both bounds are already set.
        /// </summary>
        public DateTimeEx VisibleMinimum
        {
            private get => m_visibleMinimum;
            set
            {
                m_visibleMinimum = value;
                if(m_visibleMinimum != DateTimeEx.MinValue && m_visibleMaximum != DateTimeEx.MinValue)
                    OnPropertyChanged(nameof(CanDrillDown));
            }
        }

        public DateTimeEx VisibleMaximum
        {
            private get => m_visibleMaximum;
            set
            {
                m_visibleMaximum = value;
                OnPropertyChanged(nameof(CanDrillDown));
            }
        }

        /// <summary>
        /// Write-only width in pixels, set by the view. Each set recomputes the selection limits
        /// and rebuilds the outage regions so that none is thinner than four pixels of the visible
        /// range.
        /// </summary>
        public double ChartWidth
        {
            set
            {
                if (value == 0)
                    value = (Maximum - Minimum).TotalMilliseconds;

                m_chartWidth = value;

                if (m_watchDown == null)
                    return;

                SetMinMaxSelectionRange();

                var newList = new List<RegionAnnotation>();

                // Example: a visible hour is 3,600,000 ms; at 900 pixels that is 4,000 ms per
                // pixel, so minimumRange is 16 seconds.
                TimeSpan periodInMilliseconds = (VisibleMaximum - VisibleMinimum);
                var minimumRange = TimeSpan.FromMilliseconds((periodInMilliseconds.TotalMilliseconds / m_chartWidth) * 4);
                CanDrillDown = (Maximum - Minimum).TotalSeconds * 0.75 >= HorizontalResolution * 2;

                foreach (var wave in m_watchDown)
                {
                    // A region shorter than minimumRange is stretched to Start plus minimumRange
                    // and merged into the previous region when the two overlap; wider regions are
                    // kept as they are and are not merged.
                    var waveRange = wave.Stop - wave.Start;
                    if (waveRange < minimumRange)
                    {
                        if (wave.Stop + (minimumRange - waveRange) < Maximum)
                        {
                            // Example with a 16 second minimum: the region 10:00:00 to 10:00:02
                            // becomes 10:00:00 to 10:00:16, and the next region, 10:00:10 to
                            // 10:00:12, stretches to 10:00:26 and overlaps it, so the two merge
                            // into 10:00:00 to 10:00:26.
                            if (newList.Any() && newList.Last().Stop >= wave.Start)
                            {
                                var start = newList.Last().Start;
                                newList.RemoveAt(newList.Count - 1);

                                newList.Add(new RegionAnnotation(start, wave.Stop + (minimumRange - waveRange)));
                            }
                            else
                            {
                                newList.Add(new RegionAnnotation(wave.Start, wave.Stop + (minimumRange - waveRange)));
                            }
                        }
                        else if (!newList.Any() || newList.Last().Stop != Maximum)
                        {
                            // Reached when stretching would touch or pass Maximum: the region is
                            // anchored to end at Maximum and is not added again if the last region
                            // already ends there.
                            newList.Add(new RegionAnnotation(Maximum - minimumRange, Maximum));
                        }
                    }
                    else
                    {
                        newList.Add(wave);
                    }
                }

                // The shared collection and the step points are replaced only when the region
                // count differs and at least one new region has no existing match with the same
                // Start and Stop; otherwise the previous regions stay.
                bool needsUpdate = false;
                if (AnnotationCollection.Count() != newList.Count)
                {
                    foreach (RegionAnnotation regionAnnotation in newList)
                    {
                        if (AnnotationCollection.FirstOrDefault(x => x.Start == regionAnnotation.Start && x.Stop == regionAnnotation.Stop) == null)
                        {
                            needsUpdate = true;
                            break;
                        }
                    }
                }

                if (needsUpdate)
                {
                    AnnotationCollection.Clear();
                    AnnotationCollection.AddRange(newList);

                    m_watchDownPoints.Clear();
                    m_watchDownDoublePoints.Clear();
                    // Each region becomes two points, a rise at Start and a drop to zero at Stop,
                    // so the step serie draws one block per outage.
                    foreach (RegionAnnotation regionAnnotation in newList)
                    {
                        m_watchDownDoublePoints.Add(new DateTimeDataPoint(regionAnnotation.Start, DoubleChannelsCount));
                        m_watchDownDoublePoints.Add(new DateTimeDataPoint(regionAnnotation.Stop, 0));

                        m_watchDownPoints.Add(new DateTimeDataPoint(regionAnnotation.Start, ChannelsCount));
                        m_watchDownPoints.Add(new DateTimeDataPoint(regionAnnotation.Stop, 0));
                    }

                    OnPropertyChanged(nameof(SelectedSeries));
                }
            }
        }

        public TimeSpan MinSelectionRange
        {
            get { return m_minSelectionRange; }
            set
            {
                m_minSelectionRange = value;
                OnPropertyChanged(nameof(MinSelectionRange));
            }
        }

        public TimeSpan MaxSelectionRange
        {
            get { return m_maxSelectionRange; }
            set
            {
                m_maxSelectionRange = value;
                OnPropertyChanged(nameof(MaxSelectionRange));
            }
        }

        /// <summary>
        /// The minimum selection is the larger of 32 pixels' worth of time and twice
        /// HorizontalResolution seconds; the maximum is three quarters of the range. Example: one
        /// day at 800 pixels gives 32/800 of 86,400 s, which is 3,456 s, against 936 s for a
        /// resolution of 468. So the minimum is 3,456 s and the maximum is 64,800 s.
        /// </summary>
        public void SetMinMaxSelectionRange()
        {
            var pixelLimit = TimeSpan.FromMilliseconds((32d / m_chartWidth) * (Maximum - Minimum).TotalMilliseconds);
            var minVal = TimeSpan.FromSeconds(HorizontalResolution * 2);
            MinSelectionRange = pixelLimit > minVal ? pixelLimit : minVal;

            MaxSelectionRange = TimeSpan.FromMilliseconds((Maximum - Minimum).TotalMilliseconds * 0.75);
        }

        public ICommand CloseCommand { get; }
        public ICommand LoadCommand { get; }

        public ICommand MakeMainCommand { get; }
        public ICommand MakeDetailsCommand { get; }
        public ICommand GotoEngineeringViewCommand { get; }

        /// <summary>
        /// Takes the range from an optional two-element DateTimeEx array parameter, which also
        /// becomes the selection; without one it uses the current selection.
        /// </summary>
        private void OnLoad(object o)
        {
            ChildLoading = true;
            DateTimeEx min = SelectionStart, max = SelectionEnd;

            if (o is object[] p)
            {
                if (p.Length == 2 && p[0] is DateTimeEx minD && p[1] is DateTimeEx maxD)
                {
                    min = minD;
                    max = maxD;

                    SelectionStart = minD;
                    SelectionEnd = maxD;
                }
            }

            // Unset bounds, or an empty or inverted range, create no child.
            if (min == DateTimeEx.MinValue || max == DateTimeEx.MinValue || min >= max)
            {
                ChildLoading = false;
                return;
            }

            // Asking for the same range as the loaded child opens nothing new; it only closes that
            // child's own child, which cuts the chain back to it.
            if (LoadedChild != null && min == LoadedChild.Minimum && max == LoadedChild.Maximum)
            {
                if (LoadedChild.LoadedChild != null)
                {
                    LoadedChild.LoadedChild = null;
                }

                ChildLoading = false;
                return;
            }

            // The child request copies this chart's filter and replaces its time part with a
            // Between date range for the selection; the stored filter is left as it was for later
            // requests.
            AnalyticsSystemOverviewRequest request = new AnalyticsSystemOverviewRequest()
            {
                HorizontalResolution = 468,
                Params = new FilterModel(m_filterParams)
            };

            request.Params.TimeParams.Type = TimeParamsType.DateRange;
            request.Params.TimeParams.DateRange.Type = DateRangeType.Between;
            request.Params.TimeParams.DateRange.Begin = min;
            request.Params.TimeParams.DateRange.End = max;

            ICommand me = CommandHelper.Instance.NewCmd(o1 =>
            {
                // remove PropertyChanged event handler, now this VM is at the end of stack
                LoadedChild.PropertyChanged -= VOnPropertyChanged;
                // This command is given to the child as its close command; it unhooks the
                // forwarding handler before clearing LoadedChild.
                LoadedChild = null;
            });


            var answer = Task.Run(() =>
            {
                return m_runRequest(request, CancellationToken.None);
            });

            // Runs whether the request succeeded, failed or was cancelled, so the busy flag is
            // cleared once the task ends.
            answer.ContinueWith(t => Application.Current.Dispatcher.Invoke(() => ChildLoading = false));

            // Given to the child as its make-details command; it drops the grandchild so the child
            // becomes the last chart in the chain.
            ICommand makeMain = CommandHelper.Instance.NewCmd(o1 => { LoadedChild.LoadedChild = null; },
                o1 => LoadedChild != null && LoadedChild.LoadedChild != null);

            // The letter advances by one character code, so A opens B. The child gets the stored
            // filter, not the narrowed request filter, and builds its own requests from it.
            var child = new OverviewChartViewModel(
                (char)(Convert.ToUInt16(Letter) + 1),
                answer,
                m_runRequest,
                m_runEngineeringRequest,
                m_showEngineeringView,
                SerieSelection,
                DurationFormat,
                m_filterParams,
                me,
                makeMain);

            // Forwarding makes LoadedChild changes deeper in the chain visible to this chart's
            // listeners.
            child.PropertyChanged += VOnPropertyChanged;
            LoadedChild = child;
        }

        /// <summary>
        /// Enabled only when there is a grandchild to drop.
        /// </summary>
        private bool CanMakeMain(object o)
        {
            return LoadedChild != null && LoadedChild.LoadedChild != null;
        }

        private void OnMakeMain(object o)
        {
            LoadedChild.LoadedChild = null;
        }

        /// <summary>
        /// Enabled only when drill-down is no longer possible, an engineering runner exists, and no
        /// engineering window opened from this chart is showing.
        /// </summary>
        private bool CanGotoEngineeringView(object o)
        {
            return CanDrillDown == false && m_runEngineeringRequest != null && m_canGotoEngineeringView == true;
        }

        /// <summary>
        /// Requests engineering data for the whole loaded range with a copy of the filter; the
        /// request starts before the window is shown.
        /// </summary>
        private void OnGotoEngineeringView(object o)
        {
            AnalyticsSystemOverviewEngineeringRequest request = new AnalyticsSystemOverviewEngineeringRequest()
            {
                Params = new FilterModel(m_filterParams)
            };

            request.Params.TimeParams.Type = TimeParamsType.DateRange;
            request.Params.TimeParams.DateRange.Begin = Minimum;
            request.Params.TimeParams.DateRange.End = Maximum;

            EngineeringViewModel engVm = new EngineeringViewModel(
                Task.Run(() =>
                {
                    return m_runEngineeringRequest(request, CancellationToken.None);
                }),
                request.Params,
                DurationFormat)
            {
                SerieSelection = this.SerieSelection,
                // в движке сохраняются окна с DateTime а не DateTimeEx
                Start = (DateTime)Minimum,
                Stop = (DateTime)Maximum
            };

            // The title joins the default text of both bounds with a dash.
            string wndtitle = Minimum + " - " + Maximum;

            // Cleared before showing, so a second click cannot open another window; the handler
            // passed along sets it back.
            m_canGotoEngineeringView = false;
            m_showEngineeringView(wndtitle, engVm, (sender, args) => m_canGotoEngineeringView = true);
        }

        #region PropertyChange

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler DataLoaded;

        /// <summary>
        /// Only LoadedChild changes are passed on, and the child is kept as sender, so a listener
        /// can tell which level of the chain changed.
        /// </summary>
        private void VOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (propertyChangedEventArgs.PropertyName.Equals(nameof(LoadedChild)))
                PropertyChanged?.Invoke(sender, propertyChangedEventArgs);
        }

        #endregion

        /// <summary>
        /// When both bounds pass IsEndOfDay, bounds on the same local date give one short date, and
        /// other pairs fill the pattern, by default Resources.FormatBetween, with two short dates.
        /// Any other pair prints both values joined by a dash.
        /// </summary>
        private string GetSpanString(DateTimeEx start, DateTimeEx stop, string localizeFormat = null)
        {
            string pattern = localizeFormat ?? Resources.FormatBetween;
            if (start.IsEndOfDay() && stop.IsEndOfDay())
            {
                if (start.LocalDateTime.Date.Equals(stop.LocalDateTime.Date))
                    return start.ToShortDateString();
                return string.Format(
                    pattern,
                    start.ToShortDateString(),
                    stop.ToShortDateString());
            }
            else
            {
                return string.Format(
                    "{0} - {1}",
                    start,
                    stop);
            }

        }

        /// <summary>
        /// Merges two change lists of timestamp and count into one disconnected serie and one busy
        /// serie that share every timestamp; at each change the other list's last value is carried
        /// over.
        /// </summary>
        private static List<OverviewPercentSerie> GenerateMyPoints(
                List<Tuple<DateTimeEx, int>> discList,
                List<Tuple<DateTimeEx, int>> busyList,
                DateTimeEx start,
                DateTimeEx stop)
        {
            List<Tuple<DateTimeEx, int, int>> tempPoints = new List<Tuple<DateTimeEx, int, int>>();
            var discIt = discList.GetEnumerator();
            var busyIt = busyList.GetEnumerator();

            // An unset or zero-length range gives an empty list.
            if ((start == DateTimeEx.MinValue && stop == DateTimeEx.MinValue) || start == stop)
                return new List<OverviewPercentSerie>();

            int discVal = 0, busyVal = 0;

            // Entries before start are consumed and only the last one's value is kept as the value
            // in force at start. The enumerator is left on the first entry at or after start, and
            // a null Current is treated as a finished list.
            while (discIt.MoveNext() && discIt.Current.Item1 < start)
            {
                discVal = discIt.Current.Item2;
            }

            
            while (busyIt.MoveNext() && busyIt.Current.Item1 < start)
            {
                busyVal = busyIt.Current.Item2;
            }

            Tuple<DateTimeEx, int> local1 = null;
            Tuple<DateTimeEx, int> local2 = null;
            if (discIt.Current != null)
                local1 = discIt.Current;
            if (busyIt.Current != null)
                local2 = busyIt.Current;

            // A start point with the carried values is added unless either list has a change
            // exactly at start, which the loop then adds itself.
            if ((discIt.Current == null || discIt.Current.Item1 != start) &&
                (busyIt.Current == null || busyIt.Current.Item1 != start))
            {
                tempPoints.Add(new Tuple<DateTimeEx, int, int>(start, discVal, busyVal));
            }

            // Each pass takes the earlier of the two pending changes, and equal times take the
            // busy branch first. After one list runs out, the one-list branches below can run in
            // the same pass. Example: start 10:00, disconnected (9:50, 3), (10:05, 1) and busy
            // (10:02, 2) give the points 10:00 (3, 0), 10:02 (3, 2) and 10:05 (1, 2).
            do
            {
                if (local1 == null && local2 == null)
                    break;

                if (local1 != null && local2 != null)
                {
                    if (local1.Item1 < local2.Item1)
                    {
                        tempPoints.Add(new Tuple<DateTimeEx, int, int>(local1.Item1, local1.Item2, busyVal));
                        discVal = local1.Item2;
                        if (discIt.MoveNext())
                            local1 = discIt.Current;
                        else
                            local1 = null;
                    }
                    else
                    {
                        tempPoints.Add(new Tuple<DateTimeEx, int, int>(local2.Item1, discVal, local2.Item2));
                        busyVal = local2.Item2;
                        if (busyIt.MoveNext())
                            local2 = busyIt.Current;
                        else
                            local2 = null;
                    }
                }

                if (local1 != null && local2 == null)
                {
                    tempPoints.Add(new Tuple<DateTimeEx, int, int>(local1.Item1, local1.Item2, busyVal));
                    discVal = local1.Item2;
                    if (discIt.MoveNext())
                        local1 = discIt.Current;
                    else
                        local1 = null;
                }

                if (local1 == null && local2 != null)
                {
                    tempPoints.Add(new Tuple<DateTimeEx, int, int>(local2.Item1, discVal, local2.Item2));
                    busyVal = local2.Item2;
                    if (busyIt.MoveNext())
                        local2 = busyIt.Current;
                    else
                        local2 = null;
                }

            } while (tempPoints.Last().Item1 <= stop);

            // Both arrays are sized to hold every merged point, including one that may lie past
            // stop.
            List<OverviewPercentSerie> resultList = new List<OverviewPercentSerie>();

            OverviewPercentSerie disconnectedSerie = new OverviewPercentSerie();
            disconnectedSerie.Points = new DateTimeDataPoint[tempPoints.Count];
            disconnectedSerie.SerieColor = ColorSettings.Disconnected;
            OverviewPercentSerie busySerie = new OverviewPercentSerie();
            busySerie.Points = new DateTimeDataPoint[tempPoints.Count];
            busySerie.SerieColor = ColorSettings.Busy;
            resultList.Add(disconnectedSerie);
            resultList.Add(busySerie);

            int lastDiscVal = 0;
            int lastBusyVal = 0;
            var i = 0;
            foreach (Tuple<DateTimeEx, int, int> pointWithTwoValues in tempPoints)
            {
                // The loop above stops after the first point past stop, so only the last merged
                // point can lie past stop; it is skipped, which leaves the last slot null.
                if (pointWithTwoValues.Item1 > stop)
                    break;

                resultList[0].Points[i] = new DateTimeDataPoint()
                    {ChangeTime = pointWithTwoValues.Item1, Value = pointWithTwoValues.Item2};
                resultList[1].Points[i] = new DateTimeDataPoint()
                    {ChangeTime = pointWithTwoValues.Item1, Value = pointWithTwoValues.Item3};
                
                lastDiscVal = resultList[0].Points[i].Value;
                lastBusyVal = resultList[1].Points[i].Value;

                i++;
            }

            // When the last slot of both arrays is null, it is filled with a point at stop that
            // carries the last values, so both series end exactly at stop.
            if (resultList[0].Points[resultList[0].Points.Length - 1] == null &&
                resultList[1].Points[resultList[1].Points.Length - 1] == null)
            {
                resultList[0].Points[resultList[0].Points.Length - 1] = new DateTimeDataPoint()
                    { ChangeTime = stop, Value = lastDiscVal };
                resultList[1].Points[resultList[0].Points.Length - 1] = new DateTimeDataPoint()
                    { ChangeTime = stop, Value = lastBusyVal };
            }

            return resultList;
        }


        /// <summary>
        /// Turns each start and stop tuple into a region, keeping the order.
        /// </summary>
        private static List<RegionAnnotation> PrepareWatchDown(List<Tuple<DateTimeEx, DateTimeEx>> watchDown)
        {
            return watchDown.Select(item => new RegionAnnotation(item.Item1, item.Item2)).ToList();
        }

        /// <summary>
        /// Makes one serie per array, each coloured by ColorSettings.GetColor from its index, the
        /// array count and the base colour; the serie takes the array reference itself. An empty
        /// list gives no series.
        /// </summary>
        private static List<OverviewPercentSerie> PreparePercentSerie(List<DateTimeDataPoint[]> data, System.Windows.Media.Color colorSettings)
        {
            List<OverviewPercentSerie> resultList = new List<OverviewPercentSerie>();
            for (int i = 0; i < data.Count; i++)
            {
                OverviewPercentSerie localSerie = new OverviewPercentSerie();
                localSerie.Points = data[i];
                localSerie.SerieColor = ColorSettings.GetColor(i, data.Count, colorSettings);
                resultList.Add(localSerie);
            }

            return resultList;
        }

        /// <summary>
        /// Builds one opaque serie of xResolution evenly spaced points. Each point's value is the
        /// sum of all disconnected and busy values at that index, with missing points counted as
        /// zero, and every serie is read at indices 0 to xResolution minus one. Example: one hour
        /// with xResolution 4 gives points at 0, 15, 30 and 45 minutes.
        /// </summary>
        private static OverviewPercentSerie PrepareOutlineSerie(
            List<OverviewPercentSerie> disconnected,
            List<OverviewPercentSerie> usages,
            int xResolution,
            DateTimeEx start,
            DateTimeEx stop, System.Windows.Media.Color color)
        {
            if (xResolution <= 0 || (disconnected == null && usages == null) ||
                (!disconnected.Any() && !usages.Any()))
            {
                return new OverviewPercentSerie();
            }

            OverviewPercentSerie localSerie = new OverviewPercentSerie()
            {
                Opacity = 1,
                RenderType = true,
                SerieColor = color,
                Points = new DateTimeDataPoint[xResolution]
            };


            TimeSpan timeInterval =
                TimeSpan.FromMilliseconds((stop - start).TotalMilliseconds / xResolution);
            for (int i = 0; i < xResolution; i++)
            {
                DateTimeEx localPoint = start + TimeSpan.FromMilliseconds(timeInterval.TotalMilliseconds * i);
                var discValue = disconnected != null
                    ? disconnected.Sum(x => x.Points[i] == null ? 0 : x.Points[i].Value)
                    : 0;
                var busyValue = usages != null ? usages.Sum(x => x.Points[i] == null ? 0 : x.Points[i].Value) : 0;

                localSerie.Points[i] = new DateTimeDataPoint(localPoint, discValue + busyValue);
            }

            return localSerie;
        }

        /// <summary>
        /// Series go into fresh collections, with All holding the disconnected series followed by
        /// the busy ones. The properties are swapped and announced rather than edited in place, and
        /// SelectedSeries is announced last so it rebuilds from the new sets.
        /// </summary>
        private void PrepareViewSeries(List<OverviewPercentSerie> disc, List<OverviewPercentSerie> usages)
        {
            ObservableCollection<OverviewPercentSerie> disconnected = new ObservableCollection<OverviewPercentSerie>();
            ObservableCollection<OverviewPercentSerie> busy = new ObservableCollection<OverviewPercentSerie>();
            ObservableCollection<OverviewPercentSerie> all = new ObservableCollection<OverviewPercentSerie>();

            foreach (var serie in disc)
            {
                disconnected.Add(serie);
                all.Add(serie);
            }

            foreach (var serie in usages)
            {
                busy.Add(serie);
                all.Add(serie);
            }

            DisconnectedPercentSeries = disconnected;
            UsagesPercentSeries = busy;
            AllPercentSeries = all;

            OnPropertyChanged(nameof(DisconnectedPercentSeries));
            OnPropertyChanged(nameof(UsagesPercentSeries));
            OnPropertyChanged(nameof(AllPercentSeries));
            OnPropertyChanged(nameof(SelectedSeries));
        }

        /// <summary>
        /// Notifies listeners that a property value has changed.
        /// </summary>
        /// <param name="propertyName">Name of the property used to notify listeners.  This
        /// value is optional and can be provided automatically when invoked from compilers
        /// that support <see cref="CallerMemberNameAttribute"/>.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
