/*
 * Wraps one imported health system or agent as a bindable row that holds its name, a "host:port"
 * endpoint, its used flag and whether it already exists in the current configuration. Each
 * constructor copies fields from the source object and then calls the matching UpdateState
 * overload. That overload compares the source against lists of configured entries and sets Added.
 * Added has a private setter, so only UpdateState changes it, and callers can call UpdateState
 * again after those lists change. Property-change events fire through SetField only when a value
 * actually differs.
 */
using GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient;
using GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient.CapMax;
using GALVETIX.Watch.Objects.Config.Health;
using GALVETIX.Watch.Objects.Config.Mototrbo.CapMax;
using GALVETIX.Watch.Objects.Config.Mototrbo.SwiftAgent;
using GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using HealthSystem = GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient.System;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration.ViewModels.Common
{
    public class ImportConfigEnterpriseRecord : INotifyPropertyChanged
    {
        private string m_name;
        private string m_endpoint;
        private bool m_used;
        private bool m_added;

        public string Name
        {
            get { return m_name; }
            set { SetField(ref m_name, value); }
        }

        public string Endpoint
        {
            get { return m_endpoint; }
            set { SetField(ref m_endpoint, value); }
        }

        public bool Used
        {
            get { return m_used; }
            set { SetField(ref m_used, value); }
        }

        public object Source { get; }

        public bool Added
        {
            get { return m_added; }
            private set { SetField(ref m_added, value); }
        }

        /// <summary>
        /// If sys is none of the three handled kinds, Endpoint stays null and Added keeps its
        /// default of false.
        /// </summary>
        public ImportConfigEnterpriseRecord(HealthSystem sys, List<ConfigSystemGeneric> watchGeneric, 
            Dictionary<Guid, List<ConfigCapMaxTc>> tcs, Dictionary<Guid, List<ConfigCapMaxVrc>> vrcs, Dictionary<Guid, List<ConfigCapMaxDgw>> dgws, List<ConfigSwiftAgent> swiftAgents)
        {
            Source = sys;
            Name = sys.Name;
            Used = sys.Used;

            if (sys is CapMax capMax)
            {
                // Only the first TC supplies the endpoint text, and the port is left out when it
                // has none, giving for example "tc1" rather than "tc1:50015".
                var tc = capMax.Tcs?.FirstOrDefault();
                if (tc != null)
                    Endpoint = tc.Hostname + ((tc.Port.HasValue) ? $":{tc.Port}" : "");

                UpdateState(capMax, tcs, vrcs, dgws);
            }
            else if (sys is Generic generic)
            {
                Endpoint = $"{generic.Hostname}:{generic.Port}";
                UpdateState(generic, watchGeneric);
            }
            else if (sys is SwiftAgent swift)
            {
                Endpoint = $"{swift.Hostname}:{swift.Port}";
                UpdateState(swift, swiftAgents);
            }
        }
        public ImportConfigEnterpriseRecord(Agent agent, List<ConfigHealthSystem> pms)
        {
            Source = agent;
            Name = agent.Name;
            Used = agent.Used;
            Endpoint = $"{agent.Hostname}:{agent.Port}";
            UpdateState(agent, pms);
        }
        public void UpdateState(CapMax capMax, Dictionary<Guid, List<ConfigCapMaxTc>> tcs, Dictionary<Guid, List<ConfigCapMaxVrc>> vrcs, Dictionary<Guid, List<ConfigCapMaxDgw>> dgws)
        {
            // Every TC of the system must match a configured TC in any of the dictionary's lists
            // by host and port, with a missing port counted as 50015. A null Tcs list gives true
            // through "?? true", and an empty list also gives true because All over no items is
            // true.
            var containsTcs = capMax.Tcs?.All(x => tcs.Any(y => y.Value.Any(i => i.HostName == x.Hostname && i.Port == (x.Port ?? 50015)))) ?? true;
            // Voice gateways are checked only when all TCs were found. Their missing ports default
            // to the voice gateway port constant.
            var containsVrc = containsTcs && (capMax.VoiceGws?.All(x => vrcs.Any(y => y.Value.Any(i => i.HostName == x.Hostname && i.Port == (x.Port ?? GALVETIX.Health.Constants.C_PORT_VOICE_GATEWAY)))) ?? true);
            // Data gateways need an exact port match, with no default filled in.
            var containsDgw = containsVrc && (capMax.DataGws?.All(x => dgws.Any(y => y.Value.Any(i => i.HostName == x.HostName && i.Port == x.Port))) ?? true);

            Added = containsDgw;
        }

        public void UpdateState(Generic generic, List<ConfigSystemGeneric> watchGeneric)
        {
            // Host, port and converted system type must all match the same entry. A null list
            // gives false because "null == true" is false.
            Added = watchGeneric?.Any(x => x.Config.HostName == generic.Hostname && x.Config.Port == generic.Port && x.Config.SystemType == generic.Type.Convert()) == true;
        }

        public void UpdateState(SwiftAgent swiftAgent, List<ConfigSwiftAgent> swiftAgents)
        {
            // The primary agent must be configured. The redundant-partner check runs only after
            // that, which is why swiftAgents is never read there when it is null.
            var containsSwift = swiftAgents?.Any(x => x.Hostname == swiftAgent.Hostname && x.Port == swiftAgent.Port) == true;
            // Each redundant partner must also be configured, and a null Redundant list counts as
            // satisfied.
            var containsRedSwift = containsSwift && (swiftAgent.Redundant?.All(x => swiftAgents.Any(y => y.Hostname == x.Hostname && y.Port == x.Port)) ?? true);

            Added = containsRedSwift;
        }

        public void UpdateState(Agent agent, List<ConfigHealthSystem> pms)
        {
            // The agent is matched against each health system's client address and port, and its
            // redundant partners are checked in the same way.
            var containsPM = pms?.Any(x => x.ClientConfig.Address == agent.Hostname && x.ClientConfig.Port == agent.Port) == true;
            var containsRed = containsPM && (agent.Redundant?.All(x => pms.Any(y => y.ClientConfig.Address == x.Hostname && y.ClientConfig.Port == x.Port)) ?? true);

            Added = containsRed;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns whether the field changed. An equal value, such as setting Used to its current
        /// value, raises no event.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
        #endregion
    }
}
