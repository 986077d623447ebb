/*
 * Drives a WPF overview report built from a chain of charts. Run sends the filter to the
 * RunRequest delegate off the UI thread, then, back on the dispatcher, creates the root chart 'A'
 * with the middle third of the returned range preselected and starts its load. Each chart may
 * point to a LoadedChild, so the charts form a chain whose end is the current chart exposed
 * through CurrentChild and GotoEngineeringViewCommand. When the root reports a new LoadedChild, or
 * the history limit changes, UpdateHistoryChildrens splits the current chart's ancestors between
 * two bound collections: the newest ones, up to OverviewHistoryLimit, go to HistoryChildrens and
 * the rest to OldHistoryChildrens.
 */
using DevExpress.Xpf.Core.ServerMode;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsSystemOverview;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsSystemOverview.EngineeringView;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.EngineeringControl;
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

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.OverviewControl
{
    public class OverviewAnalyticViewModel : INotifyPropertyChanged
    {
        #region Fields
        /// <summary>
        /// Первый элемент списка
        /// </summary>
        OverviewChartViewModel m_firstChild;
        /// <summary>
        /// Backing field for Loading, which the UI shows as a busy indicator over all charts.
        /// </summary>
        bool m_loading;
        SerieSelection m_serieSelection;
        bool m_autoload;

        bool m_detailsCrosshair;
        bool m_otherCrosshair;
        bool m_headerShift;
        bool m_headerTextShift;
        bool m_loadingOnChildLoading;

        /// <summary>
        /// Default split point between the two history collections; the setter clamps it to zero or
        /// more.
        /// </summary>
        int m_overviewHistoryLimit = 5;
        /// <summary>
        /// Holds the oldest ancestors of the current chart, those beyond OverviewHistoryLimit, and
        /// is exposed as OldHistoryChildrens.
        /// </summary>
        ObservableCollection<OverviewChartViewModel> m_oldHistoryChildrens = new ObservableCollection<OverviewChartViewModel>();

        /// <summary>
        /// Holds up to OverviewHistoryLimit of the newest ancestors of the current chart, and is
        /// exposed as HistoryChildrens.
        /// </summary>
        ObservableCollection<OverviewChartViewModel> m_historyBuffer = new ObservableCollection<OverviewChartViewModel>();
        int m_minChartHeight = 50;
        #endregion

        #region Properies

        public string FilterInfo
        {
            get; set;
        }
        /// <summary>
        /// Количество графиков, отображаемых в истории обзора
        /// </summary>
        public int OverviewHistoryLimit
        {
            get => m_overviewHistoryLimit;
            set
            {
                if (value < 0)
                {
                    // A negative limit is treated as zero, so every ancestor is moved into
                    // OldHistoryChildrens.
                    value = 0;
                }

                m_overviewHistoryLimit = value;
                OnPropertyChanged();
                // Re-splits the existing chain at once, so the bound collections reflect the new
                // limit without waiting for a reload.
                this.UpdateHistoryChildrens();
            }
        }
        /// <summary>
        /// Метод для выполнения запросов в базу
        /// <para>Вызывается из <see cref="OverviewChartViewModel.LoadCommand"/></para>
        /// </summary>
        public Func<AnalyticsSystemOverviewRequest, CancellationToken, Task<AnalyticsSystemOverviewResponse>> RunRequest
        { get; set; }
        /// <summary>
        /// Метод для запуска запросов для подробной информации о интервале
        /// </summary>
        public Func<AnalyticsSystemOverviewEngineeringRequest, CancellationToken, Task<AnalyticsSystemOverviewEngineeringResponse>> RunEngineeringRequest
        {
            get; set;
        }
        /// <summary>
        /// Метод, вызываемый при нажатии кнопки перехода в подробную информацию о интервале.
        /// <para>Передается выбранная вьюмодель графика</para>
        /// </summary>
        public Action<string, EngineeringViewModel, CancelEventHandler> ShowEngineeringView
        { get; set; }
        /// <summary>
        /// Флаг загрузки. Отображает кружок загрузки над всеми графиками и баром
        /// </summary>
        public bool Loading
        {
            get { return m_loading; }
            set { m_loading = value; OnPropertyChanged(); }
        }
        /// <summary>
        /// Старые историчекий чарты. 
        /// Лежат тут, что бы биндинг в xaml работал сразу 
        /// </summary>
        public ObservableCollection<OverviewChartViewModel> OldHistoryChildrens
        {
            get
            {
                return m_oldHistoryChildrens;
            }
        }
        /// <summary>
        /// Активные историческиe чарты (часть обзора)
        /// </summary>
        public ObservableCollection<OverviewChartViewModel> HistoryChildrens
        {
            get
            {
                return m_historyBuffer;
            }
        }
        /// <summary>
        /// Обновить массив активных исторических чартов
        /// </summary>
        private void UpdateHistoryChildrens()
        {
            // GetList yields deepest first, so for a chain A→B→C this gives [C,B,A]; dropping
            // index 0 removes the current chart C and reversing leaves the ancestors root-first,
            // [A,B].
            var Etalon = GetList(m_firstChild).ToList();
            if (Etalon.Any())
            {
                Etalon.RemoveAt(0);
                Etalon.Reverse();
            }
            //Удаление графиков
            foreach (var HistoryChildren in m_historyBuffer.Except(Etalon).ToList())
            {
                m_historyBuffer.Remove(HistoryChildren);
                m_oldHistoryChildrens.Remove(HistoryChildren);
            }
            List<OverviewChartViewModel> activeHistory = new List<OverviewChartViewModel>();
            // Takes the oldest Count minus limit charts. With limit 5 and seven ancestors A..G
            // this yields A and B; with fewer ancestors than the limit the loop does not run.
            for (int i = 0; i < Etalon.Count - OverviewHistoryLimit; i++)
            {
                activeHistory.Add(Etalon[i]);
            }
            List<OverviewChartViewModel> oldHistory = new List<OverviewChartViewModel>();
            int oldHistCount = Math.Min(Etalon.Count, OverviewHistoryLimit);

            // Takes the newest min(Count, limit) charts: for A..G with limit 5, i runs from 2 to 6
            // and yields C..G.
            for (int i = Etalon.Count - oldHistCount; 0 <= i && i < Etalon.Count; i++)
            {
                oldHistory.Add(Etalon[i]);
            }

            //Добавление отсутствующих графиков
            var newActive = activeHistory.Except(m_oldHistoryChildrens).ToList();
            var activeForRemove = m_oldHistoryChildrens.Except(activeHistory).ToList();
            UpdateCollection(m_oldHistoryChildrens, newActive, activeForRemove);

            var newHistAct = oldHistory.Except(m_historyBuffer).ToList();
            var histAct = m_historyBuffer.Except(oldHistory).ToList();
            UpdateCollection(m_historyBuffer, newHistAct, histAct);

            // CurrentChild and GotoEngineeringViewCommand are computed from the chain, so change
            // notifications are raised by hand after it changes.
            OnPropertyChanged("CurrentChild");
            OnPropertyChanged("GotoEngineeringViewCommand");
            OnPropertyChanged("HistoryChildrens");
        }
        /// <summary>
        /// Applies a diff to a bound collection: removals first, then each new chart is inserted
        /// right after the chart whose LoadedChild it is. When no such parent is present, IndexOf
        /// of null gives -1 and the chart goes to index 0.
        /// </summary>
        private void UpdateCollection(ObservableCollection<OverviewChartViewModel> target,
            List<OverviewChartViewModel> newEl, List<OverviewChartViewModel> forRemove)
        {
            foreach (var remove in forRemove)
            {
                target.Remove(remove);
            }
            foreach (var toadd in newEl)
            {
                var prev = target.FirstOrDefault(x => x.LoadedChild == toadd);

                target.Insert(target.IndexOf(prev) + 1, toadd);
            }
        }



        /// <summary>
        /// Последний активный элемент обзора
        /// </summary>
        public OverviewChartViewModel CurrentChild
        {
            get
            {
                // Walks the LoadedChild chain from the root, so this is null until Run has created
                // the root chart.
                return GetLast(m_firstChild);
            }
        }
        /// <summary>
        /// Выбор, по какой серии загружать данные
        /// </summary>
        public SerieSelection SerieSelection
        {
            get => m_serieSelection;
            set
            {
                // Only charts currently in HistoryChildrens receive the new selection; charts
                // already in OldHistoryChildrens keep their earlier value.
                foreach (var historyBufferItem in m_historyBuffer)
                {
                    historyBufferItem.SerieSelection = value;
                }

                m_serieSelection = value;
                this.OnPropertyChanged();
            }
        }
        /// <summary>
        /// Минимальная высота графика
        /// </summary>
        public int MinChartHeight
        {
            get { return m_minChartHeight; }
            set { m_minChartHeight = value; OnPropertyChanged(); }
        }
        /// <summary>
        /// Флаг автозагрузки.
        /// </summary>
        public bool Autoload
        {
            get { return m_autoload; }
            set { m_autoload = value; OnPropertyChanged(); }
        }
        /// <summary>
        /// Перекрестия в по окончательному времени в детализации 
        /// с доп. информацией о времени
        /// </summary>
        public bool DetailsCrosshair
        {
            get { return m_detailsCrosshair; }
            set { m_detailsCrosshair = value; OnPropertyChanged(); }
        }
        /// <summary>
        /// Перекрестия в остальных чартах
        /// </summary>
        public bool OtherCrosshair
        {
            get { return m_otherCrosshair; }
            set { m_otherCrosshair = value; OnPropertyChanged(); }
        }
        /// <summary>
        /// Заголовки у графиков должны быть смещены в бок?
        /// </summary>
        public bool HeaderShift
        {
            get { return m_headerShift; }
            set { m_headerShift = value; OnPropertyChanged(); }
        }
        /// <summary>
        /// Текст в заголовке должен быть смещен?
        /// </summary>
        public bool HeaderTextShift
        {
            get { return m_headerTextShift; }
            set { m_headerTextShift = value; OnPropertyChanged(); }
        }
        /// <summary>
        /// Является ли флаг загрузки - состоянием текущего чарта?
        /// </summary>
        public bool LoadingOnChildLoading
        {
            get { return m_loadingOnChildLoading; }
            set { m_loadingOnChildLoading = value; OnPropertyChanged(); }
        }
        /// <summary>
        /// Формат выводимого времени
        /// </summary>
        public DurationFormat DurationFormat
        { get; set; }
        #endregion
        #region Commands
        /// <summary>
        /// Команда для перехода в подробную информацию о выбранном интервале
        /// </summary>
        public ICommand GotoEngineeringViewCommand
        {
            get
            {
                if (m_firstChild == null)
                {
                    // Before the first successful Run there is no chart, so the binding gets no
                    // command.
                    return null;
                }
                var last = GetLast(m_firstChild);
                return last.GotoEngineeringViewCommand;
            }
        }
        #endregion


        #region Methods


        /// <summary>
        /// Запустить загрузку обзора
        /// </summary>
        public void Run(FilterModel parameters, Action<bool, bool> onCommandSuccessDelegate, Action<string> commandFailDelegate, Action<bool> setHasData)
        {
            // Loading is cleared in the continuation, whether the request succeeds or fails.
            Loading = true;
            AnalyticsSystemOverviewRequest request = new AnalyticsSystemOverviewRequest()
            {
                HorizontalResolution = 468,
                Params = parameters
            };
            var res = Task.Run(() =>
            {
                // RunRequest is called on the thread pool and the returned task is unwrapped, so
                // res completes with the response itself.
                return this.RunRequest.Invoke(request, CancellationToken.None);
            });
            res.ContinueWith((t) =>
            {
                // Everything after the response touches bound properties and collections, so it is
                // marshalled to the UI thread.
                System.Windows.Application.Current.Dispatcher.Invoke(() =>
                {
                    Loading = false;
                    // Status is checked first so that t.Result is not read on a faulted or
                    // cancelled task.
                    if (t.Status == TaskStatus.RanToCompletion && t.Result.Success && t.Result.Result == Watch.Objects.Commands.ServerResultCodes.SuccessCode)
                    {
                        bool hasData;
                        // When there are no disconnections and no overview entries with a non-zero
                        // second value, data exists only if ListOfInterest has items; otherwise
                        // data is reported as present.
                        if (!t.Result.NaturalDisconnected.Any()
                            && !t.Result.OverviewOnOverview.Any(x => x.Item2 != 0)
                            && !t.Result.NaturalDisconnected.Any())
                        {
                            hasData = t.Result.ListOfInterest.Any();
                        }
                        else
                        {
                            hasData = true;
                        }

                        setHasData(hasData);
                        onCommandSuccessDelegate.Invoke(hasData, false);
                        var duration = (t.Result.Stop - t.Result.Start);
                        // The preselection covers the middle third of the returned range: with
                        // Start at 0 and Stop at 3 h, shift is 1 h and the selection runs from 1 h
                        // to 2 h.
                        TimeSpan shift = TimeSpan.FromMilliseconds(duration.TotalMilliseconds / 3);
                        this.FilterInfo = request.Params.GetInfo();
                        // The root chart receives the same delegates and settings as this view
                        // model, so charts below it can issue their own requests and open the
                        // engineering view.
                        m_firstChild = new OverviewChartViewModel('A', res, RunRequest, RunEngineeringRequest, ShowEngineeringView, SerieSelection, DurationFormat, parameters, null, null)
                        {
                            SelectionStart = t.Result.Start + shift,
                            SelectionEnd = t.Result.Start + shift + shift
                        };
                        // Only the root chart is subscribed; its LoadedChild and ChildLoading
                        // changes drive history updates and the Loading flag.
                        m_firstChild.PropertyChanged += FirstChildOnPropertyChanged;
                        m_firstChild.LoadCommand.Execute(null);
                    }
                    else
                    {
                        string reason;
                        // The error text from the server response is used first, then the message
                        // of the innermost exception, then a fixed text.
                        if (t.Status == TaskStatus.RanToCompletion && !string.IsNullOrWhiteSpace(t.Result.ErrorText))
                        {
                            reason = t.Result.ErrorText;
                        }
                        else
                        {
                            if (t.Exception != null)
                            {
                                reason = t.Exception.GetBaseException().Message;
                            }
                            else
                            {
                                reason = "Unknown error";
                            }
                        }
                        commandFailDelegate(reason);
                    }
                });
            });
            // Runs as soon as the continuation is scheduled, before the response arrives, so it
            // works on whatever chain m_firstChild held at that moment.
            this.UpdateHistoryChildrens();
        }
        /// <summary>
        /// Перевести один активный график в историю
        /// </summary>
        public void MoveToOldHistory()
        {
            // Moves the oldest chart of HistoryChildrens to the end of OldHistoryChildrens,
            // keeping the root-first order across the two lists.
            if (m_historyBuffer.Any())
            {
                var last = m_historyBuffer.First();
                m_historyBuffer.RemoveAt(0);
                m_oldHistoryChildrens.Add(last);
            }
        }
        /// <summary>
        /// Проверить, количество активных графиков. Если недостаточно, перевести график из истории в активные
        /// </summary>
        public void CheckAndMoveToOverviewHistory()
        {
            // Does the reverse of MoveToOldHistory: the newest old chart moves to the front of
            // HistoryChildrens, at most one per call and only while the buffer is below the limit.
            if (m_historyBuffer.Count < OverviewHistoryLimit && m_oldHistoryChildrens.Any())
            {
                var last = m_oldHistoryChildrens.Last();
                m_historyBuffer.Insert(0, last);
                m_oldHistoryChildrens.Remove(last);
            }
        }
        /// <summary>
        /// Рекурсивная функция получения последнего активного графика
        /// </summary>
        private OverviewChartViewModel GetLast(OverviewChartViewModel root)
        {
            if (root == null)
            {
                return null;
            }

            // A chart without a LoadedChild ends the chain and is the current chart.
            if (root.LoadedChild == null)
            {
                return root;
            }

            return GetLast(root.LoadedChild);
        }
        /// <summary>
        /// Рекурсивная функция получения активных графиков 
        /// </summary>
        private IEnumerable<OverviewChartViewModel> GetList(OverviewChartViewModel root)
        {
            if (root == null)
            {
                yield break;
            }

            // Post-order walk: the deepest chart is yielded first and the root last, the order
            // that UpdateHistoryChildrens relies on.
            if (root.LoadedChild == null)
            {
                yield return root;
            }
            else
            {
                foreach (var childChart in GetList(root.LoadedChild))
                {
                    yield return childChart;
                }
                yield return root;
            }
        }
        /// <summary>
        /// Реакция на изменения свойств (LoadedChild - Смена дочернего чарта)
        /// </summary>
        private void FirstChildOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (propertyChangedEventArgs.PropertyName.Equals("LoadedChild"))
            {
                this.UpdateHistoryChildrens();
            }
            else if (propertyChangedEventArgs.PropertyName.Equals("ChildLoading") && this.LoadingOnChildLoading)
            {
                // When LoadingOnChildLoading is set, the global busy flag follows the root chart's
                // ChildLoading state.
                this.Loading = ((OverviewChartViewModel)sender).ChildLoading;
            }
        }

        #endregion
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Вызов события смены свойств
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
