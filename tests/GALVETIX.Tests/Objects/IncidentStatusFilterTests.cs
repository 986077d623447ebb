/*
 * Checks incident status conditions. Choosing Closed on a new FilterModel lets a closed incident
 * pass both its status condition and its SLA status condition. A copy of an SLA status condition
 * stays SLA after ResetValues.
 */
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.Objects.IM;
using GALVETIX.Watch.Objects.IM.Filter.Statuses;
using Xunit;

namespace GALVETIX.Tests.Objects
{
    public class IncidentStatusFilterTests
    {
        [Fact]
        public void ClosedStatus_ShowsClosedIncidentsUnderTheDefaultSlaChoice()
        {
            var model = new FilterModel("Default Filter", System.Guid.Empty);
            model.StatusesParams.SelectedStatus = FilterIMStatuses.Closed;
            var closed = new IncidentRecord { Status = IncidentStatus.Closed };

            Assert.True(model.StatusesParams.Passed("operator", closed));
            Assert.True(model.StatusesSlaParams.Passed("operator", closed));
        }

        [Fact]
        public void SlaStatusCopy_StaysSla()
        {
            var copy = new StatusesParams(new StatusesParams(true));
            // After ResetValues the copy still reports IsSla and selects SLAAll.
            copy.ResetValues();

            Assert.True(copy.IsSla);
            Assert.Equal(FilterIMStatuses.SLAAll, copy.SelectedStatus);
        }
    }
}
