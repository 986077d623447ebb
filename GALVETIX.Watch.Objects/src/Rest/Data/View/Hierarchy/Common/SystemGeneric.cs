/*
 * Represents a generic system node holding system info, a protocol number and a state, keyed by
 * the system Id. Its setters raise PropertyChanged only when != reports a different value. The
 * constructor sets the state and computes its view state before assigning the info and the
 * protocol, which defaults to 0. Update rejects a source with a different Id and fills in the
 * source's view state when it is UNSET. It then merges state and info into the instances already
 * held and assigns the protocol through its setter.
 */
using System;

using Newtonsoft.Json;

using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data.View.Hierarchy.Common
{
    public class SystemGeneric : Data<SystemGeneric>, IDataWithState
    {
        private SystemInfo m_info;

        private ushort m_protocol;

        private StateInfo m_state;

        public SystemInfo Info
        {
            get
            {
                return m_info;
            }
            set
            {
                // Whether != compares contents or references depends on SystemInfo. Either way, a
                // replaced object notifies, while the in-place merges in Update do not pass
                // through this setter.
                if (m_info != value)
                {
                    m_info = value;
                    OnPropertyChanged("Info");
                }
            }
        }

        public ushort Protocol
        {
            get
            {
                return m_protocol;
            }
            set
            {
                if (value != m_protocol)
                {
                    m_protocol = value;
                    OnPropertyChanged("Protocol");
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
                if (value != m_state)
                {
                    m_state = value;
                    OnPropertyChanged("State");
                }
            }
        }

        [JsonConstructor]
        public SystemGeneric()
        {

        }

        public SystemGeneric(StateInfo state, SystemInfo info, ushort protocol = 0)
        {
            State = state;
            // Requires a non-null state, since the view state is computed on it right after
            // assignment.
            State.ViewState = State.CalcViewState();
            Info = info;
            Protocol = protocol;
        }

        public override DataType Type => DataType.SystemGeneric;

        public override IData GetKeyPart()
        {
            return new KeySystem(Info.Id);
        }

        public override void Accept(Func<IDataVisitor> f)
        {
            f().Visit(this);
        }

        public override void Update(SystemGeneric source)
        {
            if (source.Info.Id != Info.Id)
            {
                // Thrown before anything changes.
                throw new InvalidOperationException();
            }

            // Healtz state update (if states were set already)
            if (source.State.ViewState == StateViewEnum.UNSET)
                source.State.ViewState = source.State.CalcViewState();

            // Merges into the existing objects, so the State and Info setters and their
            // notifications are not triggered here; only Protocol can notify.
            State.Update(source.State);
            Info.Update(source.Info);
            Protocol = source.Protocol;
        }

        public override string Dump()
        {
            // Returns the state's name.
            return State.Name;
        }

    }
}
