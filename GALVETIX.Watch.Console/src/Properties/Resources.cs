namespace GALVETIX.Watch.Console.Properties
{
    using System;
    
    
    /// <summary>
    ///   Класс ресурса со строгим типом для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GALVETIX.Watch.Console.Resources.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   подстановок ресурсов, с помощью этого класса ресурса со строгим типом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Info: Cannot create folder {0}: {1}.
        /// </summary>
        internal static string Info_CannotCreateFolder {
            get {
                return ResourceManager.GetString("txtInfo_CannotCreateFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Error: Unknown configuration file.
        /// </summary>
        internal static string exc_unknownConfFile {
            get {
                return ResourceManager.GetString("txtexc_unknownConfFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Configuration.
        /// </summary>
        internal static string txtConfiguration {
            get {
                return ResourceManager.GetString("txtConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Topology.
        /// </summary>
        internal static string txtTopology {
            get {
                return ResourceManager.GetString("txtTopology", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Device explorer.
        /// </summary>
        internal static string txtDeviceExplorer {
            get {
                return ResourceManager.GetString("txtDeviceExplorer", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Analytics.
        /// </summary>
        internal static string txtAnalytics {
            get {
                return ResourceManager.GetString("txtAnalytics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Connection health.
        /// </summary>
        internal static string txtRdacView {
            get {
                return ResourceManager.GetString("txtRdacView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Subscriber health.
        /// </summary>
        internal static string txtDiagMototrboPeers {
            get {
                return ResourceManager.GetString("txtDiagMototrboPeers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Repeater monitoring.
        /// </summary>
        internal static string txtRepeaterView {
            get {
                return ResourceManager.GetString("txtRepeaterView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Multi-channel view.
        /// </summary>
        internal static string txtMultiChannelView {
            get {
                return ResourceManager.GetString("txtMultiChannelView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Incident management.
        /// </summary>
        internal static string txtIncidentManagement {
            get {
                return ResourceManager.GetString("txtIncidentManagement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Dashboard.
        /// </summary>
        internal static string txtDashboard {
            get {
                return ResourceManager.GetString("txtDashboard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Map.
        /// </summary>
        internal static string txtMap {
            get {
                return ResourceManager.GetString("txtMap", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Quit.
        /// </summary>
        internal static string txtQuit {
            get {
                return ResourceManager.GetString("txtQuit", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Test.
        /// </summary>
        internal static string txtTest {
            get {
                return ResourceManager.GetString("txtTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Description.
        /// </summary>
        internal static string txtStandartView2 {
            get {
                return ResourceManager.GetString("txtViesStandartView2", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на About.
        /// </summary>
        internal static string txtAbout {
            get {
                return ResourceManager.GetString("txtAbout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на About…
        /// </summary>
        internal static string txtAboutFullText {
            get {
                return ResourceManager.GetString("txtAboutFullText", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Contacts.
        /// </summary>
        internal static string txtContacts {
            get {
                return ResourceManager.GetString("txtContacts", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Copy to clipboard.
        /// </summary>
        internal static string txtCopyToClipboard {
            get {
                return ResourceManager.GetString("txtCopyToClipboard", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на License.
        /// </summary>
        internal static string txtLicense {
            get {
                return ResourceManager.GetString("txtLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Change systems….
        /// </summary>
        internal static string cmd_ChangeSystems {
            get {
                return ResourceManager.GetString("cmd_ChangeSystems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на N/A.
        /// </summary>
        internal static string NA3 {
            get {
                return ResourceManager.GetString("txtNA", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Save system logs….
        /// </summary>
        internal static string txtSaveSystemLogs {
            get {
                return ResourceManager.GetString("txtSaveSystemLogs", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Show incident….
        /// </summary>
        internal static string cmd_ShowIncident {
            get {
                return ResourceManager.GetString("cmd_ShowIncident", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на healthDlgHeader.
        /// </summary>
        internal static string Header_Health {
            get {
                return ResourceManager.GetString("header_Health", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на realTimeDlgHeader.
        /// </summary>
        internal static string Header_RealTime {
            get {
                return ResourceManager.GetString("header_RealTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на analyticsDlgHeader.
        /// </summary>
        internal static string Header_Analytics {
            get {
                return ResourceManager.GetString("header_Analytics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на IMDlgHeader.
        /// </summary>
        internal static string Header_IM {
            get {
                return ResourceManager.GetString("Header_IM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Device explorer.
        /// </summary>
        internal static string Header_DeviceExplorer {
            get {
                return ResourceManager.GetString("Header_DeviceExplorer", resourceCulture);
            }
        }
    }
}


namespace GALVETIX.Watch.Console.Properties
{


    [System.CodeDom.Compiler.GeneratedCodeAttribute("LocalizationTool2.LocalizationCore", "1.0.0.0")]
    public interface IResources_DO
    {
        /// <summary>
        ///   Searches a localized string similar to Info: Cannot create folder {0}: {1}.
        /// </summary>
        string Info_CannotCreateFolder { get; }

        /// <summary>
        ///   Searches a localized string similar to Error: Unknown configuration file.
        /// </summary>
        string exc_unknownConfFile { get; }

        /// <summary>
        ///   Searches a localized string similar to Configuration.
        /// </summary>
        string txtConfiguration { get; }

        /// <summary>
        ///   Searches a localized string similar to Topology.
        /// </summary>
        string txtTopology { get; }

        /// <summary>
        ///   Searches a localized string similar to Device explorer.
        /// </summary>
        string txtDeviceExplorer { get; }

        /// <summary>
        ///   Searches a localized string similar to Analytics.
        /// </summary>
        string txtAnalytics { get; }

        /// <summary>
        ///   Searches a localized string similar to Connection health.
        /// </summary>
        string txtRdacView { get; }

        /// <summary>
        ///   Searches a localized string similar to Subscriber health.
        /// </summary>
        string txtDiagMototrboPeers { get; }

        /// <summary>
        ///   Searches a localized string similar to Repeater monitoring.
        /// </summary>
        string txtRepeaterView { get; }

        /// <summary>
        ///   Searches a localized string similar to Multi-channel view.
        /// </summary>
        string txtMultiChannelView { get; }

        /// <summary>
        ///   Searches a localized string similar to Incident management.
        /// </summary>
        string txtIncidentManagement { get; }

        /// <summary>
        ///   Searches a localized string similar to Dashboard.
        /// </summary>
        string txtDashboard { get; }

        /// <summary>
        ///   Searches a localized string similar to Map.
        /// </summary>
        string txtMap { get; }

        /// <summary>
        ///   Searches a localized string similar to Quit.
        /// </summary>
        string txtQuit { get; }

        /// <summary>
        ///   Searches a localized string similar to Test.
        /// </summary>
        string txtTest { get; }

        /// <summary>
        ///   Searches a localized string similar to Description.
        /// </summary>
        string txtStandartView2 { get; }

        /// <summary>
        ///   Searches a localized string similar to About.
        /// </summary>
        string txtAbout { get; }

        /// <summary>
        ///   Searches a localized string similar to About….
        /// </summary>
        string txtAboutFullText { get; }

        /// <summary>
        ///   Searches a localized string similar to Contacts.
        /// </summary>
        string txtContacts { get; }

        /// <summary>
        ///   Searches a localized string similar to Copy to clipboard.
        /// </summary>
        string txtCopyToClipboard { get; }

        /// <summary>
        ///   Searches a localized string similar to License.
        /// </summary>
        string txtLicense { get; }

        /// <summary>
        ///   Searches a localized string similar to Change systems….
        /// </summary>
        string cmd_ChangeSystems { get; }

        /// <summary>
        ///   Searches a localized string similar to N/A.
        /// </summary>
        string NA3 { get; }

        /// <summary>
        ///   Searches a localized string similar to Save system logs….
        /// </summary>
        string txtSaveSystemLogs { get; }

        /// <summary>
        ///   Searches a localized string similar to Show incident….
        /// </summary>
        string cmd_ShowIncident { get; }

        /// <summary>
        ///   Searches a localized string similar to healthDlgHeader.
        /// </summary>
        string Header_Health { get; }

        /// <summary>
        ///   Searches a localized string similar to realTimeDlgHeader.
        /// </summary>
        string Header_RealTime { get; }

        /// <summary>
        ///   Searches a localized string similar to analyticsDlgHeader.
        /// </summary>
        string Header_Analytics { get; }

        /// <summary>
        ///   Searches a localized string similar to IMDlgHeader.
        /// </summary>
        string Header_IM { get; }

        /// <summary>
        ///   Searches a localized string similar to Device explorer.
        /// </summary>
        string Header_DeviceExplorer { get; }
    }
}
