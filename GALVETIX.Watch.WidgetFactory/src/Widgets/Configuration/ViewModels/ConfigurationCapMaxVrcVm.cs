/*
 * Exposes a CapMax config item's name, site id, host name, remote and local ports and encryption
 * flag as bindable properties backed directly by the config fields. It raises the matching
 * notifications when the config reports changes, either by name or as a whole.
 */
using GALVETIX.Watch.UI.WPF.Controls.Configuration;
using GALVETIX.Watch.WidgetFactory.Widgets.Configuration.Controls;


namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration.ViewModels
{
    #region Usings

    using Objects.Config.Mototrbo.CapMax;

    #endregion

    internal class ConfigurationCapMaxVrcVm : ConfigurationItemBaseVm<ConfigCapMaxVrc>
    {
        #region Properties

        public override string Name
        {
            get => this.Config.Name;
            // Trimming happens before either store, so " site a " is kept as "site a" in both
            // places.
            set => base.Name = this.Config.Name = value.Trim();
        }

        public int SiteId
        {
            // The stored unsigned id is cast to int, so values above 2147483647 show as negative.
            get => (int)this.Config.SiteId;
            set
            {
                // A write equal to the stored id raises nothing. Otherwise the int is cast to
                // uint, so in the default unchecked context -1 is stored as 4294967295.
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

        public bool Encrypt
        {
            get => this.Config.Encrypt;
            // Bound like the ports: SetField receives the config field by reference.
            set => this.SetField(ref this.Config.Encrypt, value, "Encrypt");
        }

        #endregion

        #region Constructors

        public ConfigurationCapMaxVrcVm(ConfigNode node, ConfigurationWidget widget) : base(node, widget)
        {

        }

        #endregion

        #region Methods

        public override void OnConfigChangedEvent(object sender, string propertyName)
        {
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

            // Each property is refreshed on its own config name or on "Config", which refreshes
            // all six.
            if ("Encrypt" == propertyName || "Config" == propertyName)
            {
                this.OnPropertyChanged("Encrypt");
            }
        }

        #endregion
    }
}
