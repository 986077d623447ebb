using System;

using Newtonsoft.Json;

using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data.View.Hierarchy.ConnectPlus
{
    /// <summary>
    /// System node whose key comes from Info.Id, so Info must be set before GetKeyPart is called.
    /// </summary>
    public class Xrt : Data<Xrt>, IDataWithState
    {
        private string m_host;

        private int m_port;

        private string m_user;

        private StateInfo m_state;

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

        public StateInfo State
        {
            get
            {
                return m_state;
            }
            set
            {
                // Reference comparison: assigning a different object with equal contents still
                // raises the event.
                if (value != m_state)
                {
                    m_state = value;
                    OnPropertyChanged("State");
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

        public Xrt(string host, int port, string user, StateInfo state, SystemInfo info)
        {
            Host = host;
            Port = port;
            User = user;
            State = state;
            State.ViewState = State.CalcViewState();
            Info = info;
        }

        public override DataType Type => DataType.Xrt;
        
        public override IData GetKeyPart()
        {
            return new KeySystem(Info.Id);
        }

        public override void Accept(Func<IDataVisitor> f)
        {
            f().Visit(this);
        }

        /// <summary>
        /// Host, port and user are overwritten, but State and Info are merged into the existing
        /// objects, which keeps their references.
        /// </summary>
        public override void Update(Xrt xrt)
        {
            if (xrt.Info.Id != Info.Id)
            {
                throw new InvalidOperationException();
            }

            Host = xrt.Host;
            Port = xrt.Port;
            User = xrt.User;

            // Healtz state update (if states were set already)
            if (xrt.State.ViewState == StateViewEnum.UNSET)
                xrt.State.ViewState = xrt.State.CalcViewState();

            State.Update(xrt.State);
            Info.Update(xrt.Info);
        }

        public override string Dump()
        {
            return State.Name;
        }
    }
}
