/*
 * Checks filter conditions one at a time. Subscriber ranges and lists of single ids decide which
 * ids pass. A condition keeps its rule through a binary copy and through an XML round trip inside
 * a composite. A time condition built with no settings fails range validation, and rule items read
 * back from one binary stream in the order they were written. Each test builds its own objects and
 * shares no state with the others.
 */
using System.IO;
using System.Linq;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Common;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.FilterRules;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Subscribers;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
using Xunit;

namespace GALVETIX.Tests.Objects
{
    public class FilterConditionTests
    {
        [Fact]
        public void SubscriberRange_PassesIdsInsideItsBounds()
        {
            // Both bounds count as inside: 100 passes alone, and the pair 50 and 200 passes
            // because 200 is in range. The pair 99 and 201, one step outside each bound, fails.
            var range = new SubscribersParams(100, 200, ApplicationType.Unset);

            Assert.True(range.Passed(null, 100));
            Assert.True(range.Passed(null, 50, 200));
            Assert.False(range.Passed(null, 99, 201));
        }

        [Fact]
        public void SubscriberSingles_AndAllowAll_Evaluate()
        {
            var singles = new SubscribersParams(new[] { 5, 9 }, ApplicationType.Unset);
            // Ranges is emptied before the checks, so the asserts test the list of singles 5 and 9
            // on its own.
            singles.Ranges.Clear();

            Assert.True(singles.Passed(null, 9));
            Assert.False(singles.Passed(null, 6));
            // A condition built from the application type alone passes even when no id is given.
            Assert.True(new SubscribersParams(ApplicationType.Unset).Passed(null));
        }

        [Fact]
        public void SubscriberSingles_FromIds_PassNoOtherId()
        {
            // Here Ranges stays as the constructor left it, and id 6 still fails when only 5 is
            // listed.
            Assert.False(new SubscribersParams(new[] { 5 }, ApplicationType.Unset).Passed(null, 6));
        }

        [Fact]
        public void Condition_KeepsItsRuleThroughItsBinaryCopy()
        {
            // The copy still passes 150 (inside 100..200) and rejects 250, so the bounds survive
            // CreateCopy.
            var copy = ModelItem.CreateCopy(new SubscribersParams(100, 200, ApplicationType.Unset));

            Assert.True(copy.Passed(null, 150));
            Assert.False(copy.Passed(null, 250));
        }

        [Fact]
        public void Composite_KeepsEachItemsKindThroughItsXml()
        {
            // Two items of different types are written under the element name "Data". The
            // read-back list keeps both their order and their concrete types.
            var xml = new ModelItemComposite(new TimeParams { IsEnabled = true },
                new SubscribersParams(100, 200, ApplicationType.Unset) { IsEnabled = true }).SerializeXml("Data");
            var read = new ModelItemComposite(xml).GetItems().ToList();

            Assert.IsType<TimeParams>(read[0]);
            Assert.True(Assert.IsType<SubscribersParams>(read[1]).Passed(null, 150));
        }

        [Fact]
        public void AllTimeRange_ValidatesAsInvalid()
        {
            // A TimeParams built with no settings fails ValidateRange.
            Assert.False(new TimeParams().ValidateRange());
        }

        [Fact]
        public void RuleItems_ReadBackFromTheirBinaryForm_AndCopy()
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            new ConfigItemNull().Serialize(writer);
            var notify = new ConfigItemAction(ConfigItemAction.ActionType.Notify) { IsEnabled = true };
            notify.Serialize(writer);
            // The stream is rewound so reading starts at the first item written.
            stream.Position = 0;
            var reader = new BinaryReader(stream);

            // ConfigItem.Create picks the concrete type from the stream. The items come back in
            // write order, the null item first.
            Assert.IsType<ConfigItemNull>(ConfigItem.Create(reader));
            var read = Assert.IsType<ConfigItemAction>(ConfigItem.Create(reader));
            Assert.Equal(ConfigItemAction.ActionType.Notify, read.Type);
            Assert.True(read.IsEnabled);
            Assert.Equal(notify.Name, read.Name);

            // CreateDeepCopy is cast back to ConfigItemAction, and the copy keeps the source's
            // Type and Name.
            var copy = (ConfigItemAction)notify.CreateDeepCopy();
            Assert.Equal(ConfigItemAction.ActionType.Notify, copy.Type);
            Assert.Equal(notify.Name, copy.Name);
        }
    }
}
