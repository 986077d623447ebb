/*
 * Run makes the item accept this visitor and returns State. VisitData sets State from visited
 * items that implement IDataWithState; otherwise State keeps its prior value, which is null on a
 * new visitor.
 */
using GALVETIX.Watch.Objects.Rest.Data.Parts;

namespace GALVETIX.Watch.Objects.Rest.Data.Visitors
{
    public class StateVisitor : DataVisitor
    {
        public StateInfo State;

        public StateInfo Run(IData obj)
        {
            obj.Accept(() => this);
            return State;
        }

        public override void VisitData(IData obj)
        {
            if (obj is IDataWithState s)
            {
                State = s.State;
            }
        }
    }
}
