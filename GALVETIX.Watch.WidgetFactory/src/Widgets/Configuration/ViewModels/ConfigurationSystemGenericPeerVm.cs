/*
 * Edits a generic-system peer: its name and numeric peer id write into the config, while the site
 * id is read-only and shown only when nonzero.
 */
using GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric;
using GALVETIX.Watch.UI.WPF.Controls.Configuration;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration.ViewModels {
    public class ConfigurationSystemGenericPeerVm : ConfigurationItemBaseVm<ConfigSystemGenericPeer> {
        public override string Name {
            get { return Config.Name; }
            set { base.Name = Config.Name = value.Trim(); }
        }

        public int PeerId {
            get { return (int) Config.PeerId; }
            set {
                // Comparing an int with a uint widens both to long before the test, and the stored
                // value is the int cast to uint.
                if (value != Config.PeerId) {
                    Config.PeerId = (uint)value;
                    OnPropertyChanged("PeerId");
                }
            }
        }

        public int SiteId {
            get { return Config.SiteId; }
        }

        public bool ShowSiteId {
            // A site id of 0 makes this false.
            get { return Config.SiteId != 0; }
        }

        public ConfigurationSystemGenericPeerVm(ConfigNode node, ConfigurationWidget widget) : base(node, widget) {
        }

        public override void OnConfigChangedEvent(object sender, string propertyName) {
            base.OnConfigChangedEvent(sender, propertyName);

            if ("Name" == propertyName || "Config" == propertyName)
                OnPropertyChanged("Name");
            if ("PeerId" == propertyName || "Config" == propertyName)
                OnPropertyChanged("PeerId");
            // Both properties derive from SiteId, so they refresh together.
            if ("SiteId" == propertyName || "Config" == propertyName) {
                OnPropertyChanged("SiteId");
                OnPropertyChanged("ShowSiteId");
            }
        }
    }
}
