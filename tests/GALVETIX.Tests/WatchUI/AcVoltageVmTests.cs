/*
 * Checks AcVoltageVm. Two view models over one range-scale model compare equal once both have
 * loaded from it. Changing both bounds of a range before one UpdateInfo raises ValueChanged
 * exactly once.
 */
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
            // Both view models load from the model before the comparison, so equality is checked
            // on the loaded range 200..240.
            first.UpdateUiFromModel();
            second.UpdateUiFromModel();

            Assert.True(first.Equals(second));
        }

        /// <summary>
        /// Changing the range from 12..34 to 1..234 is reported as a value change.
        /// </summary>
        [Fact]
        public void Range_ChangedToAnotherRange_RaisesValueChanged()
        {
            var vm = new AcVoltageVm(new RssiLevelModel(FilterLevelType.AcVoltage));
            // All is switched off and IsRange on so the view model is in range mode before the
            // bounds are set.
            vm.All = false;
            vm.IsRange = true;
            vm.ValueMin = 12;
            vm.ValueMax = 34;
            // This first UpdateInfo runs before the handler is attached, so setting the 12..34
            // baseline is not counted.
            vm.UpdateInfo();
            var changes = 0;
            vm.ValueChanged += (sender, args) => changes++;

            vm.ValueMin = 1;
            vm.ValueMax = 234;
            // Both bounds change before a single UpdateInfo, and the assert expects that to count
            // as one change.
            vm.UpdateInfo();

            Assert.Equal(1, changes);
        }
    }
}
