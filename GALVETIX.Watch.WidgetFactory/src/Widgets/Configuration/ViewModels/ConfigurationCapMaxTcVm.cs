/*
 * Wraps a CapMax config item's site id, host name, remote port and local port as bindable
 * properties that write through to the config fields. It turns config change events into a
 * notification for each of these properties.
 */
using GALVETIX.Watch.UI.WPF.Controls.Configuration;
using GALVETIX.Watch.WidgetFactory.Widgets.Configuration.Controls;


namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration.ViewModels
{
    #region Usings

    using Objects.Config.Mototrbo.CapMax;

    #endregion

    internal class ConfigurationCapMaxTcVm : ConfigurationItemBaseVm<ConfigCapMaxTc>
    {
        #region Properties

        public override string Name
        {
            get => this.Config.Name;
            // The text is trimmed once, so the config and the base Name receive identical text.
            set => base.Name = this.Config.Name = value.Trim();
        }

        public int SiteId
        {
            // The unsigned stored id is cast to int for binding, so values over 2147483647 read
            // back as negative numbers.
            get => (int)this.Config.SiteId;
            set
            {
                // The comparison happens before converting, so an unchanged id raises nothing. The
                // int and uint are compared as long, which keeps -1 distinct from 4294967295.
                if (value != this.Config.SiteId)
                {
                    this.Config.SiteId = (uint)value;
                    this.OnPropertyChanged("SiteId");
                }
            }
        }

        public string HostName
        {
            get => this.Config.HostName;
            // SetField receives the config's field by reference, so any assignment it makes goes
            // to the config object itself.
            set => this.SetField(ref this.Config.HostName, value, "HostName");
        }

        public int Port
        {
            get => this.Config.Port;
            set => this.SetField(ref this.Config.Port, value, "Port");
        }

        public int LocalPort
        {
            get => this.Config.LocalPort;
            set => this.SetField(ref this.Config.LocalPort, value, "LocalPort");
        }

        #endregion

        #region Constructors

        public ConfigurationCapMaxTcVm(ConfigNode node, ConfigurationWidget widget) : base(node, widget)
        {

        }

        #endregion

        #region Methods

        public override void OnConfigChangedEvent(object sender, string propertyName)
        {
            // The base handler runs first; then each matching name, or "Config", raises its own
            // notification.
            base.OnConfigChangedEvent(sender, propertyName);

            if ("Name" == propertyName || "Config" == propertyName)
            {
                this.OnPropertyChanged("Name");
            }

            if ("SiteId" == propertyName || "Config" == propertyName)
            {
                this.OnPropertyChanged("SiteId");
            }

            if ("HostName" == propertyName || "Config" == propertyName)
            {
                this.OnPropertyChanged("HostName");
            }

            if ("Port" == propertyName || "Config" == propertyName)
            {
                this.OnPropertyChanged("Port");
            }

            if ("LocalPort" == propertyName || "Config" == propertyName)
            {
                this.OnPropertyChanged("LocalPort");
            }
        }

        #endregion
    }
}
