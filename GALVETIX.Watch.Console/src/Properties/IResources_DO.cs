/*
 * Declares the localized texts a resource implementation must supply, each as a get-only string,
 * so callers can read them but not replace them through this interface. The members are sorted
 * alphabetically with case ignored rather than grouped by screen. GeneratedCodeAttribute marks the
 * interface as output of a localization tool.
 */
namespace GALVETIX.Watch.Console.Properties {
    /// <summary>
    /// Локализуемые данные: the texts of Resources.Instance, which bindings read by property name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("LocalizationTool2.LocalizationCore","1.0.0.0")]
    public interface IResources_DO {
        /// <summary>
        /// Prefixes such as cmd_, exc_, Header_, Info_ and txt are part of each property's name, so
        /// implementers and name-based lookups must use them exactly as written.
        /// </summary>
        string cmd_ChangeSystems { get; }

        string cmd_ShowIncident { get; }

        string exc_unknownConfFile { get; }

        string Header_Analytics { get; }

        string Header_DeviceExplorer { get; }

        string Header_Health { get; }

        string Header_IM { get; }

        string Header_RealTime { get; }

        string Info_CannotCreateFolder { get; }

        string NA3 { get; }

        string txtAbout { get; }

        string txtAboutFullText { get; }

        string txtAnalytics { get; }

        string txtConfiguration { get; }

        string txtContacts { get; }

        string txtCopyToClipboard { get; }

        string txtDashboard { get; }

        string txtDeviceExplorer { get; }

        string txtDiagMototrboPeers { get; }

        string txtIncidentManagement { get; }

        string txtLicense { get; }

        string txtMap { get; }

        string txtMultiChannelView { get; }

        string txtQuit { get; }

        string txtRdacView { get; }

        string txtRepeaterView { get; }

        string txtSaveSystemLogs { get; }

        string txtStandartView2 { get; }

        string txtTest { get; }

        string txtTopology { get; }
    }
}
