/*
 * Export formats named as lower-case file extensions, each tagged with a resource key and the
 * Resources type for its localized display text.
 */
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.UI.WPF.Properties;

namespace GALVETIX.Watch.UI.WPF.Reports.Common.Enums
{
    /// <summary>
    /// Because the member names are lower case, ToString on a value yields text such as pdf with no
    /// conversion.
    /// </summary>
    public enum ExportExtensionType
    {
        /// <summary>
        /// Each key is Enum_ExportExtensionType_ followed by the member name, so a renamed member
        /// needs its key renamed too.
        /// </summary>
        [LocalizableDescription("Enum_ExportExtensionType_pdf", typeof(Resources))]
        pdf, 

        [LocalizableDescription("Enum_ExportExtensionType_html", typeof(Resources))]
        html, 

        [LocalizableDescription("Enum_ExportExtensionType_rtf", typeof(Resources))]
        rtf, 

        [LocalizableDescription("Enum_ExportExtensionType_xlsx", typeof(Resources))]
        xlsx, 

        [LocalizableDescription("Enum_ExportExtensionType_csv", typeof(Resources))]
        csv,

        [LocalizableDescription("Enum_ExportExtensionType_png", typeof(Resources))]
        png
    }
}
