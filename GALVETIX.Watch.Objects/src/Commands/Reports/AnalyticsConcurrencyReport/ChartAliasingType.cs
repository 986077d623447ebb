/*
 * Selects how chart points are aliased in the concurrency analytics report, either ByTimeframe or
 * ByDesiredScreenFrames.
 */
#region Using Directives

using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.License;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Quantity;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;
using GALVETIX.Watch.Objects.Properties;
using GALVETIX.Shared.Helpers;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Messages;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.OptionsCallSource;

#endregion

namespace GALVETIX.Watch.Objects.Commands.Reports.AnalyticsConcurrencyReport
{
    public enum ChartAliasingType
    {
        /// <summary>
        /// Value 0, and therefore the default of any unassigned ChartAliasingType;
        /// ByDesiredScreenFrames is 1.
        /// </summary>
        ByTimeframe,
        ByDesiredScreenFrames
    }
}
