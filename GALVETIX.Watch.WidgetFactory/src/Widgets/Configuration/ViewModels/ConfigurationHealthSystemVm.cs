/*
 * Presents a health-system configuration entry for editing, alongside live results that the owning
 * widget has gathered for it. Name, HostName and Port write straight into the config, and
 * OnConfigChangedEvent turns config property names back into view-model notifications. While the
 * entry is shown, it listens to the widget's health and alias runtime events. Show fills both
 * handlers from the widget's cached results before it subscribes, and Hide detaches them. Radio
 * and group counts and the Values list are rebuilt from those results, looked up by this item's
 * Config.
 */
using System.Collections.ObjectModel;
using GALVETIX.Watch.Objects.Commands.Configuration;
using GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient;
using GALVETIX.Watch.Objects.Config.Health;
using GALVETIX.Watch.UI.WPF.Controls.Configuration;
using GALVETIX.Watch.WidgetFactory.Widgets.Configuration.ViewModels.Common;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration.ViewModels {
    public class ConfigurationHealthSystemVm : ConfigurationItemBaseVm<ConfigHealthSystem> {
        public override string Name {
            get { return Config.EnterpriseName; }
            // The trimmed text is stored in EnterpriseName first and then passed to the base
            // setter. That setter raises Name and calls Node.ConfigChanged(null) only when the
            // text differs from the name it holds. The value must not be null, because Trim is
            // called on it.
            set { base.Name = Config.EnterpriseName = value.Trim(); }
        }

        public string HostName {
            get { return Config.ClientConfig.Address; }
            // SetField takes the config field by reference, so the edit lands directly in
            // ClientConfig and raises "HostName" through the caller name.
            set { SetField(ref Config.ClientConfig.Address, value); }
        }

        public int Port {
            get { return Config.ClientConfig.Port; }
            set { SetField(ref Config.ClientConfig.Port, value); }
        }

        public bool IsEnterprisePlus {
            get { return Config.AppType == HealthAppType.EnterprisePlus; }
        }

        private int? m_radiosCount;
        public int? RadiosCount {
            get { return m_radiosCount; }
            set { SetField(ref m_radiosCount, value); }
        }

        private int? m_groupsCount;
        public int? GroupsCount {
            get { return m_groupsCount; }
            set { SetField(ref m_groupsCount, value); }
        }

        private ObservableCollection<ImportConfigEnterpriseRecord> m_values = new ObservableCollection<ImportConfigEnterpriseRecord>();
        public ObservableCollection<ImportConfigEnterpriseRecord> Values {
            get { return m_values; }
            set { SetField(ref m_values, value); }
        }

        public ConfigurationHealthSystemVm(ConfigNode node, ConfigurationWidget widget) : base(node, widget) {
        }

        public override void Show() {
            base.Show();

            // Calling with null makes each handler read the widget's cached results, so the view
            // is filled before any event arrives.
            WidgetOnHealthRuntimeChanged(null, null);
            WidgetOnAliasesRuntimeChanged(null, null);

            if (Widget != null) {
                // Removing the handler before adding it keeps a single subscription when Show runs
                // more than once.
                Widget.HealthRuntimeChanged -= WidgetOnHealthRuntimeChanged;
                Widget.HealthRuntimeChanged += WidgetOnHealthRuntimeChanged;

                Widget.AliasesRuntimeChanged -= WidgetOnAliasesRuntimeChanged;
                Widget.AliasesRuntimeChanged += WidgetOnAliasesRuntimeChanged;
            }
        }

        public override void Hide() {
            base.Hide();

            if (Widget != null) {
                Widget.HealthRuntimeChanged -= WidgetOnHealthRuntimeChanged;
                Widget.AliasesRuntimeChanged -= WidgetOnAliasesRuntimeChanged;
            }
        }

        public override void OnConfigChangedEvent(object sender, string propertyName) {
            base.OnConfigChangedEvent(sender, propertyName);

            if ("EnterpriseName" == propertyName || "Config" == propertyName)
                OnPropertyChanged("Name");
            // A "ClientConfig" or "Config" change can alter both fields, so both are refreshed;
            // "Address" or "Port" alone refreshes just its own property.
            if ("ClientConfig" == propertyName || "Config" == propertyName) {
                OnPropertyChanged("HostName");
                OnPropertyChanged("Port");
            }
            if ("Address" == propertyName || "ClientConfig" == propertyName || "Config" == propertyName)
                OnPropertyChanged("HostName");
            if ("Port" == propertyName || "ClientConfig" == propertyName || "Config" == propertyName)
                OnPropertyChanged("Port");
            if ("AppType" == propertyName || "Config" == propertyName)
                OnPropertyChanged("IsEnterprisePlus");
        }

        /// <summary>
        /// An event payload is used as it is. A null payload, as from Show, falls back to the
        /// widget's cache for this Config, and with no entry both counts become null. A missing
        /// Radios or Groups list also gives null rather than zero.
        /// </summary>
        private void WidgetOnAliasesRuntimeChanged(object sender, LoadHealthAliasesResponse e) {
            if (e != null) {
                RadiosCount = e.Radios?.Count;
                GroupsCount = e.Groups?.Count;
            } else if (Widget != null && Widget.AliasesRuntimeResults.TryGetValue(Config, out var response)) {
                RadiosCount = response?.Radios?.Count;
                GroupsCount = response?.Groups?.Count;
            } else {
                RadiosCount = null;
                GroupsCount = null;
            }
        }

        private void WidgetOnHealthRuntimeChanged(object sender, HealthClientTestResult e) {
            // The event argument is ignored: the list is cleared and rebuilt from the cached
            // result. It therefore never mixes entries from two results, and it stays empty when
            // the cache has no entry for this Config.
            Values.Clear();

            if (Widget != null && Widget.HealthRuntimeResults.TryGetValue(Config, out var result)) {
                if (result.Systems != null) {
                    // System records are built with the widget's generic systems, Tcs, Vrcs, Dgws
                    // and Swift agents, while agent records below get only Pms.
                    foreach (var system in result.Systems)
                        Values.Add(new ImportConfigEnterpriseRecord(system, Widget?.GenericSystems, Widget?.Tcs, Widget?.Vrcs, Widget?.Dgws, Widget?.SwiftAgents));
                }

                if (result.Agents != null) {
                    foreach (var agent in result.Agents)
                        Values.Add(new ImportConfigEnterpriseRecord(agent, Widget?.Pms));
                }
            }
        }
    }
}
