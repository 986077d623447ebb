using System;
using Newtonsoft.Json;
using GALVETIX.Health.Model.Config;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Commands.Health;
using GALVETIX.Watch.Objects.Config.Health;
using GALVETIX.Watch.Objects.Rest.Converters;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data
{
    /// <summary>
    /// Enterprise-level server; it has the same fields and update rules as WatchPM but builds its
    /// view states differently.
    /// </summary>
    public class EnterprisePM : DataWithState<EnterprisePM>
    {
        private Guid m_id;
        private string m_host = "127.0.0.1";
        private HealthPeerData m_health;
        private int m_port;

        #region Constructors/destructors

        /// <summary>   Initializes a new instance of the EnterprisePM class. </summary>
        public EnterprisePM()
        {
        }

        /// <summary>   Initializes a new instance of the EnterprisePM class. </summary>
        ///
        /// <param name="state">    The state. </param>
        /// <param name="id">       The identifier. </param>
        /// <param name="host">     The host. </param>
        /// <param name="port">     The port. </param>
        public EnterprisePM(StateInfo state, Guid id, string host, int port)
            : base(state)
        {
            Id = id;
            Host = host;
            Port = port;
        }

        /// <summary>   Initializes a new instance of the EnterprisePM class. </summary>
        ///
        /// <param name="cfg">  The configuration. </param>
        public EnterprisePM(ConfigHealthSystem cfg) : this(
            new StateInfo()
            {
                Name = cfg.EnterpriseName,
                Latitude = cfg.Latitude,
                Longitude = cfg.Longitude
            },
            cfg.Id.Guid,
            cfg.ClientConfig.Address,
            cfg.ClientConfig.Port)
        {
        }

        #endregion

        /// <summary>   Gets the identifier. </summary>
        ///
        /// <value> The identifier. </value>
        public Guid Id
        {
            get => m_id;
            set => SetField(ref m_id, value);
        }

        /// <summary>   Event queue for all listeners interested in HealthPeerDataChangedEvent events. </summary>
        [JsonIgnore]
        public EventHandler<(HealthPeerData oldValue, HealthPeerData newValue)> HealthPeerDataChangedEvent;

        /// <summary>   Gets the health. </summary>
        ///
        /// <value> The health. </value>
        public HealthPeerData Health
        {
            get => m_health;
            set
            {
                HealthPeerData oldValue = m_health;
                // Raises HealthPeerDataChangedEvent only when SetField reports a real change.
                if (SetField(ref m_health, value))
                {
                    HealthPeerDataChangedEvent?.Invoke(this, (oldValue, m_health));
                }
            }
        }

        /// <summary>   Gets the host. </summary>
        ///
        /// <value> The host. </value>
        public string Host
        {
            get => m_host;
            set => SetField(ref m_host, value);
        }

        /// <summary>   Gets the port. </summary>
        ///
        /// <value> The port. </value>
        public int Port
        {
            get => m_port;
            set => SetField(ref m_port, value);
        }

        /// <summary>   Updates the icon and view states of the given EnterprisePM. </summary>
        ///
        /// <param name="enterprisePm"> The EnterprisePM. </param>
        public static void UpdateComputedProperties(EnterprisePM enterprisePm)
        {
            //Icons & ViewStates
            enterprisePm.ViewStates.Clear();
            enterprisePm.IconType = IconType.EnterprisePM;
            // When the health data reports the TWCapMax product, the Agent icon replaces the
            // default one.
            if (enterprisePm.Health?.Product == ProductType.TWCapMax)
            {
                enterprisePm.IconType = IconType.Agent;
            }

            // Unlicensed while connected is the only state shown; the early return skips
            // maintenance, redundancy and alarm markers.
            if (enterprisePm.State.ClientStatus == ConnectionStatus.Connected && !enterprisePm.State.IsLicensed)
            {
                enterprisePm.ViewStates.Add(ViewState.Unlicensed);
                return;
            }

            if (enterprisePm.State.ClientStatus == ConnectionStatus.Connected)
            {
                // After the early return above, IsLicensed is always true here, so this
                // maintenance check never adds anything.
                if (enterprisePm.State.MaintenanceModeEndTime > DateTimeEx.Now &&
                    enterprisePm.State.IsLicensed == false)
                {
                    enterprisePm.ViewStates.Add(ViewState.MaintenanceMode);
                }

                if (enterprisePm.Health?.IsRedundant == true)
                {
                    // Only the active redundant peer gets alarm markers. They go between
                    // RedundancyActive and Connected, so the order is role, alarm, then Connected.
                    if (enterprisePm.Health.IsWorking)
                    {
                        enterprisePm.ViewStates.Add(ViewState.RedundancyActive);
                        AddAlarmsIfNeeded(enterprisePm);
                        enterprisePm.ViewStates.Add(ViewState.Connected);
                    }
                    else
                    {
                        // A standby peer shows its role and Connected, with no alarm markers.
                        enterprisePm.ViewStates.Add(ViewState.RedundancyStandby);
                        enterprisePm.ViewStates.Add(ViewState.Connected);
                    }
                }
                else
                {
                    enterprisePm.ViewStates.Add(ViewState.Connected);
                }
            }
            else
            {
                enterprisePm.ViewStates.Add(ViewState.Disconnected);
            }
        }

		/// <summary>
		/// Adds at most one marker for the worst alarm, and only while it is still Detected.
		/// Severities other than Minor, Major and Information add nothing.
		/// </summary>
		private static void AddAlarmsIfNeeded(EnterprisePM enterprisePm)
		{
			if (enterprisePm.State.WorstAlarm != null && enterprisePm.State.WorstAlarm.State == StateType.Detected)
			{
				if (enterprisePm.State.WorstAlarm.Severity == SeverityType.Minor)
				{
					enterprisePm.ViewStates.Add(ViewState.Minor);
				}
				if (enterprisePm.State.WorstAlarm.Severity == SeverityType.Major)
				{
					enterprisePm.ViewStates.Add(ViewState.Major);
				}
				if (enterprisePm.State.WorstAlarm.Severity == SeverityType.Information)
				{
					enterprisePm.ViewStates.Add(ViewState.Info);
				}
			}
		}

		#region Implementation

		#region Data<EnterprisePM> overrides

		/// <summary>   Gets the data type. </summary>
		///
		/// <value> The type. </value>
		public override DataType Type =>
            DataType.EnterprisePM;

        /// <summary>   Accept. </summary>
        ///
        /// <param name="f">    A Func&lt;IDataVisitor&gt; to process. </param>
        public override IData GetKeyPart() => new KeyGuid(Id);

        public override void Accept(Func<IDataVisitor> f) =>
            f().Visit(this);

        /// <summary>   Dumps this object. </summary>
        ///
        /// <returns>   A string representation of this EnterprisePM. </returns>
        public override string Dump() =>
            "EnterprisePM";

        /// <summary>   Updates the given source. </summary>
        ///
        /// <exception cref="InvalidOperationException">   Thrown when the requested operation is invalid. </exception>
        ///
        /// <param name="source">   The source. </param>
        public override void Update(EnterprisePM source)
        {
            if (Id != source.Id)
            {
                throw new InvalidOperationException();
            }

            base.Update(source);
            if (source.Health == null)
            {
                Health = null;
            }
            else if (Health == null)
            {
                Health = new HealthPeerData(source.Health);
            }
            else
            {
                Health.Update(source.Health);
            }
            Host = source.Host;
            Port = source.Port;
        }

        #endregion

        #endregion
    }
}
