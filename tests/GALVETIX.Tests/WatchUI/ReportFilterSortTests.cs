using System.ComponentModel;
using System.Net;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Common;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Subscribers;
using GALVETIX.Watch.UI.WPF.Behaviours.Sorting;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Subscribers;
using Xunit;

namespace GALVETIX.Tests.WatchUI
{
    public class ReportFilterSortTests
    {
        /// <summary>
        /// A grid column of addresses sorts IPv6 addresses by their bytes, as it does IPv4 ones.
        /// </summary>
        [Fact]
        public void AddressColumn_SortsIPv6Addresses()
        {
            var comparer = new IPAddressComparer { SortDirection = ListSortDirection.Ascending };

            Assert.True(comparer.Compare(IPAddress.Parse("fe80::1"), IPAddress.Parse("fe80::2")) < 0);
            Assert.True(comparer.Compare(IPAddress.Parse("10.0.0.10"), IPAddress.Parse("10.0.0.2")) > 0);
        }

        /// <summary>
        /// A stored filter of single subscribers opens with those subscribers and, applied
        /// unchanged, keeps them.
        /// </summary>
        [Fact]
        public void SingleSubscribers_LoadIntoTheFilterAndStay()
        {
            var model = new SubscribersParams(new[] { 5, 9 }, ApplicationType.Unset);
            model.Ranges.Clear();
            var vm = new SubscribersParamsVm(() => "Subscribers", model);

            vm.BeginEdit();
            vm.EndEdit();

            Assert.Equal("5, 9", vm.Singles);
            Assert.Equal(new[] { 5, 9 }, model.Singles);
        }

        /// <summary>
        /// Changing a subscriber range from 12..12 to 2..121 is reported as a value change.
        /// </summary>
        [Fact]
        public void SubscriberRange_ChangedToAnotherRange_RaisesValueChanged()
        {
            var vm = new SubscribersParamsVm(() => "Subscribers", new SubscribersParams());
            vm.Type = SubscriberType.Range;
            vm.RangeMin = 12;
            vm.RangeMax = 12;
            vm.UpdateInfo();
            var changes = 0;
            vm.ValueChanged += (sender, args) => changes++;

            vm.RangeMin = 2;
            vm.RangeMax = 121;
            vm.UpdateInfo();

            Assert.Equal(1, changes);
        }
    }
}
