/*
 * A WPF legend control that turns RSSI range settings into the Items list and opens the server
 * settings window at the RSSI tab. A change to RangeSet or OldStyle rebuilds Items through
 * UpdateItems. MinRssi and MaxRssi trigger a rebuild only while OldStyle is off. Items is a plain
 * CLR property, so it reports changes through SetField and PropertyChanged. OpenSettingsCmd is
 * enabled while Server is set. It shows the shared ServerSettingsControl, selects its ranges item,
 * and then lets WaitRssiTabReady walk from Hamburger to NavigationFrame to RangesControl,
 * re-subscribing to Loaded or ContentRendered until the tab can be selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.WindowsUI;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Ranges;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Ranges.Vms;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Services;
using WindowServices = GALVETIX.Watch.UI.WPF.Services.Windows;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView
{
    internal class RssiInfoControl : UserControl, INotifyPropertyChanged
    {
#region Props

        /// <summary>
        /// Any change rebuilds Items in either mode. In old style the list is this set's items;
        /// otherwise the set is ignored.
        /// </summary>
        public static readonly DependencyProperty RangeSetProperty = DependencyProperty.Register(
            "RangeSet", typeof(RangeSetVm), typeof(RssiInfoControl), new PropertyMetadata(new PropertyChangedCallback((o, args) =>
                ((RssiInfoControl)o).UpdateItems())));

        public RangeSetVm RangeSet
        {
            get { return (RangeSetVm)this.GetValue(RssiInfoControl.RangeSetProperty); }
            set { this.SetValue(RssiInfoControl.RangeSetProperty, value); }
        }

        public static readonly DependencyProperty OldStyleProperty = DependencyProperty.Register(
            "OldStyle", typeof(bool), typeof(RssiInfoControl), new PropertyMetadata(new PropertyChangedCallback((o, args) => ((RssiInfoControl)o).UpdateItems())));

        public bool OldStyle
        {
            get { return (bool)this.GetValue(RssiInfoControl.OldStyleProperty); }
            set { this.SetValue(RssiInfoControl.OldStyleProperty, value); }
        }

        /// <summary>
        /// Min and max only rebuild when OldStyle is off, the mode in which the five generated
        /// levels use these bounds.
        /// </summary>
        public static readonly DependencyProperty MinRssiProperty = DependencyProperty.Register(
            "MinRssi", typeof(double), typeof(RssiInfoControl), new PropertyMetadata(new PropertyChangedCallback((o, args) =>
            {
                var instance = ((RssiInfoControl)o);
                if (!instance.OldStyle) instance.UpdateItems();
            })));

        public double MinRssi
        {
            get { return (double)this.GetValue(RssiInfoControl.MinRssiProperty); }
            set { this.SetValue(RssiInfoControl.MinRssiProperty, value); }
        }

        /// <summary>
        /// Follows the same OldStyle-only rule as MinRssiProperty.
        /// </summary>
        public static readonly DependencyProperty MaxRssiProperty = DependencyProperty.Register(
            "MaxRssi", typeof(double), typeof(RssiInfoControl), new PropertyMetadata(new PropertyChangedCallback((o, args) =>
            {
                var instance = ((RssiInfoControl)o);
                if (!instance.OldStyle) instance.UpdateItems();
            })));

        public double MaxRssi
        {
            get { return (double)this.GetValue(RssiInfoControl.MaxRssiProperty); }
            set { this.SetValue(RssiInfoControl.MaxRssiProperty, value); }
        }

        /// <summary>
        /// Has no change callback. It is read only by the command's can-execute check and as the
        /// settings window's DataContext.
        /// </summary>
        public static readonly DependencyProperty ServerProperty = DependencyProperty.Register(
            "Server", typeof(DeviceServerWatch), typeof(RssiInfoControl), new PropertyMetadata());

        public DeviceServerWatch Server
        {
            get { return (DeviceServerWatch)this.GetValue(RssiInfoControl.ServerProperty); }
            set { this.SetValue(RssiInfoControl.ServerProperty, value); }
        }

        private List<RangeItemVm> m_items;

        /// <summary>
        /// UpdateItems always assigns a freshly built list, so the reference comparison in SetField
        /// always sees a change and raises PropertyChanged.
        /// </summary>
        public List<RangeItemVm> Items
        {
            get { return this.m_items; }
            private set { this.SetField(ref this.m_items, value); }
        }

#endregion

#region Commands

        public ICommand OpenSettingsCmd { get; set; }

        private bool CanOpenSettingsCmd(object obj)
        {
            return this.Server != null;
        }

        private void OnOpenSettingsCmd(object obj)
        {
            WindowServices.ShowWindow(ServerSettingsControl.Instance, WindowServices.WindowType.SERVER_SETTINGS, ServerSettingsControl.Instance, Window.GetWindow(this));

            // The window is shown first. Then it is pointed at this control's server and switched
            // to the ranges page.
            ServerSettingsControl.Instance.DataContext = this.Server;
            ServerSettingsControl.Instance.SelectItem(ServerSettingsControl.Instance.RangesItem);

            // An existing Hamburger means the window content is already built, so the walk runs at
            // once. Otherwise it waits for the window's Loaded.
            if (ServerSettingsControl.Instance.Hamburger != null)
            {
                WaitRssiTabReady(null, null);
            }
            else
            {
                ServerSettingsControl.Instance.Loaded += WaitRssiTabReady;
            }
        }
        
        /// <summary>
        /// Serves as the handler for several Loaded events. It first detaches itself from the
        /// window's and Hamburger's Loaded, so repeated passes do not stack subscriptions. Each
        /// pass does one of three things: it selects the RSSI tab, waits on the frame's
        /// ContentRendered, or waits on Hamburger's Loaded. If the content is not a
        /// NavigationFrame, or the frame's content is not a RangesControl, the pass simply ends.
        /// </summary>
        internal static void WaitRssiTabReady(object sender, RoutedEventArgs e)
        {
            ServerSettingsControl.Instance.Loaded -= WaitRssiTabReady;
            if (ServerSettingsControl.Instance.Hamburger != null)
            {
                ServerSettingsControl.Instance.Hamburger.Loaded -= WaitRssiTabReady;
            }

            var content = ServerSettingsControl.Instance.Hamburger?.Content;
            if (content != null)
            {
                var frame = content as NavigationFrame;
                if (frame != null)
                {
                    frame.Loaded -= WaitRssiTabReady;
                    if (frame.Content != null)
                    {
                        var rangesControl = frame.Content as RangesControl;
                        if (rangesControl != null)
                        {
                            rangesControl.SelectRssiTab();
                            return;
                        }
                    }
                    else
                    {
                        // The handler is declared before it is assigned so the lambda can capture
                        // it and unsubscribe itself. It fires once, then repeats the whole walk.
                        EventHandler handler = null;
                        handler = (o, eventArgs) =>
                        {
                            frame.ContentRendered -= handler;
                            WaitRssiTabReady(null, null);
                        };
                        frame.ContentRendered += handler;

                        return;
                    }
                }
            }
            else if (ServerSettingsControl.Instance.Hamburger != null)
            {
                ServerSettingsControl.Instance.Hamburger.Loaded += WaitRssiTabReady;
            }
        }

#endregion

        public RssiInfoControl()
        {
            this.OpenSettingsCmd = CommandHelper.Instance.NewCmd(this.OnOpenSettingsCmd, this.CanOpenSettingsCmd);
        }
        
        private void UpdateItems()
        {
            var items = new List<RangeItemVm>();
            if (this.OldStyle)
            {
                if (this.RangeSet != null)
                {
                    // Reverses a copy, so RangeSet.Items keeps its own order while the legend
                    // shows it backwards.
                    var cls = new List<RangeItemVm>(this.RangeSet.Items);
                    cls.Reverse();
                    foreach (var item in cls)
                    {
                        items.Add(item);
                    }
                }
            }
            else
            {
                // There are five keys, one for each loop step i = 100, 75, 50, 25, 0, so index
                // runs from 0 to 4.
                var keys = new List<string> {"Range_rssi_verGood", "Range_rssi_good", "Range_rssi_satisfactory", "Range_rssi_poor", "Range_rssi_bad" };
                var index = 0;
                for (var i = 100; i >= 0; i -= 25)
                {
                    // Opacity falls with the level. At i = 100 it is 64 + 140 = 204, and at i = 0
                    // it is 64. The byte cast truncates any fraction.
                    var alpha = (byte)(64 + 1.4 * i);
                    // Interpolates linearly between the bounds. With MinRssi -120 and MaxRssi -60,
                    // i = 75 gives -120 + 60 * 75 / 100 = -75. The first item uses MaxRssi and the
                    // last uses MinRssi. The int cast truncates toward zero, so -75.5 becomes -75.
                    var rssi = this.MinRssi + (this.MaxRssi - this.MinRssi) * i / 100;
                    // Every generated level shares one green, and only the alpha differs.
                    var color = new System.Windows.Media.Color {A = alpha, R = 37, G = 170, B = 59 };
                    var item = new RangeItemVm((int)rssi, null, keys[index], color);
                    items.Add(item);
                    index++;
                }
            }

            this.Items = items;
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        protected bool SetField<T>(ref T field, T value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // An equal value leaves the field alone and raises no event, and the method returns
            // false.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            this.OnPropertyChanged(propertyName);
            return true;
        }

        #endregion
    }
}
