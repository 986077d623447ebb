/*
 * Presents a CapMax peer's name, peer id and host name for editing over its config object, with
 * the site id shown read-only. It forwards config change notifications for the editable
 * properties.
 */
using GALVETIX.Watch.UI.WPF.Controls.Configuration;
using GALVETIX.Watch.WidgetFactory.Widgets.Configuration.Controls;


namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration.ViewModels
{
    #region Usings

    using Objects.Config.Mototrbo.CapMax;

    #endregion

    public class ConfigurationCapMaxPeerVm : ConfigurationItemBaseVm<ConfigCapMaxPeer>
    {
        #region Properties

        public override string Name
        {
            get => this.Config.Name;
            set => base.Name = this.Config.Name = value.Trim();
        }

        public int PeerId
        {
            // A missing peer id reads as 0.
            get => (int)(this.Config.PeerId.GetValueOrDefault());
            set
            {
                // When the stored id is null the lifted comparison is always unequal, so writing 0
                // still stores 0 and raises the notification. Negative input is stored as its
                // unsigned wrap, so -1 becomes 4294967295.
                if (value != this.Config.PeerId)
                {
                    this.Config.PeerId = (uint)value;
                    this.OnPropertyChanged("PeerId");
                }
            }
        }

        /// <summary>
        /// Exposed unconverted as uint, unlike the editable peer id.
        /// </summary>
        public uint SiteId => this.Config.SiteId;

        public string HostName

        {
            get => this.Config.HostName;
            set => this.SetField(ref this.Config.HostName, value, "HostName");
        }

        #endregion

        #region Constructors

        public ConfigurationCapMaxPeerVm(ConfigNode node, ConfigurationWidget widget) : base(node, widget)
        {

        }

        #endregion

        #region Methods

        public override void OnConfigChangedEvent(object sender, string propertyName)
        {
            base.OnConfigChangedEvent(sender, propertyName);

            // "Config" refreshes all three editable properties at once.
            if ("Name" == propertyName || "Config" == propertyName)
            {
                this.OnPropertyChanged("Name");
            }

            if ("PeerId" == propertyName || "Config" == propertyName)
            {
                this.OnPropertyChanged("PeerId");
            }

            if ("HostName" == propertyName || "Config" == propertyName)
            {
                this.OnPropertyChanged("HostName");
            }
        }

        #endregion
    }
}
