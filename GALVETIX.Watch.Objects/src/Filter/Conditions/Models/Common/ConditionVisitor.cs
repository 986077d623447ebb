/*
 * Base visitor over the items of a ModelItemComposite. Its constructor runs the composite's Accept
 * at once, and each Visit overload does nothing until a subclass overrides it for the item classes
 * it handles.
 */
using System;
namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.Common
{
    using Shared = GALVETIX.Watch.Objects.Filter.Conditions.Models;

    public class ConditionVisitor : IConditionVisitor
    {
        /// <summary>
        /// Visiting happens inside this base constructor, so a subclass's Visit overrides run
        /// before the subclass constructor body does.
        /// </summary>
        public ConditionVisitor(ModelItemComposite model, Predicate<ModelItem> predicate)
        {
            model.Accept(this, predicate);
        }

        public virtual void Visit(Shared.Messages.MessageTypesParams c) { }

        public virtual void Visit(Shared.OptionsCallSource.OptionsCallSourceParams c) { }

        public virtual void Visit(Shared.Quantity.QuantityModel c) { }

        public virtual void Visit(Shared.StructureV2.StructureModel c) { }

        public virtual void Visit(Shared.Subscribers.SubscribersParams c) { }

        public virtual void Visit(Shared.Time.TimeParams c) { }

        public virtual void Visit(Shared.TimeSpan.TimeSpanParams c) { }

        public virtual void Visit(Shared.WorkHours.WorkHoursParams c) { }
    }

}
