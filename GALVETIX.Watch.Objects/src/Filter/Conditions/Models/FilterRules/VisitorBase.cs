/*
 * Visitor whose Visit ignores every ConfigItemAction.ActionType; subclasses override it to react
 * to the action types they need.
 */
using GALVETIX.Watch.Objects.NotifyMessages;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Common;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Messages;

using GALVETIX.Tree.Model.TreeCollection.Interfaces;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.FilterRules
{
    public class VisitorBase : IVisitor
    {
        public virtual void Visit(ConfigItemAction.ActionType type)
        {
            // no code
        }
    }
}
