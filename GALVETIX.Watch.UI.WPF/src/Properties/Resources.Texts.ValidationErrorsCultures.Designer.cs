namespace GALVETIX.Watch.UI.WPF.Properties {
    using System.Collections.Generic;
    using System.Threading;
    using System.Windows.Threading;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
    
        /// <summary>
        ///   Looks up a localized string similar to txtMilliSec2.
        /// </summary>
        public static string Enum_DurationFormat_Milliseconds2 {
            get {
                return ResourceManager.GetString("Enum_DurationFormat_Milliseconds2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to txtMilliSec4.
        /// </summary>
        public static string Enum_DurationFormat_Milliseconds4 {
            get {
                return ResourceManager.GetString("Enum_DurationFormat_Milliseconds4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to txtMinutes.
        /// </summary>
        public static string Enum_DurationFormat_Minutes {
            get {
                return ResourceManager.GetString("Enum_DurationFormat_Minutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to txtNone.
        /// </summary>
        public static string Enum_DurationFormat_None {
            get {
                return ResourceManager.GetString("Enum_DurationFormat_None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to txtSeconds.
        /// </summary>
        public static string Enum_DurationFormat_Seconds {
            get {
                return ResourceManager.GetString("Enum_DurationFormat_Seconds", resourceCulture);
            }
        }
         
        /// <summary>
        ///   Looks up a localized string similar to If 1 PPS (Pulse Per Second) is configured to several receivers, then MDDS should be connected to only one receiver of those receivers..
        /// </summary>
        public static string Test_health_canReceiveGps {
            get {
                return ResourceManager.GetString("Test_health_canReceiveGps", resourceCulture);
            }
        }
         
        /// <summary>
        ///   Looks up a localized string similar to System is disabled.
        /// </summary>
        public static string SystemDisabled {
            get {
                return ResourceManager.GetString("SystemDisabled", resourceCulture);
            }
        }
         
        /// <summary>
        ///   Looks up a localized string similar to IP Address.
        /// </summary>
        public static string IpAddress {
            get {
                return ResourceManager.GetString("IpAddress", resourceCulture);
            }
        }
         
        /// <summary>
        ///   Looks up a localized string similar to There could be duplicated messages either MDDS uses ALL redundant receivers as data sources or if at least one Peer connection is enabled via SWIFT//HARRIS.
        /// </summary>
        public static string Test_health_redundantSwift {
            get {
                return ResourceManager.GetString("Test_health_redundantSwift", resourceCulture);
            }
        }
         
        /// <summary>
        ///   Looks up a localized string similar to &lt;u&gt;Imported entity is enabled in configuration&lt;/u&gt;. You must remove conflicting entities manually or in the &lt;i&gt;Resolve Conflicts&lt;/i&gt; window.
        ///
        ///&lt;b&gt;List of conflicted:&lt;/b&gt;
        ///
        ///{0}.
        /// </summary>
        public static string MessageBox_importAndDisable {
            get {
                return ResourceManager.GetString("MessageBox_importAndDisable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apply Changes.
        /// </summary>
        public static string txt_ApplyChanges {
            get {
                return ResourceManager.GetString("txt_ApplyChanges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save the configuration.
        /// </summary>
        public static string txt_ApplyChanges_Desc {
            get {
                return ResourceManager.GetString("txt_ApplyChanges_Desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to txtConflict.
        /// </summary>
        public static string Enum_ImportResult_Conflict {
            get {
                return ResourceManager.GetString("Enum_ImportResult_Conflict", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to txtImported.
        /// </summary>
        public static string Enum_ImportResult_Imported {
            get {
                return ResourceManager.GetString("Enum_ImportResult_Imported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to txtSkipped.
        /// </summary>
        public static string Enum_ImportResult_Skipped {
            get {
                return ResourceManager.GetString("Enum_ImportResult_Skipped", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Endpoint.
        /// </summary>
        public static string TestWindow_endpoint {
            get {
                return ResourceManager.GetString("TestWindow_endpoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Endpoint has conflict. You can define it with MFE Utility tool.
        /// </summary>
        public static string TestWindow_endpointConflict {
            get {
                return ResourceManager.GetString("TestWindow_endpointConflict", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enterprise Type.
        /// </summary>
        public static string TestWindow_enterpriseType {
            get {
                return ResourceManager.GetString("TestWindow_enterpriseType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Watch Name.
        /// </summary>
        public static string TestWindow_watchName {
            get {
                return ResourceManager.GetString("TestWindow_watchName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Watch Type.
        /// </summary>
        public static string TestWindow_watchType {
            get {
                return ResourceManager.GetString("TestWindow_watchType", resourceCulture);
            }
        }
         
        /// <summary>
        ///   Looks up a localized string similar to By tags.
        /// </summary>
        public static string txt_ByTags {
            get {
                return ResourceManager.GetString("txt_ByTags", resourceCulture);
            }
        }
         
        /// <summary>
        ///   Looks up a localized string similar to Configuration changes might be halted due to system also expected to be updated by external configuration utility. System&apos;s configuration restricts to apply configuration changes from MFE when the corresponded system is updated by MFE Utility.
        ///&lt;br/&gt;&lt;b&gt;NOTE:&lt;/b&gt; Any configuration changes locks corresponding settings.&lt;font size=&quot;4&quot;&gt;&lt;/font&gt;
        /// </summary>
        public static string Cfg_popup_info {
            get {
                return ResourceManager.GetString("Cfg_popup_info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ERDM.
        /// </summary>
        public static string Enum_SystemTypes_ERDM {
            get {
                return ResourceManager.GetString("Enum_SystemTypes_ERDM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apply.
        /// </summary>
        public static string Cfg_ApplyCancel_applyBtn {
            get {
                return ResourceManager.GetString("Cfg_ApplyCancel_applyBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System cannot be applied. Please enter unique site IDs for all cap max boxes..
        /// </summary>
        public static string Enum_ValidationErrorCode_CapMaxDgwSiteIdDuplicated {
            get {
                return ResourceManager.GetString("Enum_ValidationErrorCode_CapMaxDgwSiteIdDuplicated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System cannot be applied. Please enter unique host names for all cap max boxes..
        /// </summary>
        public static string Enum_ValidationErrorCode_CapMaxHostNameDuplicated {
            get {
                return ResourceManager.GetString("Enum_ValidationErrorCode_CapMaxHostNameDuplicated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System cannot be applied. Please enter unique peer IDs for all cap max boxes..
        /// </summary>
        public static string Enum_ValidationErrorCode_CapMaxPeerIdDuplicated {
            get {
                return ResourceManager.GetString("Enum_ValidationErrorCode_CapMaxPeerIdDuplicated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System cannot be applied. Please enter unique base IPs for all cap max boxes..
        /// </summary>
        public static string Enum_ValidationErrorCode_CapMaxRFSiteBaseIpDuplicated {
            get {
                return ResourceManager.GetString("Enum_ValidationErrorCode_CapMaxRFSiteBaseIpDuplicated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System cannot be applied. Check that the following ips are not equal: DG100/DG200, Main IP, Backup IP, Primary IP, Backup IP, If 1: If 2: and if 3: IPs..
        /// </summary>
        public static string Enum_ValidationErrorCode_CapMaxRFSiteIpEqual {
            get {
                return ResourceManager.GetString("Enum_ValidationErrorCode_CapMaxRFSiteIpEqual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System cannot be applied. Please enter unique router ips for all cap max boxes..
        /// </summary>
        public static string Enum_ValidationErrorCode_CapMaxRFSiteRouterIPDuplicated {
            get {
                return ResourceManager.GetString("Enum_ValidationErrorCode_CapMaxRFSiteRouterIPDuplicated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System cannot be applied. Please enter unique site IDs for all cap max boxes..
        /// </summary>
        public static string Enum_ValidationErrorCode_CapMaxRFSiteSiteIdDuplicated {
            get {
                return ResourceManager.GetString("Enum_ValidationErrorCode_CapMaxRFSiteSiteIdDuplicated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System cannot be applied. Please enter unique site IDs for all cap max boxes..
        /// </summary>
        public static string Enum_ValidationErrorCode_CapMaxTcSiteIdDuplicated {
            get {
                return ResourceManager.GetString("Enum_ValidationErrorCode_CapMaxTcSiteIdDuplicated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System cannot be applied. Please enter unique site IDs for all cap max boxes..
        /// </summary>
        public static string Enum_ValidationErrorCode_CapMaxVrcSiteIdDuplicated {
            get {
                return ResourceManager.GetString("Enum_ValidationErrorCode_CapMaxVrcSiteIdDuplicated", resourceCulture);
            }
        }  
        
        /// <summary>
        ///   Looks up a localized string similar to System cannot be applied. Some corresponding boxes cannot communicate because of host port matches incompatible system ports. Make sure a box is connected to a system using port specified in the connection table..
        /// </summary>
        public static string Enum_ValidationErrorCode_ConnectionParametersDuplicated {
            get {
                return ResourceManager.GetString("Enum_ValidationErrorCode_ConnectionParametersDuplicated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System cannot be applied. Please enter host address for the system..
        /// </summary>
        public static string Enum_ValidationErrorCode_HostEmpty {
            get {
                return ResourceManager.GetString("Enum_ValidationErrorCode_HostEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System cannot be applied. License restriction violated..
        /// </summary>
        public static string Enum_ValidationErrorCode_LicenseCountLimit {
            get {
                return ResourceManager.GetString("Enum_ValidationErrorCode_LicenseCountLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System cannot be applied. Please enter unique local ports for all peers, capmax/ erd controllers..
        /// </summary>
        public static string Enum_ValidationErrorCode_LocalPortDuplicated {
            get {
                return ResourceManager.GetString("Enum_ValidationErrorCode_LocalPortDuplicated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System cannot be applied. Please enter name for the system..
        /// </summary>
        public static string Enum_ValidationErrorCode_NameEmpty {
            get {
                return ResourceManager.GetString("Enum_ValidationErrorCode_NameEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System cannot be applied. Please enter unique peer IDs for all peer boxes..
        /// </summary>
        public static string Enum_ValidationErrorCode_SystemGenericPeerIdDuplicated {
            get {
                return ResourceManager.GetString("Enum_ValidationErrorCode_SystemGenericPeerIdDuplicated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System cannot be applied. Privacy mode enabled but privacy word is not set.".
        /// </summary>
        public static string Enum_ValidationErrorCode_SystemGenericPrivacyEmpty {
            get {
                return ResourceManager.GetString("Enum_ValidationErrorCode_SystemGenericPrivacyEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System cannot be applied. Please enter unique site IDs for all peer boxes..
        /// </summary>
        public static string Enum_ValidationErrorCode_SystemGenericSiteIdDuplicated {
            get {
                return ResourceManager.GetString("Enum_ValidationErrorCode_SystemGenericSiteIdDuplicated", resourceCulture);
            }
        }        
        /// <summary>
        ///   Looks up a localized string similar to The configuration update is blocked by another user right now. Please try again a bit later.
        /// </summary>
        public static string Cfg_Blocked {
            get {
                return ResourceManager.GetString("Cfg_Blocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to parse JSON content or some keys were missing.
        /// </summary>
        public static string Cfg_KeysNotFound {
            get {
                return ResourceManager.GetString("Cfg_KeysNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The item will be added and applied when you press the &apos;Apply&apos; button.
        /// </summary>
        public static string Cfg_StateWillBe_Added {
            get {
                return ResourceManager.GetString("Cfg_StateWillBe_Added", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The item will be disabled when you press the &apos;Apply&apos; button.
        /// </summary>
        public static string Cfg_StateWillBe_DisabledInDraft {
            get {
                return ResourceManager.GetString("Cfg_StateWillBe_DisabledInDraft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The item will be enabled when you press the &apos;Apply&apos; button.
        /// </summary>
        public static string Cfg_StateWillBe_EnabledInDraft {
            get {
                return ResourceManager.GetString("Cfg_StateWillBe_EnabledInDraft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The configuration changes will be applied when you press the &apos;Apply&apos; button.
        /// </summary>
        public static string Cfg_StateWillBe_Modified {
            get {
                return ResourceManager.GetString("Cfg_StateWillBe_Modified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The item will be removed when you press the &apos;Apply&apos; button.
        /// </summary>
        public static string Cfg_StateWillBe_Removed {
            get {
                return ResourceManager.GetString("Cfg_StateWillBe_Removed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manual.
        /// </summary>
        public static string Map_Manual {
            get {
                return ResourceManager.GetString("Map_Manual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Predefined.
        /// </summary>
        public static string Map_Predefined {
            get {
                return ResourceManager.GetString("Map_Predefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View RSSI Levels.
        /// </summary>
        public static string Map_ViewRSSILevels {
            get {
                return ResourceManager.GetString("Map_ViewRSSILevels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The left border has to be less than the right's.
        /// </summary>
        public static string RangeEditor_ShouldBeLess {
            get {
                return ResourceManager.GetString("RangeEditor_ShouldBeLess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The right border has to be more than the left's.
        /// </summary>
        public static string RangeEditor_ShouldBeMore {
            get {
                return ResourceManager.GetString("RangeEditor_ShouldBeMore", resourceCulture);
            }
        }

         
        /// <summary>
        ///   Looks up a localized string similar to All Squares.
        /// </summary>
        public static string txt_AllSquares {
            get {
                return ResourceManager.GetString("txt_AllSquares", resourceCulture);
            }
        }
         
        /// <summary>
        ///   Looks up a localized string similar to Bad Squares.
        /// </summary>
        public static string txt_BadSquares {
            get {
                return ResourceManager.GetString("txt_BadSquares", resourceCulture);
            }
        }
         
        /// <summary>
        ///   Looks up a localized string similar to Doesn&apos;t Degrade.
        /// </summary>
        public static string txt_DoesNotDegrade {
            get {
                return ResourceManager.GetString("txt_DoesNotDegrade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ended.
        /// </summary>
        public static string txt_EndDate {
            get {
                return ResourceManager.GetString("txt_EndDate", resourceCulture);
            }
        }
         
        /// <summary>
        ///   Looks up a localized string similar to Good Squares.
        /// </summary>
        public static string txt_GoodSquares {
            get {
                return ResourceManager.GetString("txt_GoodSquares", resourceCulture);
            }
        }
         
        /// <summary>
        ///   Looks up a localized string similar to Peer Degradation Analysis.
        /// </summary>
        public static string txt_PeerDegradationAnalysis {
            get {
                return ResourceManager.GetString("txt_PeerDegradationAnalysis", resourceCulture);
            }
        }
         
        /// <summary>
        ///   Looks up a localized string similar to Started.
        /// </summary>
        public static string txt_StartDate {
            get {
                return ResourceManager.GetString("txt_StartDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System cannot be applied. Please enter site IDs for all cap max boxes in range  0..127..
        /// </summary>
        public static string Enum_ValidationErrorCode_CapMaxSiteIdOutOfRange {
            get {
                return ResourceManager.GetString("Enum_ValidationErrorCode_CapMaxSiteIdOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System cannot be applied. Please enter local port in  range [1024, 65535] for all peers, capmax/ erd controllers..
        /// </summary>
        public static string Enum_ValidationErrorCode_LocalPortOutOfRange {
            get {
                return ResourceManager.GetString("Enum_ValidationErrorCode_LocalPortOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System cannot be applied. Please enter peer Id for all peer boxes in range [0..31].
        /// </summary>
        public static string Enum_ValidationErrorCode_PeerIdOutOfRange {
            get {
                return ResourceManager.GetString("Enum_ValidationErrorCode_PeerIdOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System cannot be applied. Please enter port in  range [1024, 65535] for the system..
        /// </summary>
        public static string Enum_ValidationErrorCode_PortOutOfRange {
            get {
                return ResourceManager.GetString("Enum_ValidationErrorCode_PortOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System cannot be applied. Please enter site Id for all peer boxes in range [0..127].
        /// </summary>
        public static string Enum_ValidationErrorCode_SystemGenericSiteIdOutOfRange {
            get {
                return ResourceManager.GetString("Enum_ValidationErrorCode_SystemGenericSiteIdOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save the configuration and close.
        /// </summary>
        public static string txt_ApplyChanges_DescOnClose {
            get {
                return ResourceManager.GetString("txt_ApplyChanges_DescOnClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save the configuration. It is still invalid.
        /// </summary>
        public static string txt_ApplyChanges_DescOnError {
            get {
                return ResourceManager.GetString("txt_ApplyChanges_DescOnError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save the configuration or close. It is still invalid.
        /// </summary>
        public static string txt_ApplyChanges_DescOnErrorOnClose {
            get {
                return ResourceManager.GetString("txt_ApplyChanges_DescOnErrorOnClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Discard changes and close.
        /// </summary>
        public static string txt_ResetAndClose {
            get {
                return ResourceManager.GetString("txt_ResetAndClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System cannot be applied. Please enter unique peer IDs for all peer boxes..
        /// </summary>
        public static string Enum_ValidationErrorCode_SystemGenericPeerIdDuplicatedDeleted {
            get {
                return ResourceManager.GetString("Enum_ValidationErrorCode_SystemGenericPeerIdDuplicatedDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System cannot be applied. Please enter unique site IDs for all peer boxes..
        /// </summary>
        public static string Enum_ValidationErrorCode_SystemGenericSiteIdDuplicatedDeleted {
            get {
                return ResourceManager.GetString("Enum_ValidationErrorCode_SystemGenericSiteIdDuplicatedDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You can type one or dozen of tags to filter systems.&lt;br /&gt;Each tag separated by space means you need to satisfy system tags with all of those, for instance, &apos;High Busy&apos; tag set means all high busy systems.&lt;br /&gt;Searching by &apos;NBF&apos; indexed tag should result in a set of systems, whereas search by just &apos;F&apos; returns the same sets as of empty filter string..
        /// </summary>
        public static string txt_TagsFilterInfo {
            get {
                return ResourceManager.GetString("txt_TagsFilterInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System cannot be applied. Please enter peer Id for all cap max boxes in range [0..127]..
        /// </summary>
        public static string Enum_ValidationErrorCode_CapMaxPeerIdOutOfRange {
            get {
                return ResourceManager.GetString("Enum_ValidationErrorCode_CapMaxPeerIdOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to txtAdded.
        /// </summary>
        public static string Enum_ConfigViewState_Added {
            get {
                return ResourceManager.GetString("Enum_ConfigViewState_Added", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to descr_txtAdded.
        /// </summary>
        public static string Enum_descr_ConfigViewState_Added {
            get {
                return ResourceManager.GetString("Enum_descr_ConfigViewState_Added", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to txtDisable.
        /// </summary>
        public static string Enum_ConfigViewState_DisabledInDraft {
            get {
                return ResourceManager.GetString("Enum_ConfigViewState_DisabledInDraft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to descr_txtDisable.
        /// </summary>
        public static string Enum_descr_ConfigViewState_DisabledInDraft {
            get {
                return ResourceManager.GetString("Enum_descr_ConfigViewState_DisabledInDraft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to txtEnable.
        /// </summary>
        public static string Enum_ConfigViewState_EnabledInDraft {
            get {
                return ResourceManager.GetString("Enum_ConfigViewState_EnabledInDraft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to descr_txtEnable.
        /// </summary>
        public static string Enum_descr_ConfigViewState_EnabledInDraft {
            get {
                return ResourceManager.GetString("Enum_descr_ConfigViewState_EnabledInDraft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to txtLocked.
        /// </summary>
        public static string Enum_ConfigViewState_Locked {
            get {
                return ResourceManager.GetString("Enum_ConfigViewState_Locked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to txtModified.
        /// </summary>
        public static string Enum_ConfigViewState_Modified {
            get {
                return ResourceManager.GetString("Enum_ConfigViewState_Modified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to descr_txtModified.
        /// </summary>
        public static string Enum_descr_ConfigViewState_Modified {
            get {
                return ResourceManager.GetString("Enum_descr_ConfigViewState_Modified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to txtRemoved.
        /// </summary>
        public static string Enum_ConfigViewState_Removed {
            get {
                return ResourceManager.GetString("Enum_ConfigViewState_Removed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to descr_txtRemoved.
        /// </summary>
        public static string Enum_descr_ConfigViewState_Removed {
            get {
                return ResourceManager.GetString("Enum_descr_ConfigViewState_Removed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ignore Tags.
        /// </summary>
        public static string Header_AllData {
            get {
                return ResourceManager.GetString("Header_AllData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to From {0} to {1}.
        /// </summary>
        public static string txt_RssiFromTo {
            get {
                return ResourceManager.GetString("txt_RssiFromTo", resourceCulture);
            }
        }
         
        /// <summary>
        ///   Looks up a localized string similar to txtImportedWithDefValues.
        /// </summary>
        public static string Enum_ImportResult_ImportedWithDefValues {
            get {
                return ResourceManager.GetString("Enum_ImportResult_ImportedWithDefValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Locked.
        /// </summary>
        public static string Enum_ViewState_Locked {
            get {
                return ResourceManager.GetString("Enum_ViewState_Locked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disabled.
        /// </summary>
        public static string Enum_ViewState_Disabled {
            get {
                return ResourceManager.GetString("Enum_ViewState_Disabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Knocked Down.
        /// </summary>
        public static string Enum_ViewState_KnockedDown {
            get {
                return ResourceManager.GetString("Enum_ViewState_KnockedDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized message string similar to The element is under maintenance by the ADM software. You cannot modify any parameter at the moment..
        /// </summary>
        public static string txtLockedDescr {
            get {
                return ResourceManager.GetString("txtLockedDescr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized message string similar to The element is not working. Please check the element configuration..
        /// </summary>
        public static string txtKnockedDownDescr {
            get {
                return ResourceManager.GetString("txtKnockedDownDescr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized message string similar to The element is manually disabled..
        /// </summary>
        public static string txtDisabledDescr {
            get {
                return ResourceManager.GetString("txtDisabledDescr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minor int configuration.
        /// </summary>
        public static string Enum_ViewState_Minor {
            get {
                return ResourceManager.GetString("Enum_ViewState_Minor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Major int configuration.
        /// </summary>
        public static string Enum_ViewState_Major {
            get {
                return ResourceManager.GetString("Enum_ViewState_Major", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized message string similar to Empty rule..
        /// </summary>
        public static string Validation_EmptyRule {
            get {
                return ResourceManager.GetString("Validation_EmptyRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized message string similar to Empty email group..
        /// </summary>
        public static string Validation_EmptyEmailGroup {
            get {
                return ResourceManager.GetString("Validation_EmptyEmailGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized message string similar to Empty notification profile..
        /// </summary>
        public static string Validation_EmptyNotificationProfile {
            get {
                return ResourceManager.GetString("Validation_EmptyNotificationProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized message string similar to Empty comment..
        /// </summary>
        public static string Validation_EmptyComment {
            get {
                return ResourceManager.GetString("Validation_EmptyComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rule name.
        /// </summary>
        public static string RuleName {
            get {
                return ResourceManager.GetString("RuleName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Comment name.
        /// </summary>
        public static string CommentName {
            get {
                return ResourceManager.GetString("CommentName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email group name.
        /// </summary>
        public static string EmailGroupName {
            get {
                return ResourceManager.GetString("EmailGroupName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Notification profile name.
        /// </summary>
        public static string NotificationProfileName {
            get {
                return ResourceManager.GetString("NotificationProfileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sort.
        /// </summary>
        public static string TreeToolbar_Sort {
            get {
                return ResourceManager.GetString("TreeToolbar_Sort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sort ascending.
        /// </summary>
        public static string TreeToolbar_SortAsc {
            get {
                return ResourceManager.GetString("TreeToolbar_SortAsc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sort descending.
        /// </summary>
        public static string TreeToolbar_SortDesc {
            get {
                return ResourceManager.GetString("TreeToolbar_SortDesc", resourceCulture);
            }
        }

        internal static List<System.Globalization.CultureInfo> GetInstalledCultures() {
            return GALVETIX.Localization.LocalizationStorage.GetInstalledCultures(localizationFileTemplate);
        }
        
        internal static List<System.Globalization.CultureInfo> GetInstalledCultures(string folderPath) {
            return GALVETIX.Localization.LocalizationStorage.GetInstalledCultures(System.IO.Path.Combine(folderPath, localizationFileTemplate));
        }

        static void UpdateProperties() {               
            if (Dispatcher.CurrentDispatcher.Thread == Thread.CurrentThread)  
            {
                UpdatePropertyiesSync();
            }
            else {
                Dispatcher.CurrentDispatcher.BeginInvoke(new ThreadStart(() => { UpdatePropertyiesSync(); }));
            }           
        }

       
    }
}
