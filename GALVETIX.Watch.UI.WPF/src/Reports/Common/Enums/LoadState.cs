/*
 * Five load states, each tagged with a resource key and the Resources type for its localized
 * display text.
 */
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.UI.WPF.Properties;

namespace GALVETIX.Watch.UI.WPF.Reports.Common.Enums
{
    /// <summary>
    /// Unloaded is the first member, so it is value 0 and the default of an unset LoadState.
    /// </summary>
    public enum LoadState
    {
        [LocalizableDescription("LoadState_Unloaded", typeof(Resources))]
        Unloaded, 

        [LocalizableDescription("LoadState_Loading", typeof(Resources))]
        Loading, 

        [LocalizableDescription("LoadState_Loaded", typeof(Resources))]
        Loaded,

        [LocalizableDescription("LoadState_Error", typeof(Resources))]
        Error,

        /// <summary>
        /// LoadedEmpty comes after Error, so it is value 4, not next to Loaded.
        /// </summary>
        [LocalizableDescription("LoadState_LoadedEmpty", typeof(Resources))]
        LoadedEmpty
    }
}
