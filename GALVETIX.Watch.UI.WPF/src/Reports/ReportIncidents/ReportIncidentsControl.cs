/*
 * Hosts the incidents report and lets the user open the details of one incident. RunCommand stores
 * the client and starts a ReportIncidentsCommand that fills Data. GoToDetailsCmd takes an
 * IncidentRecord, loads the full incident by its GUID through the same client, and shows it in a
 * window. A single IncidentIMInfoVM is reused for every load, and the m_show_detail flag keeps at
 * most one detail window open from this control.
 */
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Commands.IM;
using GALVETIX.Watch.Objects.IM;
using GALVETIX.Watch.UI.WPF.Controls.Filter;
using GALVETIX.Watch.UI.WPF.Controls.IM;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GALVETIX.Watch.UI.WPF.Reports.ReportIncidents
{
    public class ReportIncidentsControl : BaseReportControl
    {
        public static readonly DependencyProperty DataProperty = DependencyProperty.Register(
            "Data",
            typeof(ObservableCollection<IncidentRecord>),
            typeof(ReportIncidentsControl),
            new PropertyMetadata(null, OnDataChanged));

        /// <summary>
        /// Command bound from the view; its parameter is expected to be the IncidentRecord to open.
        /// </summary>
        public static readonly DependencyProperty GoToDetailsCmdProperty = DependencyProperty.Register(
            "GoToDetailsCmd",
            typeof(ICommand),
            typeof(Watch.UI.WPF.Reports.AnalyticsAllChannelsBusy.AnalyticsAllChannelsBusyControl),
            new PropertyMetadata());

        /// <summary>
        /// True while a detail window opened from this control is showing; it is set before the
        /// window is shown and cleared by the window's close handler.
        /// </summary>
        public bool m_show_detail = false;
        /// <summary>
        /// Every load shares this view model, so each new response updates the content of a window
        /// that is already open.
        /// </summary>
        private IncidentIMInfoVM m_incidentVm = new IncidentIMInfoVM();

        public ReportIncidentsControl()
        {
            // Data starts as an empty collection so that bindings see a list before the first run.
            Data = new System.Collections.ObjectModel.ObservableCollection<IncidentRecord>();
            GoToDetailsCmd = CommandHelper.Instance.NewCmd(OnGoToDetails, CanGoToDetails);
        }

        public override void SetFilter(FilterAnalyticsViewModel filter)
        {
            base.SetFilter(filter);
            filter.ShowSystemAndPeers = true;
            filter.ShowCategoriesIM = true;
            filter.ShowStatusesIncident = true;
            filter.ShowStatusesSlaIncident = true;
            filter.ShowPriorities = true;
            filter.ShowOwnerUsers = true;
            filter.SetCanReset();
            XmlFileName = "ReportIncidents";
        }

        public ObservableCollection<IncidentRecord> Data
        {
            get => (ObservableCollection<IncidentRecord>)GetValue(DataProperty);

            set => SetValue(DataProperty, value);
        }

        private static void OnDataChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        public ICommand GoToDetailsCmd
        {
            get
            {
                return (ICommand)GetValue(GoToDetailsCmdProperty);
            }

            set
            {
                SetValue(GoToDetailsCmdProperty, value);
            }
        }

        private bool CanGoToDetails(object obj)
        {
            return true;
        }

        private void OnGoToDetails(object obj)
        {
            // Parameters that are not an IncidentRecord are ignored, and nothing loads until
            // RunCommand has supplied a client.
            if (!(obj is IncidentRecord record))
                return;
            if (Client == null)
                return;
            var request = new IncidentIMRequest()
            {
                Guid = record.Guid,
            };

            Client.ExecuteAsyncCommand<IncidentIMRequest, IncidentIMResponse>(request, this.LoadIncedentCallback);
        }

        private void LoadIncedentCallback(IncidentIMRequest request, IncidentIMResponse response)
        {
            Framework.UI.PostNormal(() =>
            {
                // Failed or empty lookups are dropped without notice, and any open window stays
                // unchanged.
                if (!response.Success || response.Record == null)
                    return;
                m_incidentVm.UpdateUi(response.Record);

                // The view model is updated before this check, so a second selection refreshes the
                // open window rather than opening another one.
                if (m_show_detail) return;
                m_show_detail = true;

                ContentControl cc = new ContentControl()
                {
                    Content = m_incidentVm
                };
                Services.Windows.ShowWindow(
                        cc,
                        Services.Windows.WindowType.INCIDENT,
                        cc,
                        Window.GetWindow(this),
                        new System.ComponentModel.CancelEventHandler((o, e) =>
                        {
                            // Clearing the flag here lets a later selection open a new window.
                            m_show_detail = false;
                            return;
                        } )
                );
            });
        }

        public override void RunCommand(Client client)
        {
            // The client is kept so that detail lookups made after this run can use it.
            Client = client;
            CurrentCommand = new ReportIncidentsCommand(client, TargetParams, this, OnStart, OnComplete, OnError);
            CurrentCommand.Execute();
        }
    }
}
