namespace GALVETIX.Watch.Objects.Rest.Data.Visitors
{

    /// <summary>
    /// Visitor where can only the single method for visit
    /// </summary>
    public class ActionDataWithStateVisitor<T> : ActionDataVisitor<T> where T : IDataWithState
    {
        /// <summary>
        /// After each action, recomputes the derived state values; x.State must be non-null here or
        /// the call fails.
        /// </summary>
        public ActionDataWithStateVisitor(System.Action<T> action) : base(action, x =>
                                                                                  {
                                                                                      // For update x.State.SynthesizedState & x.State.Imminent (incl. ReadAndResetState) 
                                                                                      // It is supposed that x.State must not be null!!!
                                                                                      x.UpdateComputedProperties();
                                                                                   })
        {
        }
    }
}
