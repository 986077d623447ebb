/*
 * Represents an XRT system connection with host, port, user and system info, keyed by the system
 * Id. Host, Port, User and Info raise PropertyChanged when their setters receive a different
 * value. The constructor hands the state to the base, sets the connection fields, computes the
 * icon and view states, and then assigns the info. Update rejects a different system Id, copies
 * the connection fields and merges the base state. It then recomputes the view states from that
 * state and finally merges the info in place.
 */
using System;

using Newtonsoft.Json;

using GALVETIX.Time;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data
{
    public partial class Xrt : DataWithState<Xrt>
    {
        private string m_host;

        private int m_port;

        private string m_user;

        private SystemInfo m_info;

        public string Host
        {
            get
            {
                return m_host;
            }
            set
            {
                if (value != m_host)
                {
                    m_host = value;
                    OnPropertyChanged("Host");
                }
            }
        }

        public int Port
        {
            get
            {
                return m_port;
            }
            set
            {
                if (value != m_port)
                {
                    m_port = value;
                    OnPropertyChanged("Port");
                }
            }
        }

        public string User
        {
            get
            {
                return m_user;
            }
            set
            {
                if (value != m_user)
                {
                    m_user = value;
                    OnPropertyChanged("User");
                }
            }
        }

        public SystemInfo Info
        {
            get
            {
                return m_info;
            }
            set
            {
                if (value != m_info)
                {
                    m_info = value;
                    OnPropertyChanged("Info");
                }
            }
        }

        [JsonConstructor]
        public Xrt()
        {
        }

        public Xrt(string host, int port, string user, StateInfo state, SystemInfo info) : base(state)
        {
            Host = host;
            Port = port;
            User = user;
            // UpdateComputedProperties reads only State, so it can run before Info is assigned. It
            // does rely on the state handed to the base constructor being available.
            UpdateComputedProperties();
            Info = info;
        }
        
        public override IData GetKeyPart()
        {
            // Info must be non-null.
            return new KeySystem(Info.Id);
        }

        public override void Accept(Func<IDataVisitor> f)
        {
            f().VisitData(this);
        }

        public override void Update(Xrt xrt)
        {
            if (xrt.Info.Id != Info.Id)
            {
                // Thrown before any field is copied.
                throw new InvalidOperationException();
            }

            Host = xrt.Host;
            Port = xrt.Port;
            User = xrt.User;

            // The base merge must precede the recomputation; otherwise the view states would be
            // built from the old state.
            base.Update(xrt);
            UpdateComputedProperties();
            // This is an in-place merge, so the Info setter does not notify.
            Info.Update(xrt.Info);
        }

        public sealed override void UpdateComputedProperties()
        {
            IconType = IconType.Xrt;
            ViewStates.Clear();
            // Same derivation as XrcVirtual: Disconnecting also shows as Connecting, and an
            // unlicensed connection shows as Unlicensed. Example: status Disconnected, licensed,
            // with a future maintenance end time, gives MaintenanceMode followed by Disconnected.
            ViewState viewState = ViewState.Disconnected;
            if (State.ClientStatus == ConnectionStatus.Connecting || State.ClientStatus == ConnectionStatus.Disconnecting)
                viewState = ViewState.Connecting;
            if (State.ClientStatus == ConnectionStatus.Connected)
                viewState = State.IsLicensed ? ViewState.Connected : ViewState.Unlicensed;
            // Maintenance mode needs both a future end time and a license. DateTimeEx.Now is read
            // on each call, so the flag changes only when this method runs again.
            if (State.MaintenanceModeEndTime > DateTimeEx.Now && State.IsLicensed)
                ViewStates.Add(ViewState.MaintenanceMode);
            ViewStates.Add(viewState);
        }

        public override string Dump()
        {
            // Returns the state's name.
            return State.Name;
        }
    }
}
