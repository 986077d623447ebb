/*
 * Base for data objects that carry a StateInfo and a list of view states. Subclasses fill
 * ViewStates from State in UpdateComputedProperties. Update merges from any source that implements
 * IDataWithState.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using GALVETIX.Health.Model.Config;
using GALVETIX.Watch.Objects.Rest.Converters;
using GALVETIX.Watch.Objects.Rest.Data.Parts;

namespace GALVETIX.Watch.Objects.Rest.Data
{
    public abstract class DataWithState<T>:Data<T>, IDataWithState where T:IData
    {
        private List<ViewState> m_viewStates = new List<ViewState>();

        [JsonConstructor]
        public DataWithState()
        {
        }

        public DataWithState(StateInfo state)
        {
            State = state;
        }

        private StateInfo m_state;
        public StateInfo State
        {
            get => m_state;
            set => SetField(ref m_state, value);
        }

        public List<ViewState> ViewStates { 
            get => m_viewStates;
            set => SetField(ref m_viewStates, value);
        }

        public override void Update(T src)
        {
            base.Update(src);
            if (src is IDataWithState dwm)
            {
                // State must already be non-null because it is merged in place. ViewStates instead
                // takes the source's list reference, so both objects share one list afterwards.
                State.Update(dwm.State);
                ViewStates = dwm.ViewStates;
            }
        }

        public virtual void UpdateComputedProperties()
        {
        }
    }
}
