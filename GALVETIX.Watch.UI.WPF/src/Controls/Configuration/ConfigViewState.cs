/*
 * Lists six configuration view states with localized descriptions. Each member's attribute names a
 * resource key in the UI project's Resources class.
 */
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.UI.WPF.Properties;

namespace GALVETIX.Watch.UI.WPF.Controls.Configuration
{
    /// <summary>
    /// Members take the implicit values 0 to 5, so Added is the default value.
    /// </summary>
    public enum ConfigViewState
    {
        /// <summary>
        /// Keys are separate strings, so renaming a member does not rename its resource key.
        /// </summary>
        [LocalizableDescriptionAttribute("Enum_ConfigViewState_Added", typeof(global::GALVETIX.Watch.UI.WPF.Properties.Resources))]
        Added,

        [LocalizableDescriptionAttribute("Enum_ConfigViewState_Removed", typeof(global::GALVETIX.Watch.UI.WPF.Properties.Resources))]
        Removed,

        [LocalizableDescriptionAttribute("Enum_ConfigViewState_Modified", typeof(global::GALVETIX.Watch.UI.WPF.Properties.Resources))]
        Modified,

        [LocalizableDescriptionAttribute("Enum_ConfigViewState_DisabledInDraft", typeof(global::GALVETIX.Watch.UI.WPF.Properties.Resources))]
        DisabledInDraft,

        [LocalizableDescriptionAttribute("Enum_ConfigViewState_EnabledInDraft", typeof(global::GALVETIX.Watch.UI.WPF.Properties.Resources))]
        EnabledInDraft,

        [LocalizableDescriptionAttribute("Enum_ConfigViewState_Locked", typeof(global::GALVETIX.Watch.UI.WPF.Properties.Resources))]
        Locked
    }
}
