/*
 * Lists four import outcomes with localized descriptions drawn from the Resources class of the
 * Watch.Objects project, not the UI project.
 */
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.UI.WPF.Controls.Configuration
{
    /// <summary>
    /// Implicit values run from 0 for Imported to 3 for Conflict.
    /// </summary>
    public enum ImportResult
    {
        [LocalizableDescriptionAttribute("Enum_ImportResult_Imported", typeof(global::GALVETIX.Watch.Objects.Properties.Resources))]
        Imported,
        [LocalizableDescriptionAttribute("Enum_ImportResult_ImportedWithDefValues", typeof(global::GALVETIX.Watch.Objects.Properties.Resources))]
        ImportedWithDefValues,
        [LocalizableDescriptionAttribute("Enum_ImportResult_Skipped", typeof(global::GALVETIX.Watch.Objects.Properties.Resources))]
        Skipped,
        [LocalizableDescriptionAttribute("Enum_ImportResult_Conflict", typeof(global::GALVETIX.Watch.Objects.Properties.Resources))]
        Conflict
    }
}
