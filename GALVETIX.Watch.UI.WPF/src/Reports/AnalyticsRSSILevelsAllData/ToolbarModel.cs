/*
 * Holds one pie-chart point: the range item, the record count for it, and that range's GetText
 * string used as the chart argument.
 */
using DevExpress.Xpf.Charts;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Ranges.Vms;
using System.Windows;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsRSSILevelsAllData
{
    public class ToolbarModel
    {
        public RangeItemVm RangeItem { get; set; }
        public int Value { get; set; }
        public string Argument { get; set; }

        public ToolbarModel(RangeItemVm range, int value)
        {
            RangeItem = range;
            Argument = range.GetText();
            Value = value;
        }
    }
}
