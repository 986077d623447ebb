/*
 * Extends the DevExpress stacked area series with a public nullable integer field.
 */
using DevExpress.Xpf.Charts;
using System;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsRSSILevelsAllData
{
    internal class MyAreaStackedSeries2D : AreaStackedSeries2D
    {
        public Nullable<int> Value;
    }
}
