using System;

using GALVETIX.Watch.Objects.Config.Base;

namespace GALVETIX.Watch.Objects.Rest.Data.Visitors
{
    /// <summary>
    /// Visitor where can only the single method for visit
    /// </summary>
    public class ActionConfigLLCVisitor<T> : ActionConfigVisitor<T> where T : ConfigBaseWithLLC
    {
        /// <summary>
        /// Only narrows T to configs with LLC; the visit and save logic is inherited unchanged.
        /// </summary>
        public ActionConfigLLCVisitor(Action<T> action, Action<T> saveConfigChangesToDb, Action saveConfigServerChangedToDb) : base(action, saveConfigChangesToDb, saveConfigServerChangedToDb)
        {
        }
    }
}
