/*
 * Checks the copies of FilterModel and FilterSelectorModel. A copy narrowed as a drill-in leaves
 * its source unchanged and survives the binary round trip of a report request. The time-only copy
 * keeps the enable flags of the incident sections, and a selector with no filters copies empty.
 * SetAllModels brings back each condition's own enable state after the filter is switched off
 * twice and then on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsActivitiesByRadio;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Subscribers;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.DateRange;
using Xunit;

namespace GALVETIX.Tests.Objects
{
    public class FilterCopyTests
    {
        [Fact]
        public void DrillInCopy_GoesOutAsTheRequest_AndTheSourceKeepsItsConditions()
        {
            var source = new FilterModel("desktop", Guid.NewGuid());
            // End is read before the copy is edited, so the later assert can show the source's
            // range was not touched.
            var sourceEnd = source.TimeParams.DateRange.End;
            var begin = new DateTimeEx(2024, 3, 1, 10, 0, 0, DateTimeExKind.Utc);

            // As a radio drill-in and a busy period narrow their copy.
            var copy = FilterModel.Copy(source);
            // Every edit goes into the copy's nested sections. The asserts below show that the
            // source's subscriber and time sections are not shared with the copy.
            copy.SubscribersSourceParams.Type = SubscriberType.Single;
            copy.SubscribersSourceParams.Singles = new List<int> { 42 };
            copy.TimeParams.Type = TimeParamsType.DateRange;
            copy.TimeParams.DateRange.Type = DateRangeType.Between;
            copy.TimeParams.DateRange.Begin = begin;
            // The copy's range runs from 10:00:00 to 10:00:30 UTC.
            copy.TimeParams.DateRange.End = begin.AddSeconds(30);

            // The source keeps its defaults: all subscribers allowed, no singles, and preset time.
            Assert.Equal(SubscriberType.AllowAll, source.SubscribersSourceParams.Type);
            Assert.Empty(source.SubscribersSourceParams.Singles);
            Assert.Equal(TimeParamsType.Presets, source.TimeParams.Type);
            Assert.Equal(sourceEnd, source.TimeParams.DateRange.End);

            var stream = new MemoryStream();
            // The copy is written in the request's binary form, as the request goes out, and then
            // read back into a new request.
            new AnalyticsActivitiesByRadioQuantityRequest { Params = copy }.Serialize(new BinaryWriter(stream));
            stream.Position = 0;
            var sent = new AnalyticsActivitiesByRadioQuantityRequest();
            sent.Deserialize(new BinaryReader(stream));

            Assert.Equal(new[] { 42 }, sent.Params.SubscribersSourceParams.Singles);
            // GetRange on the read-back time section returns begin, so the Between range came
            // through the round trip.
            Assert.Equal(begin, sent.Params.TimeParams.GetRange().Begin);
        }

        [Fact]
        public void TimeOnlyCopy_KeepsTheIncidentSections()
        {
            var source = new FilterModel("desktop", Guid.NewGuid());
            // Each flag is flipped away from its default, so a copy that rebuilt these sections
            // with default values would fail the asserts.
            source.ShowRcmParams.IsEnabled = !source.ShowRcmParams.IsEnabled;
            source.CategoryIMParams.IsEnabled = !source.CategoryIMParams.IsEnabled;
            source.StatusesParams.IsEnabled = !source.StatusesParams.IsEnabled;
            source.PrioritiesParams.IsEnabled = !source.PrioritiesParams.IsEnabled;
            source.OwnerUsersParams.IsEnabled = !source.OwnerUsersParams.IsEnabled;

            // The asserts check that this copy carries the flipped flags of all five incident
            // sections.
            var copy = FilterModel.CopyDeepOnlyTimeParameters(source);

            Assert.Equal(source.ShowRcmParams.IsEnabled, copy.ShowRcmParams.IsEnabled);
            Assert.Equal(source.CategoryIMParams.IsEnabled, copy.CategoryIMParams.IsEnabled);
            Assert.Equal(source.StatusesParams.IsEnabled, copy.StatusesParams.IsEnabled);
            Assert.Equal(source.PrioritiesParams.IsEnabled, copy.PrioritiesParams.IsEnabled);
            Assert.Equal(source.OwnerUsersParams.IsEnabled, copy.OwnerUsersParams.IsEnabled);
        }

        [Fact]
        public void EmptySelectorCopy_IsEmpty()
        {
            // A selector with no filters copies to one with no filters and no selected filter.
            var copy = FilterSelectorModel.Copy(new FilterSelectorModel());

            Assert.Empty(copy.Filters);
            Assert.Null(copy.SelectedFilter);
        }

        [Fact]
        public void SwitchingTheFilterOffTwiceAndOn_BringsBackEachConditionsState()
        {
            var filter = new FilterModel("desktop", Guid.NewGuid());
            filter.TimeParams.IsEnabled = true;
            filter.TimeSpanParams.IsEnabled = false;

            // Two switch-offs in a row followed by one switch-on must still bring back the states
            // set before: TimeParams on and TimeSpanParams off.
            filter.SetAllModels(false);
            filter.SetAllModels(false);
            filter.SetAllModels(true);

            Assert.True(filter.TimeParams.IsEnabled);
            Assert.False(filter.TimeSpanParams.IsEnabled);
        }
    }
}
