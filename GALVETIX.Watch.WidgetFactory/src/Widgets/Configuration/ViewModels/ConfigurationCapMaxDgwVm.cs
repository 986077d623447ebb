/*
 * Exposes a CapMax node's name, site id, host name and port as bindable properties that read and
 * write the config object directly. When the config reports a change, either by property name or
 * as a whole, it raises the matching change notifications.
 */
using GALVETIX.Watch.UI.WPF.Controls.Configuration;
using GALVETIX.Watch.WidgetFactory.Widgets.Configuration.Controls;


namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration.ViewModels
{
    #region Usings

    using Objects.Config.Mototrbo.CapMax;

    #endregion

    internal class ConfigurationCapMaxDgwVm : ConfigurationItemBaseVm<ConfigCapMaxDgw>
    {
        #region Properties

        public override string Name
        {
            get => this.Config.Name;
            // The assignment chain trims first, so the config and the base class both receive the
            // same trimmed text.
            set => base.Name = this.Config.Name = value.Trim();
        }

        public int SiteId
        {
            get => (int)this.Config.SiteId;
            // The value is converted by hand instead of going through SetField, because the view
            // uses int while the config takes uint. In the default unchecked context, -1 is stored
            // as 4294967295.
            set
            {
                if (this.Config.SiteId != value)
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

        #endregion


        #region Constructors

        public ConfigurationCapMaxDgwVm(ConfigNode node, ConfigurationWidget parent)
            : base(node, parent)
        {

        }

        #endregion

        #region Methods

        public override void OnConfigChangedEvent(object sender, string propertyName)
        {
            base.OnConfigChangedEvent(sender, propertyName);

            // "Config" stands for the whole object changing, so it refreshes every property below.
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
        }

        #endregion
    }
}
