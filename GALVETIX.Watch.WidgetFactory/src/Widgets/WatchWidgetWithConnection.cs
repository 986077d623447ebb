/*
 * Base widget that tracks whether the default network's first server is connected and shows a "no
 * connection" flyout with a connect link while it is not.
 */
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Watch.WidgetFactory.Properties.Bindings;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;

namespace GALVETIX.Watch.WidgetFactory.Widgets
{
    public class WatchWidgetWithConnection : WatchWidget
    {
        public static readonly DependencyProperty FlyoutTextProperty = DependencyProperty.Register(
            "FlyoutText", typeof(string), typeof(WatchWidgetWithConnection), new PropertyMetadata(null));

        public string FlyoutText
        {
            get => (string)GetValue(FlyoutTextProperty);
            set => SetValue(FlyoutTextProperty, value);
        }

        /// <summary>
        /// The default is true, so the link is visible until the first network check finds a
        /// connected server.
        /// </summary>
        public static readonly DependencyProperty ShowFlyoutLinkProperty = DependencyProperty.Register(
            "ShowFlyoutLink", typeof(bool), typeof(WatchWidgetWithConnection), new PropertyMetadata(true));

        public bool ShowFlyoutLink
        {
            get => (bool)GetValue(ShowFlyoutLinkProperty);
            set => SetValue(ShowFlyoutLinkProperty, value);
        }

        public WatchWidgetWithConnection()
        {
            ConnectCmd = CommandHelper.Instance.NewCmd(OnConnectCmd, CanConnectCmd);
        }

        public ICommand ConnectCmd { get; private set; }

        /// <summary>
        /// The command is enabled when there is no first server or that server is not Connected,
        /// the same condition that shows the flyout below.
        /// </summary>
        private bool CanConnectCmd(object arg)
        {
            var d = Envr.DefaultNetwork.FirstServer;
            return d == null || d.State.ClientStatus != Watch.Objects.Rest.Data.Parts.ConnectionStatus.Connected;
        }

        private async void OnConnectCmd(object arg)
        {
            // Any window already open under the SERVER_CONNECT key is closed before the fixer runs
            // on the default network.
            if (WindowHelper.TryGetWindowByKey(UI.WPF.Services.Windows.WindowType.SERVER_CONNECT, out Window fixer))
            {
                fixer.Close();
            }

            await new NetworkConnectionFixer().RunOnNetwork(Envr.DefaultNetwork, false, true);
        }
        
        /// <summary>
        /// After subscribing, the handler is called once with null arguments so that the flyout
        /// matches the current state immediately. Overrides of DefaultNetworkChanged must therefore
        /// accept a null sender and null e.
        /// </summary>
        public override void OnShow2()
        {
            base.OnShow2();
            Envr.DefaultNetwork.Changed += DefaultNetworkChanged;
            DefaultNetworkChanged(null, null);
        }

        public override void OnHide2()
        {
            base.OnHide2();
            // Unsubscribing on hide pairs with the subscription in OnShow2, so repeated show/hide
            // cycles do not stack handlers.
            Envr.DefaultNetwork.Changed -= DefaultNetworkChanged;
        }

        protected virtual void DefaultNetworkChanged(object sender, NetworkChangedEventArgs e)
        {
            var d = Envr.DefaultNetwork.FirstServer;
            if (d == null || d.State.ClientStatus != Watch.Objects.Rest.Data.Parts.ConnectionStatus.Connected)
            {
                // When there is no connection, FlyoutText is bound to the localized no-connection
                // message and the link is shown.
                this.SetBinding(FlyoutTextProperty, new AnalyticsWidget_NoConnectionToServer().ProvideBinding());
                this.SetCurrentValue(ShowFlyoutLinkProperty, true);
            }
            else
            {
                // When connected, the localized binding is replaced so it stops supplying text,
                // then the current value is set to null and the link is hidden.
                this.SetBinding(FlyoutTextProperty, new Binding());
                this.SetCurrentValue(FlyoutTextProperty, null);
                this.SetCurrentValue(ShowFlyoutLinkProperty, false);
            }
        }
    }
}
