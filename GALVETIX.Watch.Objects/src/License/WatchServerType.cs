/*
 * Two server types by implicit numbering: Default is 0 and NamedInstance is 1.
 */
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.Objects.License
{
    public enum WatchServerType
    {
        Default,

        NamedInstance
    }
}
