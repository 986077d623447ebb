/*
 * Health application kinds: Unset is 0, followed by EnterprisePlus 1 and WatchPerformanceMonitor
 * 2, so unassigned fields read as Unset.
 */
using GALVETIX.Common.Interfaces;
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Config.Base.Validations;
using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.Objects.Config.Health
{
    public enum HealthAppType
    {
        Unset = 0,
        EnterprisePlus,
        WatchPerformanceMonitor
    }
}
