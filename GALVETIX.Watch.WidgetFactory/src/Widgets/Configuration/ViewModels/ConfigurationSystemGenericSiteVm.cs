/*
 * Edits a generic-system site. Its name and site id write into the config, and the config change
 * names "Name", "SiteId" or "Config" refresh the matching view properties.
 */
using GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric;
using GALVETIX.Watch.UI.WPF.Controls.Configuration;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration.ViewModels {
    public class ConfigurationSystemGenericSiteVm : ConfigurationItemBaseVm<ConfigSystemGenericSite> {
        public override string Name {
            get { return Config.Name; }
            set { base.Name = Config.Name = value.Trim(); }
        }

        public int SiteId {
            get { return Config.SiteId; }
            set {
                if (value != Config.SiteId) {
                    // The config field is a ushort. In the default unchecked context, an
                    // out-of-range int keeps only its low 16 bits, so 70000 becomes 4464.
                    Config.SiteId = (ushort)value;
                    OnPropertyChanged("SiteId");
                }
            }
        }

        public ConfigurationSystemGenericSiteVm(ConfigNode node, ConfigurationWidget widget) : base(node, widget) {
        }

        public override void OnConfigChangedEvent(object sender, string propertyName) {
            base.OnConfigChangedEvent(sender, propertyName);

            if ("Name" == propertyName || "Config" == propertyName)
                OnPropertyChanged("Name");
            if ("SiteId" == propertyName || "Config" == propertyName)
                OnPropertyChanged("SiteId");
        }
    }
}
