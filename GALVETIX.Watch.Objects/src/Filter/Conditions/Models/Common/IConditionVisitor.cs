/*
 * Visitor over filter condition models, with one Visit overload for each of eight parameter types,
 * from message types to work hours. The compiler picks the overload from the compile-time type of
 * the argument, so an implementation handles each model kind in its own method.
 */
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Messages;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.OptionsCallSource;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Quantity;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.StructureV2;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Subscribers;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.TimeSpan;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.WorkHours;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.Common
{
    public interface IConditionVisitor
    {
        void Visit(MessageTypesParams c);

        void Visit(OptionsCallSourceParams c);

        void Visit(QuantityModel c);

        void Visit(StructureModel c);

        void Visit(SubscribersParams c);

        void Visit(TimeParams c);

        void Visit(TimeSpanParams c);

        void Visit(WorkHoursParams c);
    }
}
