using GALVETIX.Watch.Objects.Filter.Conditions.Models.RssiLevel;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.RssiLevel;
using Xunit;

namespace GALVETIX.Tests.WatchUI
{
    public class AcVoltageVmTests
    {
        /// <summary>
        /// Two AC-voltage conditions loaded from the same range settings are equal.
        /// </summary>
        [Fact]
        public void Equals_SameRangeSettings_True()
        {
            var model = new RssiLevelModel(FilterLevelType.AcVoltage) { Scale = FilterLevelScale.Range, ValueMin = 200, ValueMax = 240 };
            var first = new AcVoltageVm(model);
            var second = new AcVoltageVm(model);
            first.UpdateUiFromModel();
            second.UpdateUiFromModel();

            Assert.True(first.Equals(second));
        }

    }
}
