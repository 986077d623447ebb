/*
 * Binds a CapMax element's name, site id, host name and base IP address to editable properties
 * over its config object. It also derives from the system type whether the element is an RF site
 * router. Config change notifications are translated into the matching view-model property names,
 * including the IP address and system type, which appear under different names.
 */
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.UI.WPF.Controls.Configuration;
using GALVETIX.Watch.WidgetFactory.Widgets.Configuration.Controls;
using System.Net;


namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration.ViewModels
{
    #region Usings

    using Objects.Config.Mototrbo.CapMax;

    #endregion

    public class ConfigurationCapMaxElementVm : ConfigurationItemBaseVm<ConfigCapMaxElement>
    {
        #region Properties

        public override string Name
        {
            get => this.Config.Name;
            set => base.Name = this.Config.Name = value.Trim();
        }

        public int SiteId
        {
            get => (int)this.Config.SiteId;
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

        public string BaseIp
        {
            get => this.Config.BaseIP.ToString();
            set
            {
                // Text that does not parse leaves BaseIP unchanged and raises nothing. Short forms
                // are accepted, so "10" becomes 0.0.0.10. A successful parse always raises the
                // notification, even when the address is unchanged.
                if (IPAddress.TryParse(value, out IPAddress ip))
                {
                    this.Config.BaseIP = ip;
                    this.OnPropertyChanged("BaseIp");
                }
            }
        }

        public bool IsRfSite => this.Config.SystemType == ApplicationTypes.MAX_RFSiteRouter;


        #endregion

        #region Constructors

        public ConfigurationCapMaxElementVm(ConfigNode node, ConfigurationWidget widget) : base(node, widget)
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

            // The config reports "BaseIP" while the bound property is "BaseIp", so the name is
            // mapped here.
            if ("BaseIP" == propertyName || "Config" == propertyName)
            {
                this.OnPropertyChanged("BaseIp");
            }

            // IsRfSite has no setter; its binding is refreshed here on a system type change or a
            // whole-config change.
            if ("SystemType" == propertyName || "Config" == propertyName)
            {
                this.OnPropertyChanged("IsRfSite");
            }
        }

        #endregion
    }
}
