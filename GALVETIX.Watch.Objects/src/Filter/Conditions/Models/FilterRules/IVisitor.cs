/*
 * Visitor with a single method taking a ConfigItemAction.ActionType value.
 */
namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.FilterRules
{
    public interface IVisitor
    {
        void Visit(ConfigItemAction.ActionType type);
    }
}
