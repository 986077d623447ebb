using System;
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Shared.Status.RuleFilter;
using GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient.CapMax;
using GALVETIX.Watch.Objects.Config.Mototrbo.CapMax;
using GALVETIX.Watch.WidgetFactory.Controls.Configuration.CallContact.ContactType.PrivateCall;
using GALVETIX.Watch.WidgetFactory.Widgets.Configuration.ViewModels.Common;
using Xunit;

namespace GALVETIX.Tests.WidgetFactory
{
    public class ConfigurationImportTests
    {
        /// <summary>
        /// A capacity system the health agent reports without a controller list (a null list on
        /// the wire) still gets its row in the import list, only without an endpoint.
        /// </summary>
        [Fact]
        public void CapMaxRow_WithoutControllerList_IsBuiltWithoutEndpoint()
        {
            var sys = new CapMax { Name = "Site A", Used = true };

            var row = new ImportConfigEnterpriseRecord(sys, null,
                new Dictionary<Guid, List<ConfigCapMaxTc>>(), new Dictionary<Guid, List<ConfigCapMaxVrc>>(), new Dictionary<Guid, List<ConfigCapMaxDgw>>(), null);

            Assert.Equal("Site A", row.Name);
            Assert.Null(row.Endpoint);
        }

        /// <summary>
        /// A rule saved without an in-system criterion keeps the permission the user unchecked.
        /// </summary>
        [Fact]
        public void PartyRuleRow_WithoutInSystemCriterion_SavesUncheckedPermission()
        {
            var row = new PartyRuleRow(new PrivatePartyGaldezo(5u), 1, new FilterCriterion[0], true, "5") { AllowInSystem = false };

            row.RefreshDataSource();

            Assert.False(row.FilterPart.Criteria.Single(x => x.Criterion == FilterCriteria.InSystem).IsEnabled);
        }
    }
}
