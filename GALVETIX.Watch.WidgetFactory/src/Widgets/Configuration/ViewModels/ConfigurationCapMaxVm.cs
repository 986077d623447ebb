/*
 * Presents a CapMax system's name, port and keep-alive settings for editing. It also shows
 * read-only details taken from the parent widget: the first TC's host name and port, the health
 * systems list and a snapshot of health runtime results. Show subscribes to the widget's health
 * runtime event and Hide unsubscribes, so the snapshot is refreshed only while the item is shown.
 * Each event replaces the snapshot with a copy of the widget's current results.
 */
using GALVETIX.Watch.UI.WPF.Controls.Configuration;
using GALVETIX.Watch.WidgetFactory.Widgets.Configuration.Controls;
using System.Collections.Generic;
using System.Linq;


namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration.ViewModels
{
    #region Usings

    using Objects.Commands.Configuration.SystemTestResult.HealthClient;
    using Objects.Config.Health;
    using Objects.Config.Mototrbo.CapMax;

    #endregion

    public class ConfigurationCapMaxVm : ConfigurationItemBaseVm<ConfigCapMax>
    {
        #region Properties

        public override string Name
        {
            get => this.Config.Name;
            set => base.Name = this.Config.Name = value.Trim();
        }

        public int Port
        {
            get => this.Config.Port;
            set => this.SetField(ref this.Config.Port, value, "Port");
        }

        public bool KeepAlive
        {
            get => this.Config.KeepAlive;
            set => this.SetField(ref this.Config.KeepAlive, value, "KeepAlive");
        }

        public bool KeepAliveRedundancy
        {
            get => this.Config.KeepAliveRedundancy;
            set => this.SetField(ref this.Config.KeepAliveRedundancy, value, "KeepAliveRedundancy");
        }

        public int KeepAliveInterval
        {
            // The interval is stored in milliseconds and shown in whole seconds. Integer division
            // drops the remainder, so 2500 reads as 2, and writing 2 stores 2000. The stored value
            // is the shown value times 1000 and must fit in int, so the shown value can go up to
            // 2147483.
            get => this.Config.KeepAliveInterval / 1000;
            set => this.SetField(ref this.Config.KeepAliveInterval, value * 1000, "KeepAliveInterval");
        }

        public string FirstTcHostname
        {
            get
            {
                // The widget's TC lists are keyed by this config's Guid, and only the first entry
                // of the list is used.
                if (ReferenceEquals(this.Widget, null) == false && this.Widget.Tcs.TryGetValue(this.Config.Guid, out List<ConfigCapMaxTc> maxTcs))
                {
                    // Returns null when there is no widget, no list for this Guid, or an empty
                    // list.
                    return maxTcs.FirstOrDefault()?.HostName;
                }

                return null;
            }
        }

        public int FirstTcPort
        {
            get
            {
                if (ReferenceEquals(this.Widget, null) == false && this.Widget.Tcs.TryGetValue(this.Config.Guid, out List<ConfigCapMaxTc> maxTcs))
                {
                    // Falls back to 0 in the same cases where the host name falls back to null.
                    return maxTcs.FirstOrDefault()?.Port ?? 0;
                }

                return 0;
            }
        }


        public Dictionary<ConfigHealthSystem, HealthClientTestResult> HealthTestResults
        {
            get => this.m_healthTestResults;
            set => this.SetField(ref this.m_healthTestResults, value, "HealthTestResults");

        }

        public List<ConfigHealthSystem> Pms
        {
            get => this.m_pms;
            set => this.SetField(ref this.m_pms, value, "Pms");

        }

        private Dictionary<ConfigHealthSystem, HealthClientTestResult> m_healthTestResults;
        private List<ConfigHealthSystem> m_pms;
        #endregion

        #region Constructors

        public ConfigurationCapMaxVm(ConfigNode node, ConfigurationWidget widget) : base(node, widget)
        {

        }

        #endregion

        #region Methods

        public override void Show()
        {
            base.Show();

            // Called with null arguments to fill the snapshot at once, before any event arrives.
            this.WidgetOnHealthRuntimeChanged(null, null);

            if (ReferenceEquals(this.Widget, null) == false)
            {
                // Removing the handler before adding it keeps repeated Show calls from attaching
                // it more than once.
                this.Widget.HealthRuntimeChanged -= this.WidgetOnHealthRuntimeChanged;
                this.Widget.HealthRuntimeChanged += this.WidgetOnHealthRuntimeChanged;
            }

            // Pms is read from the widget each time the item is shown, or set to null when there
            // is no widget.
            this.Pms = this.Widget?.Pms;
        }

        public override void Hide()
        {
            base.Hide();

            if (ReferenceEquals(this.Widget, null) == false)
            {
                // Detaches the handler so a hidden item stops receiving health runtime updates.
                this.Widget.HealthRuntimeChanged -= this.WidgetOnHealthRuntimeChanged;
            }
        }

        public override void OnConfigChangedEvent(object sender, string propertyName)
        {
            base.OnConfigChangedEvent(sender, propertyName);

            if ("Name" == propertyName || "Config" == propertyName)
            {
                this.OnPropertyChanged("Name");
            }

            if ("Port" == propertyName || "Config" == propertyName)
            {
                this.OnPropertyChanged("Port");
            }

            if ("KeepAlive" == propertyName || "Config" == propertyName)
            {
                this.OnPropertyChanged("KeepAlive");
            }

            if ("KeepAliveRedundancy" == propertyName || "Config" == propertyName)
            {
                this.OnPropertyChanged("KeepAliveRedundancy");
            }

            if ("KeepAliveInterval" == propertyName || "Config" == propertyName)
            {
                this.OnPropertyChanged("KeepAliveInterval");
            }
        }

        private void WidgetOnHealthRuntimeChanged(object sender, HealthClientTestResult e)
        {
            // The event's result argument is ignored; the whole current result set is read from
            // the widget.
            if (this.Widget?.HealthRuntimeResults != null)
            {
                // Copying into a new dictionary keeps later changes to the widget's dictionary out
                // of this snapshot. It also gives bindings a new instance each time.
                this.HealthTestResults = new Dictionary<ConfigHealthSystem, HealthClientTestResult>(this.Widget.HealthRuntimeResults);
                return;
            }

            this.HealthTestResults = null;
        }

        #endregion
    }
}
