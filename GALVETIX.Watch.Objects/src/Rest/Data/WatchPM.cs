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
    /// Monitored server holding its own connection state plus optional health data about its
    /// redundancy role.
    /// </summary>
    public class WatchPM : DataWithState<WatchPM>
    {
        private Guid m_id;
        private string m_host = "127.0.0.1";
        private HealthPeerData m_health;
        private int m_port;

        #region Constructors/destructors

        /// <summary>   Initializes a new instance of the WatchPM class. </summary>
        public WatchPM()
        {
        }

        /// <summary>   Initializes a new instance of the WatchPM class. </summary>
        ///
        /// <param name="state">    The state. </param>
        /// <param name="id">       The identifier. </param>
        /// <param name="host">     The host. </param>
        /// <param name="port">     The port. </param>
        public WatchPM(StateInfo state, Guid id, string host, int port) : base(state)
        {
            // Each assignment goes through SetField, so a change raises PropertyChanged for that
            // property.
            Id = id;
            Host = host;
            Port = port;
        }

        #endregion

        /// <summary>   Initializes a new instance of the WatchPM class. </summary>
        ///
        /// <param name="cfg">  The configuration. </param>
        public WatchPM(ConfigHealthSystem cfg) : this(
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
                // The event fires only when the reference or value actually changes; reassigning
                // the same object raises nothing.
                if (SetField(ref m_health, value))
                {
                    // Handlers get the previous and new health objects, either of which may be
                    // null.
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

        /// <summary>   Updates the icon and view states of the given WatchPM. </summary>
        ///
        /// <param name="watchPm">  The WatchPM. </param>
        public static void UpdateComputedProperties(WatchPM watchPm)
        {
            //Icons & ViewStates
            watchPm.ViewStates.Clear();
            // Rebuilds the list from scratch, so the result depends only on the current state,
            // never on earlier calls.
            watchPm.IconType = IconType.WatchPM;
            ViewState viewState;
            if (watchPm.State.ClientStatus == ConnectionStatus.Connected)
            {
                // A null Health counts as not redundant and falls through to plain Connected.
                if (watchPm.Health?.IsRedundant == true)
                {
                    viewState = watchPm.Health.IsWorking ? ViewState.RedundancyActive : ViewState.RedundancyStandby;
                }
                else
                {
                    viewState = ViewState.Connected;
                }
            }
            else
            {
                viewState = ViewState.Disconnected;
            }

            // Unlicensed overrides any redundancy or connected state picked above, but only while
            // connected.
            if (watchPm.State.ClientStatus == ConnectionStatus.Connected && !watchPm.State.IsLicensed)
            {
                viewState = ViewState.Unlicensed;
            }

            // Maintenance is added only when unlicensed, unlike CapMax and RepeaterVirtual, which
            // require a license.
            if (watchPm.State.MaintenanceModeEndTime > DateTimeEx.Now &&
                watchPm.State.IsLicensed == false)
            {
                watchPm.ViewStates.Add(ViewState.MaintenanceMode);
            }

            // The primary state always comes last, after any maintenance marker.
            watchPm.ViewStates.Add(viewState);
        }

        #region Implementation

        #region Data<WatchPM> overrides

        /// <summary>   Gets the data type. </summary>
        ///
        /// <value> The type. </value>
        public override DataType Type =>
            DataType.WatchPM;

        /// <summary>   Accept. </summary>
        ///
        /// <param name="f">    A Func&lt;IDataVisitor&gt; to process. </param>
        public override IData GetKeyPart() => new KeyGuid(Id);

        public override void Accept(Func<IDataVisitor> f) =>
            f().Visit(this);

        /// <summary>   Dumps this object. </summary>
        ///
        /// <returns>   A string representation of this WatchPM. </returns>
        public override string Dump() =>
            "WatchPM";

        /// <summary>   Updates the given source. </summary>
        ///
        /// <exception cref="InvalidOperationException">   Thrown when the requested operation is invalid. </exception>
        ///
        /// <param name="source">   The source. </param>
        public override void Update(WatchPM source)
        {
            // Update only merges copies of the same entity; a different Id throws before any field
            // is touched.
            if (Id != source.Id)
            {
                throw new InvalidOperationException();
            }

            base.Update(source);
            // Three cases keep Health in step: clear it, copy it into a new object, or update the
            // existing object in place.
            if (source.Health == null)
            {
                Health = null;
            }
            else if (Health == null)
            {
                // A new HealthPeerData is built from the source instead of sharing the source's
                // instance.
                Health = new HealthPeerData(source.Health);
            }
            else
            {
                // Updating in place keeps the same reference, so HealthPeerDataChangedEvent does
                // not fire on this path.
                Health.Update(source.Health);
            }
            Host = source.Host;
            Port = source.Port;
        }

        #endregion

        #endregion
    }
}
