/*
 * Settings control that loads the PN and RSSI range sets from the server behind its DataContext,
 * lets two template editors change them, and saves each set back through its own apply command.
 * When a DeviceServerWatch arrives as DataContext, both sets are fetched and kept as baseline
 * DTOs, then wrapped in RangeSetVm objects for binding. The apply commands and CanApplyAllChanges
 * compare a fresh DTO against that baseline to spot unsaved edits. A tab selection requested
 * before the template is applied is remembered and replayed in OnApplyTemplate, and generated
 * sample data feeds the colour previews.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Watch.Objects.Config.Ranges;
using GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox;
using GALVETIX.Watch.UI.WPF.Controls.HelpAndValidationFooter;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Ranges.Editor;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Ranges.Vms;
using GALVETIX.Watch.UI.WPF.Controls.TreeMap;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using System.Windows.Input;
using DevExpress.Xpf.Core;
using GALVETIX.Watch.Objects.Commands.Dashboard;
using System.Threading;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Ranges
{
    public class RangesControl : Control, INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Server whose ranges are shown; null until a DeviceServerWatch DataContext arrives, and
        /// cleared after the host window closes so that the next showing reloads from the server.
        /// </summary>
        private DeviceServerWatch m_server;
        private DXTabItem m_pnTab;
        private DXTabItem m_rssiTab;
        /// <summary>
        /// Pending requests from SelectPnTab and SelectRssiTab made before the template parts
        /// existed; OnApplyTemplate acts on them.
        /// </summary>
        private bool m_selectPnTab;
        private bool m_selectRssiTab;

        /// <summary>
        /// Baselines holding the last loaded or saved sets; edits count as unsaved while a fresh
        /// GetDto is not Equal to these.
        /// </summary>
        private RangeSet m_initPnRangeSet;
        private RangeSet m_initRssiRangeSet;

        private RangeEditor m_pnEditor;
        private RangeEditor m_rssiEditor;

        private bool m_isMapSampleSelected;

        #endregion

        #region Properties

        /// <summary>
        /// Ten generated sites for the PN colour preview, filled once in the constructor.
        /// </summary>
        public List<MyTreeMapItem> PnTestData { get; private set; }

        public bool IsMapSampleSelected
        {
            get { return m_isMapSampleSelected; }
            set { SetField(ref m_isMapSampleSelected, value); }
        }

        public ObservableCollection<(double, double)> RssiTestFrequencies
        {
            get { return (ObservableCollection<(double, double)>)GetValue(RssiTestFrequenciesProperty); }
            set { SetValue(RssiTestFrequenciesProperty, value); }
        }

        public RangeSetVm PnRangeSet
        {
            get { return (RangeSetVm)GetValue(PnRangeSetProperty); }
            set { SetValue(PnRangeSetProperty, value); }
        }

        public RangeSetVm RssiRangeSet
        {
            get { return (RangeSetVm)GetValue(RssiRangeSetProperty); }
            set { SetValue(RssiRangeSetProperty, value); }
        }

        #endregion

        #region Commands

        public ICommand PnApplyCmd { get; set; }
        /// <summary>
        /// Enabled only when a server is attached, the parameter is a MessageType other than Error,
        /// and the PN set differs from its baseline; any other parameter, including null, disables
        /// it.
        /// </summary>
        private bool CanPnApplyCmd(object obj)
        {
            if (m_server == null || !(obj is MessageType)) return false;
            MessageType messageType = (MessageType)obj;
            return messageType != MessageType.Error && !object.Equals(m_initPnRangeSet, PnRangeSet?.GetDto());
        }
        /// <summary>
        /// Saves the current PN set, then adopts it as the new baseline; the baseline is replaced
        /// only after the awaited save returns, so if the call throws, the edits still count as
        /// unsaved.
        /// </summary>
        private async void OnPnApplyCmd(object obj)
        {
            RangeSet dto = PnRangeSet.GetDto();
            await m_server.ServerApi.SetPnRanges(dto, CancellationToken.None);
            m_initPnRangeSet = dto;
        }

        public ICommand RssiApplyCmd { get; set; }
        /// <summary>
        /// Same rule as CanPnApplyCmd, applied to the RSSI set.
        /// </summary>
        private bool CanRssiApplyCmd(object obj)
        {
            if (m_server == null || !(obj is MessageType)) return false;
            MessageType messageType = (MessageType)obj;
            return messageType != MessageType.Error && !object.Equals(m_initRssiRangeSet, RssiRangeSet?.GetDto());
        }
        /// <summary>
        /// Same save-then-rebaseline order as OnPnApplyCmd, for the RSSI set.
        /// </summary>
        private async void OnRssiApplyCmd(object obj)
        {
            RangeSet dto = RssiRangeSet.GetDto();
            await m_server.ServerApi.SetRssiRanges(dto, CancellationToken.None);
            m_initRssiRangeSet = dto;
        }

        #endregion

        #region Constructors

        public RangesControl()
        {
            InitCommands();
            InitPnDemoData();
            InitRssiDemoData();
            DataContextChanged += OnDataContextChanged;
            // Set by the window's Closing handler and read the next time the control becomes
            // visible, so showing it again after a close forces a reload.
            bool wasClosed = false;
            IsVisibleChanged += (sender, args) =>
            {
                if ((bool)args.NewValue == true)
                {
                    // Each time the control turns visible, a one-shot handler is hooked to its
                    // window's Closing event; it unhooks itself when it fires.
                    Window w = Window.GetWindow(this);
                    if (w != null)
                    {
                        CancelEventHandler onClosing = null;
                        onClosing = (s, a) =>
                        {
                            w.Closing -= onClosing;
                            wasClosed = true;
                        };
                        w.Closing += onClosing;
                    }

                    // Clearing m_server first is required: OnDataContextChanged returns early when
                    // the DataContext equals m_server, so without this the same server would not
                    // be reloaded.
                    if (wasClosed)
                    {
                        wasClosed = false;
                        m_server = null;
                        OnDataContextChanged(null, new DependencyPropertyChangedEventArgs());
                    }
                }
            };
        }

        #endregion

        #region Overrides

        public override void OnApplyTemplate()
        {
            // Template parts are optional; a missing editor leaves its field null. Each editor
            // found gets a factory that returns the default items for its kind of range.
            if (GetTemplateChild("PART_pnEditor") is RangeEditor pn)
            {
                m_pnEditor = pn;
                pn.CreateDefaultRangeSet = () => RangeSet.GetDefaultPnRangeSet().Items;
            }

            if (GetTemplateChild("PART_rssiEditor") is RangeEditor rssi)
            {
                m_rssiEditor = rssi;
                rssi.CreateDefaultRangeSet = () => RangeSet.GetDefaultRssiRangeSet().Items;
            }

            m_pnTab = GetTemplateChild("PART_pnTab") as DXTabItem;
            m_rssiTab = GetTemplateChild("PART_rssiTab") as DXTabItem;

            // Replays tab selections requested before the template was applied.
            if (m_selectPnTab && m_pnTab != null)
            {
                m_pnTab.IsSelected = true;
            }

            if (m_selectRssiTab && m_rssiTab != null)
            {
                m_rssiTab.IsSelected = true;
            }
        }

        #endregion

        #region Dependency properties

        public static readonly DependencyProperty RssiTestFrequenciesProperty =
            DependencyProperty.Register("RssiTestFrequencies", typeof(ObservableCollection<(double, double)>),
                typeof(RangesControl), new PropertyMetadata());

        public static readonly DependencyProperty PnRangeSetProperty =
            DependencyProperty.Register("PnRangeSet", typeof(RangeSetVm),
                typeof(RangesControl), new PropertyMetadata());

        public static readonly DependencyProperty RssiRangeSetProperty =
            DependencyProperty.Register("RssiRangeSet", typeof(RangeSetVm),
                typeof(RangesControl), new PropertyMetadata());

        #endregion

        #region Methods

        private void InitCommands()
        {
            PnApplyCmd = CommandHelper.Instance.NewCmd(OnPnApplyCmd, CanPnApplyCmd);
            RssiApplyCmd = CommandHelper.Instance.NewCmd(OnRssiApplyCmd, CanRssiApplyCmd);
        }

        /// <summary>
        /// Used only to display graphical example of possible colors (not real data)
        /// </summary>
        private void InitPnDemoData()
        {
            // Site i (0 to 9) gets value 200*i and diff 10*degree, with degree stepping -10, -8,
            // and so on up to 8, so the diffs run from -100 to 80 in steps of 20 to spread across
            // the colours.
            PnTestData = new List<MyTreeMapItem>();
            int degree = -10;
            for (int i = 0; i < 10; ++i)
            {
                MyTreeMapItem siteMeasure = new MyTreeMapItem(
                    isSite: true,
                    id: i + 1,
                    label: $"{Properties.Resources.Site2} {i + 1}",
                    value: 200 * i,
                    diff: 10 * degree,
                    type: DeviceType.Radio,
                    radios: new List<Controls.TreeMap.RadioInfo>());
                PnTestData.Add(siteMeasure);
                degree += 2;
            }
        }

        /// <summary>
        /// Used only to display graphical example of possible colors (not real data)
        /// </summary>
        private void InitRssiDemoData()
        {
            RssiTestFrequencies = new ObservableCollection<ValueTuple<double, double>>();

            int start = -20;
            int end = -130;
            int count = 100;
            // Integer division: (-20 - -130) / 100 = 110 / 100 = 1, so the loop walks -20, -21,
            // and so on down to -130, adding 111 points.
            int step = (start - end) / count;
            // The fixed seed makes the random second values in the sample the same on every run.
            Random r = new Random(666);
            for (double i = start; i >= end; i -= step)
            {
                RssiTestFrequencies.Add((i, r.Next(0, 100)));
            }
        }

        /// <summary>
        /// Selects the tab now if the template part exists; otherwise it flags the request for
        /// OnApplyTemplate.
        /// </summary>
        public void SelectPnTab()
        {
            if (m_pnTab != null)
            {
                m_pnTab.IsSelected = true;
            }
            else
            {
                m_selectPnTab = true;
            }
        }

        public void SelectRssiTab()
        {
            if (m_rssiTab != null)
            {
                m_rssiTab.IsSelected = true;
            }
            else
            {
                m_selectRssiTab = true;
            }
        }

        /// <summary>
        /// Called before leaving the settings. An editor in Error state comes first: its tab is
        /// brought forward and the reset/cancel question is shown, with PN checked before RSSI.
        /// Otherwise, if either set differs from its baseline, the yes/no/cancel question is asked,
        /// and a true answer runs both apply commands. The dialog's answer is returned, and false
        /// means nothing needed saving.
        /// </summary>
        public bool? CanApplyAllChanges(bool closeWindow)
        {
            if (m_pnEditor.MessageType == MessageType.Error)
            {
                SelectPnTab();
                return ShowResetCanselMessageBox(closeWindow);
            }

            if (m_rssiEditor.MessageType == MessageType.Error)
            {
                SelectRssiTab();
                return ShowResetCanselMessageBox(closeWindow);
            }

            if (!object.Equals(m_initPnRangeSet, PnRangeSet.GetDto()) ||
                !object.Equals(m_initRssiRangeSet, RssiRangeSet.GetDto()))
            {
                bool? result = ShowYesNoCanselMessageBox(closeWindow);
                if (result != null && (bool)result == true)
                {
                    PnApplyCmd.Execute(null);
                    RssiApplyCmd.Execute(null);
                }

                return result;
            }

            return false;
        }

        /// <summary>
        /// Ignores a null DataContext or the server already loaded. Otherwise it loads PN and then
        /// RSSI ranges in sequence, stores them as baselines, and wraps each in a new RangeSetVm,
        /// replacing the sets the editors were bound to only after both loads finish.
        /// </summary>
        private async void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            var dataContext = DataContext as DeviceServerWatch;
            if (dataContext == m_server || dataContext == null)
            {
                return;
            }
            
            m_server = DataContext as DeviceServerWatch;

            if (m_server == null) return;

            m_initPnRangeSet = await m_server.ServerApi.LoadPnRanges(CancellationToken.None);
            m_initRssiRangeSet = await m_server.ServerApi.LoadRssiRanges(CancellationToken.None);

            PnRangeSet = new RangeSetVm(m_initPnRangeSet);

            RssiRangeSet = new RangeSetVm(m_initRssiRangeSet);
        }

        private bool? ShowResetCanselMessageBox(bool closeWindow)
        {
            // closeWindow only chooses between the close and stay variants of the texts; the
            // dialog kind stays Error either way.
            var messageBinding = closeWindow
                ? new txt_ApplyChanges_DescOnErrorOnClose().ProvideBinding()
                : new txt_ApplyChanges_DescOnError().ProvideBinding();

            var cancelBinding = closeWindow
                ? new txt_ResetAndClose().ProvideBinding()
                : new txt_btnReset().ProvideBinding();

            return YesNoCancelMessageBox.ShowResetCancelQuestion(Window.GetWindow(this), new txt_ApplyChanges().ProvideBinding(),
                messageBinding, MessageBoxWindowType.Error, cancelBinding);
        }

        private bool? ShowYesNoCanselMessageBox(bool closeWindow)
        {
            var messageBinding = closeWindow
                ? new txt_ApplyChanges_DescOnClose().ProvideBinding()
                : new txt_ApplyChanges_Desc().ProvideBinding();

            return YesNoCancelMessageBox.ShowYesNoCancelQuestion(Window.GetWindow(this), new txt_ApplyChanges().ProvideBinding(),
                messageBinding, MessageBoxWindowType.Error);
        }

        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns false and raises nothing when the value is unchanged; otherwise it stores the
        /// value and raises PropertyChanged named after the calling property.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #endregion
    }
}
