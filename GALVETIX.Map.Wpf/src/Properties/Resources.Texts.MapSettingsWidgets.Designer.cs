namespace GALVETIX.Map.Wpf.Properties {
    /// <summary>
    ///   Класс ресурса со строгим типом для поиска локализованных строк и пр.
    /// </summary>
    public partial class Resources {

        public static string txtDIALOGS_Reject {
            get {
                return ResourceManager.GetString("txtDIALOGS_Reject", resourceCulture);
            }
        }

        public static string txtDIALOGS_RttReceived {
            get {
                return ResourceManager.GetString("txtDIALOGS_RttReceived", resourceCulture);
            }
        }

        public static string txtSETT_General {
            get {
                return ResourceManager.GetString("txtSETT_General", resourceCulture);
            }
        }

        public static string txtSETT_GENERAL_CenterScreen {
            get {
                return ResourceManager.GetString("txtSETT_GENERAL_CenterScreen", resourceCulture);
            }
        }

        public static string txtSETT_GENERAL_ConsoleSettings {
            get {
                return ResourceManager.GetString("txtSETT_GENERAL_ConsoleSettings", resourceCulture);
            }
        }

        public static string txtSETT_GENERAL_Default {
            get {
                return ResourceManager.GetString("txtSETT_GENERAL_Default", resourceCulture);
            }
        }

        public static string txtSETT_GENERAL_FullScreen {
            get {
                return ResourceManager.GetString("txtSETT_GENERAL_FullScreen", resourceCulture);
            }
        }

        public static string txtSETT_GENERAL_Language {
            get {
                return ResourceManager.GetString("txtSETT_GENERAL_Language", resourceCulture);
            }
        }

        public static string txtSETT_GENERAL_RenderMode {
            get {
                return ResourceManager.GetString("txtSETT_GENERAL_RenderMode", resourceCulture);
            }
        }

        public static string txtSETT_GENERAL_SoftwareRendering {
            get {
                return ResourceManager.GetString("txtSETT_GENERAL_SoftwareRendering", resourceCulture);
            }
        }

        public static string txtSETT_GENERAL_StartUpLocation {
            get {
                return ResourceManager.GetString("txtSETT_GENERAL_StartUpLocation", resourceCulture);
            }
        }

        public static string txtVR_TT_Pause {
            get {
                return ResourceManager.GetString("txtVR_TT_Pause", resourceCulture);
            }
        }

        public static string txtWPH_px {
            get {
                return ResourceManager.GetString("txtWPH_px", resourceCulture);
            }
        }

        public static string txtVR_TT_Clear {
            get {
                return ResourceManager.GetString("txtVR_TT_Clear", resourceCulture);
            }
        }

        public static string txtVR_TT_Reload {
            get {
                return ResourceManager.GetString("txtVR_TT_Reload", resourceCulture);
            }
        }

        public static string txtVR_RecentActivity {
            get {
                return ResourceManager.GetString("txtVR_RecentActivity", resourceCulture);
            }
        }

        public static string txtSETT_GENERAL_Dispatch {
            get {
                return ResourceManager.GetString("txtSETT_GENERAL_Dispatch", resourceCulture);
            }
        }

        public static string txtSETT_GENERAL_NormalMode {
            get {
                return ResourceManager.GetString("txtSETT_GENERAL_NormalMode", resourceCulture);
            }
        }

        public static string txtSETT_GENERAL_TiproMode {
            get {
                return ResourceManager.GetString("txtSETT_GENERAL_TiproMode", resourceCulture);
            }
        }

        public static string txtSETT_GENERAL_VoiceDispatchMode {
            get {
                return ResourceManager.GetString("txtSETT_GENERAL_VoiceDispatchMode", resourceCulture);
            }
        }

        public static string txtTestTool {
            get {
                return ResourceManager.GetString("txtTestTool", resourceCulture);
            }
        }

        public static string txtSETT_TitAddNewCamera {
            get {
                return ResourceManager.GetString("txtSETT_TitAddNewCamera", resourceCulture);
            }
        }

        public static string txtSETT_TitEditCamera {
            get {
                return ResourceManager.GetString("txtSETT_TitEditCamera", resourceCulture);
            }
        }

        public static string txtVR_Error_CameraNameEmpty {
            get {
                return ResourceManager.GetString("txtVR_Error_CameraNameEmpty", resourceCulture);
            }
        }

        public static string txtVR_Error_MaxCameraNameLenghtMess {
            get {
                return ResourceManager.GetString("txtVR_Error_MaxCameraNameLenghtMess", resourceCulture);
            }
        }

        public static string txtVR_Error_MaxDescriptionLenghtMess {
            get {
                return ResourceManager.GetString("txtVR_Error_MaxDescriptionLenghtMess", resourceCulture);
            }
        }

        public static string txtVR_Error_MaxPasswordLenghtMess {
            get {
                return ResourceManager.GetString("txtVR_Error_MaxPasswordLenghtMess", resourceCulture);
            }
        }

        public static string txtVR_Error_MaxUriLenghtMess {
            get {
                return ResourceManager.GetString("txtVR_Error_MaxUriLenghtMess", resourceCulture);
            }
        }

        public static string txtVR_Error_MaxUserNameLenghtMess {
            get {
                return ResourceManager.GetString("txtVR_Error_MaxUserNameLenghtMess", resourceCulture);
            }
        }

        public static string txtVR_Error_PasswordEmpty {
            get {
                return ResourceManager.GetString("txtVR_Error_PasswordEmpty", resourceCulture);
            }
        }

        public static string txtVR_Error_UriEmpty {
            get {
                return ResourceManager.GetString("txtVR_Error_UriEmpty", resourceCulture);
            }
        }

        public static string txtVR_Error_UserNameEmpty {
            get {
                return ResourceManager.GetString("txtVR_Error_UserNameEmpty", resourceCulture);
            }
        }

        public static string txtSETT_GENERAL_StartUpAutoConnect {
            get {
                return ResourceManager.GetString("txtSETT_GENERAL_StartUpAutoConnect", resourceCulture);
            }
        }

        public static string txtEx_ConnectionError {
            get {
                return ResourceManager.GetString("txtEx_ConnectionError", resourceCulture);
            }
        }

        public static string txtOne_filter_AllFiles {
            get {
                return ResourceManager.GetString("txtOne_filter_AllFiles", resourceCulture);
            }
        }

        public static string txtOne_Map_Main {
            get {
                return ResourceManager.GetString("txtOne_Map_Main", resourceCulture);
            }
        }

        public static string txtOne_RecordsCount {
            get {
                return ResourceManager.GetString("txtOne_RecordsCount", resourceCulture);
            }
        }

        public static string txtCon_Empty_Address {
            get {
                return ResourceManager.GetString("txtCon_Empty_Address", resourceCulture);
            }
        }

        public static string txtCon_Empty_Login {
            get {
                return ResourceManager.GetString("txtCon_Empty_Login", resourceCulture);
            }
        }

        public static string txtBtn_CopyTo {
            get {
                return ResourceManager.GetString("txtBtn_CopyTo", resourceCulture);
            }
        }

        public static string txtBtn_SaveLogs {
            get {
                return ResourceManager.GetString("txtBtn_SaveLogs", resourceCulture);
            }
        }

        public static string txt_About {
            get {
                return ResourceManager.GetString("txt_About", resourceCulture);
            }
        }

        public static string txt_Contacts {
            get {
                return ResourceManager.GetString("txt_Contacts", resourceCulture);
            }
        }

        public static string txt_Licenses {
            get {
                return ResourceManager.GetString("txt_Licenses", resourceCulture);
            }
        }

        public static string txt_Support {
            get {
                return ResourceManager.GetString("txt_Support", resourceCulture);
            }
        }

        public static string txt_Server {
            get {
                return ResourceManager.GetString("txt_Server", resourceCulture);
            }
        }

        public static string txtTabs_ImportQuestion {
            get {
                return ResourceManager.GetString("txtTabs_ImportQuestion", resourceCulture);
            }
        }

        public static string txtWgt_ElementHeight {
            get {
                return ResourceManager.GetString("txtWgt_ElementHeight", resourceCulture);
            }
        }

        public static string txtWgt_ElementWidth {
            get {
                return ResourceManager.GetString("txtWgt_ElementWidth", resourceCulture);
            }
        }

        public static string txtWgt_TextColor {
            get {
                return ResourceManager.GetString("txtWgt_TextColor", resourceCulture);
            }
        }

        public static string txtWgt_ViewType {
            get {
                return ResourceManager.GetString("txtWgt_ViewType", resourceCulture);
            }
        }

        public static string txtWgt_Image {
            get {
                return ResourceManager.GetString("txtWgt_Image", resourceCulture);
            }
        }

        public static string txtWgt_MapWidget {
            get {
                return ResourceManager.GetString("txtWgt_MapWidget", resourceCulture);
            }
        }

        public static string txtWgt_Slider {
            get {
                return ResourceManager.GetString("txtWgt_Slider", resourceCulture);
            }
        }

        public static string txtWgt_Text {
            get {
                return ResourceManager.GetString("txtWgt_Text", resourceCulture);
            }
        }

        public static string txtWgt_ToggleAlarmButton {
            get {
                return ResourceManager.GetString("txtWgt_ToggleAlarmButton", resourceCulture);
            }
        }

        public static string txtWgt_ToggleButton {
            get {
                return ResourceManager.GetString("txtWgt_ToggleButton", resourceCulture);
            }
        }

        public static string txtWgt_ToggleButtonwithLabel {
            get {
                return ResourceManager.GetString("txtWgt_ToggleButtonwithLabel", resourceCulture);
            }
        }

        public static string txtWgt_ToggleRelayButton {
            get {
                return ResourceManager.GetString("txtWgt_ToggleRelayButton", resourceCulture);
            }
        }

        public static string txtWgt_StandartView {
            get {
                return ResourceManager.GetString("txtWgt_StandartView", resourceCulture);
            }
        }

        public static string txtInfo_Import_TagNotFound {
            get {
                return ResourceManager.GetString("txtInfo_Import_TagNotFound", resourceCulture);
            }
        }

        public static string txt_Zoom {
            get {
                return ResourceManager.GetString("txt_Zoom", resourceCulture);
            }
        }

        public static string txtWgt_None {
            get {
                return ResourceManager.GetString("txtWgt_None", resourceCulture);
            }
        }

        public static string txtWgt_Turnbackafter {
            get {
                return ResourceManager.GetString("txtWgt_Turnbackafter", resourceCulture);
            }
        }

        public static string txtWgt_Turnbackselection {
            get {
                return ResourceManager.GetString("txtWgt_Turnbackselection", resourceCulture);
            }
        }

        public static string txtGrid_CustomAudioSettings {
            get {
                return ResourceManager.GetString("txtGrid_CustomAudioSettings", resourceCulture);
            }
        }

        public static string txtGrid_NameAudioSettings {
            get {
                return ResourceManager.GetString("txtGrid_NameAudioSettings", resourceCulture);
            }
        }

        public static string txtVR_Error_NameNotUnique {
            get {
                return ResourceManager.GetString("txtVR_Error_NameNotUnique", resourceCulture);
            }
        }

        public static string txtAbout_License {
            get {
                return ResourceManager.GetString("txtAbout_License", resourceCulture);
            }
        }

        public static string txtAbout_que {
            get {
                return ResourceManager.GetString("txtAbout_que", resourceCulture);
            }
        }

        public static string txtAbout_sup {
            get {
                return ResourceManager.GetString("txtAbout_sup", resourceCulture);
            }
        }

        public static string txtAbout_Version {
            get {
                return ResourceManager.GetString("txtAbout_Version", resourceCulture);
            }
        }

        public static string txt_Copy {
            get {
                return ResourceManager.GetString("txt_Copy", resourceCulture);
            }
        }

        public static string txt_Cut {
            get {
                return ResourceManager.GetString("txt_Cut", resourceCulture);
            }
        }

        public static string txt_Paste {
            get {
                return ResourceManager.GetString("txt_Paste", resourceCulture);
            }
        }

        public static string txt_TEL_ScadaErr {
            get {
                return ResourceManager.GetString("txt_TEL_ScadaErr", resourceCulture);
            }
        }

        public static string txt_TEL_ScadaSourceCode {
            get {
                return ResourceManager.GetString("txt_TEL_ScadaSourceCode", resourceCulture);
            }
        }

        public static string txt_TEL_ScadaVars {
            get {
                return ResourceManager.GetString("txt_TEL_ScadaVars", resourceCulture);
            }
        }

        public static string txtSETT_MapCache {
            get {
                return ResourceManager.GetString("txtSETT_MapCache", resourceCulture);
            }
        }

        public static string txtSETT_MapCustomURL {
            get {
                return ResourceManager.GetString("txtSETT_MapCustomURL", resourceCulture);
            }
        }

        public static string TxtSETT_MapDays {
            get {
                return ResourceManager.GetString("TxtSETT_MapDays", resourceCulture);
            }
        }

        public static string txtSETT_MapExpireTiles {
            get {
                return ResourceManager.GetString("txtSETT_MapExpireTiles", resourceCulture);
            }
        }

        public static string txtSETT_MapGroupIcons {
            get {
                return ResourceManager.GetString("txtSETT_MapGroupIcons", resourceCulture);
            }
        }

        public static string txtSETT_MapHideNames {
            get {
                return ResourceManager.GetString("txtSETT_MapHideNames", resourceCulture);
            }
        }

        public static string txtSETT_MapKey {
            get {
                return ResourceManager.GetString("txtSETT_MapKey", resourceCulture);
            }
        }

        public static string txtSETT_MapOfflineName {
            get {
                return ResourceManager.GetString("txtSETT_MapOfflineName", resourceCulture);
            }
        }

        public static string txtSETT_MapShowObject {
            get {
                return ResourceManager.GetString("txtSETT_MapShowObject", resourceCulture);
            }
        }

        public static string txtSETT_MapShowRadio {
            get {
                return ResourceManager.GetString("txtSETT_MapShowRadio", resourceCulture);
            }
        }

        public static string txtSETT_MapTileSource {
            get {
                return ResourceManager.GetString("txtSETT_MapTileSource", resourceCulture);
            }
        }

        public static string txtSETT_MapOnce {
            get {
                return ResourceManager.GetString("txtSETT_MapOnce", resourceCulture);
            }
        }

        public static string txtMap_Advanced {
            get {
                return ResourceManager.GetString("txtMap_Advanced", resourceCulture);
            }
        }

        public static string txtMap_DisableRadio {
            get {
                return ResourceManager.GetString("txtMap_DisableRadio", resourceCulture);
            }
        }

        public static string txtMap_EnableRadio {
            get {
                return ResourceManager.GetString("txtMap_EnableRadio", resourceCulture);
            }
        }

        public static string txtMap_FindGoogleEarth {
            get {
                return ResourceManager.GetString("txtMap_FindGoogleEarth", resourceCulture);
            }
        }

        public static string txtMap_FindOnMap {
            get {
                return ResourceManager.GetString("txtMap_FindOnMap", resourceCulture);
            }
        }

        public static string txtMap_HotKeyPrivateCall {
            get {
                return ResourceManager.GetString("txtMap_HotKeyPrivateCall", resourceCulture);
            }
        }

        public static string txtMap_InNetwork {
            get {
                return ResourceManager.GetString("txtMap_InNetwork", resourceCulture);
            }
        }

        public static string txtMap_Monitoring {
            get {
                return ResourceManager.GetString("txtMap_Monitoring", resourceCulture);
            }
        }

        public static string txtMap_MonitoringOnOff {
            get {
                return ResourceManager.GetString("txtMap_MonitoringOnOff", resourceCulture);
            }
        }

        public static string txtMap_PrivateCall {
            get {
                return ResourceManager.GetString("txtMap_PrivateCall", resourceCulture);
            }
        }

        public static string txtMap_RemoteMonitor {
            get {
                return ResourceManager.GetString("txtMap_RemoteMonitor", resourceCulture);
            }
        }

        public static string txtMap_RequestLocation {
            get {
                return ResourceManager.GetString("txtMap_RequestLocation", resourceCulture);
            }
        }

        public static string txtMap_RequestToTalk {
            get {
                return ResourceManager.GetString("txtMap_RequestToTalk", resourceCulture);
            }
        }

        public static string txtMap_ResetGPSTrigger {
            get {
                return ResourceManager.GetString("txtMap_ResetGPSTrigger", resourceCulture);
            }
        }

        public static string txtMap_SendAudioRecord {
            get {
                return ResourceManager.GetString("txtMap_SendAudioRecord", resourceCulture);
            }
        }

        public static string txtMap_SendCoordinatesTo {
            get {
                return ResourceManager.GetString("txtMap_SendCoordinatesTo", resourceCulture);
            }
        }

        public static string txtMap_SendMessage {
            get {
                return ResourceManager.GetString("txtMap_SendMessage", resourceCulture);
            }
        }

        public static string txtMap_SetLocation {
            get {
                return ResourceManager.GetString("txtMap_SetLocation", resourceCulture);
            }
        }

        public static string txtMap_ShowRoute {
            get {
                return ResourceManager.GetString("txtMap_ShowRoute", resourceCulture);
            }
        }

        public static string txtMap_ShowRouteGoogleEarth {
            get {
                return ResourceManager.GetString("txtMap_ShowRouteGoogleEarth", resourceCulture);
            }
        }

        public static string txtMap_PropertiesObject {
            get {
                return ResourceManager.GetString("txtMap_PropertiesObject", resourceCulture);
            }
        }

        public static string txtMap_SetCoordLocationObject {
            get {
                return ResourceManager.GetString("txtMap_SetCoordLocationObject", resourceCulture);
            }
        }

        public static string txtMap_SetLocationObject {
            get {
                return ResourceManager.GetString("txtMap_SetLocationObject", resourceCulture);
            }
        }

        public static string txtMap_SetMapLocationObject {
            get {
                return ResourceManager.GetString("txtMap_SetMapLocationObject", resourceCulture);
            }
        }

        public static string txtTree_Beacons {
            get {
                return ResourceManager.GetString("txtTree_Beacons", resourceCulture);
            }
        }

        public static string txtTree_IntercomGroups {
            get {
                return ResourceManager.GetString("txtTree_IntercomGroups", resourceCulture);
            }
        }

        public static string txtTree_LogicalGroups {
            get {
                return ResourceManager.GetString("txtTree_LogicalGroups", resourceCulture);
            }
        }

        public static string txtTree_MapObjects {
            get {
                return ResourceManager.GetString("txtTree_MapObjects", resourceCulture);
            }
        }

        public static string txtTree_MapRegions {
            get {
                return ResourceManager.GetString("txtTree_MapRegions", resourceCulture);
            }
        }

        public static string txtTree_MapRoutes {
            get {
                return ResourceManager.GetString("txtTree_MapRoutes", resourceCulture);
            }
        }

        public static string txtTree_Offline {
            get {
                return ResourceManager.GetString("txtTree_Offline", resourceCulture);
            }
        }

        public static string txtTree_OnlineDispatchers {
            get {
                return ResourceManager.GetString("txtTree_OnlineDispatchers", resourceCulture);
            }
        }

        public static string txtTree_OnlineGPSFixed {
            get {
                return ResourceManager.GetString("txtTree_OnlineGPSFixed", resourceCulture);
            }
        }

        public static string txtTree_OnlineIndoor {
            get {
                return ResourceManager.GetString("txtTree_OnlineIndoor", resourceCulture);
            }
        }

        public static string txtTree_OnlineNoGPS {
            get {
                return ResourceManager.GetString("txtTree_OnlineNoGPS", resourceCulture);
            }
        }

        public static string txtTree_RadioGroups {
            get {
                return ResourceManager.GetString("txtTree_RadioGroups", resourceCulture);
            }
        }

        public static string txtTree_IndoorLayerContainers {
            get {
                return ResourceManager.GetString("txtTree_IndoorLayerContainers", resourceCulture);
            }
        }

        public static string txtMap_DeleteMapObject {
            get {
                return ResourceManager.GetString("txtMap_DeleteMapObject", resourceCulture);
            }
        }

        public static string txtMap_DisconnectDispatcher {
            get {
                return ResourceManager.GetString("txtMap_DisconnectDispatcher", resourceCulture);
            }
        }

        public static string txtMap_MuteDispatcher {
            get {
                return ResourceManager.GetString("txtMap_MuteDispatcher", resourceCulture);
            }
        }

        public static string txtMap_PropertiesBeacon {
            get {
                return ResourceManager.GetString("txtMap_PropertiesBeacon", resourceCulture);
            }
        }

        public static string txtMap_RemoveBeaconFromMap {
            get {
                return ResourceManager.GetString("txtMap_RemoveBeaconFromMap", resourceCulture);
            }
        }

        public static string txtMap_DeviceonMap {
            get {
                return ResourceManager.GetString("txtMap_DeviceonMap", resourceCulture);
            }
        }

        public static string txtMap_ObjectonMap {
            get {
                return ResourceManager.GetString("txtMap_ObjectonMap", resourceCulture);
            }
        }

        public static string txtMap_BookmarkDeleteAllBookmarks {
            get {
                return ResourceManager.GetString("txtMap_BookmarkDeleteAllBookmarks", resourceCulture);
            }
        }

        public static string txtMap_BookmarkDeleteBookmark {
            get {
                return ResourceManager.GetString("txtMap_BookmarkDeleteBookmark", resourceCulture);
            }
        }

        public static string txtMap_BookmarkHome {
            get {
                return ResourceManager.GetString("txtMap_BookmarkHome", resourceCulture);
            }
        }

        public static string txtMap_BookmarkSave {
            get {
                return ResourceManager.GetString("txtMap_BookmarkSave", resourceCulture);
            }
        }

        public static string txtMap_ProfileShowAllTiles {
            get {
                return ResourceManager.GetString("txtMap_ProfileShowAllTiles", resourceCulture);
            }
        }

        public static string txtMap_ProfileShowBeacon {
            get {
                return ResourceManager.GetString("txtMap_ProfileShowBeacon", resourceCulture);
            }
        }

        public static string txtMap_ProfileShowMapObj {
            get {
                return ResourceManager.GetString("txtMap_ProfileShowMapObj", resourceCulture);
            }
        }

        public static string txtMap_ProfileShowRadio {
            get {
                return ResourceManager.GetString("txtMap_ProfileShowRadio", resourceCulture);
            }
        }

        public static string txtMap_ProfileCursorLocationPosition {
            get {
                return ResourceManager.GetString("txtMap_ProfileCursorLocationPosition", resourceCulture);
            }
        }

        public static string txtMap_ProfileMainMapSettings {
            get {
                return ResourceManager.GetString("txtMap_ProfileMainMapSettings", resourceCulture);
            }
        }

        public static string txtMap_ProfileMainSettingsMapObj {
            get {
                return ResourceManager.GetString("txtMap_ProfileMainSettingsMapObj", resourceCulture);
            }
        }

        public static string txtMap_ProfileMeasurementSystem {
            get {
                return ResourceManager.GetString("txtMap_ProfileMeasurementSystem", resourceCulture);
            }
        }

        public static string txtMap_ProfileShowBorders {
            get {
                return ResourceManager.GetString("txtMap_ProfileShowBorders", resourceCulture);
            }
        }

        public static string txtMap_ProfileShowGlobeGrid {
            get {
                return ResourceManager.GetString("txtMap_ProfileShowGlobeGrid", resourceCulture);
            }
        }

        public static string txtMap_ProfileShowRuler {
            get {
                return ResourceManager.GetString("txtMap_ProfileShowRuler", resourceCulture);
            }
        }

        public static string txtMap_ProfileShowZoomLevel {
            get {
                return ResourceManager.GetString("txtMap_ProfileShowZoomLevel", resourceCulture);
            }
        }

        public static string txtBM_Error_NameNotUnique {
            get {
                return ResourceManager.GetString("txtBM_Error_NameNotUnique", resourceCulture);
            }
        }

        public static string txtSETT_MESS_Error_BookmarkRegistering {
            get {
                return ResourceManager.GetString("txtSETT_MESS_Error_BookmarkRegistering", resourceCulture);
            }
        }

        public static string txtMap_CacheAnalyzer {
            get {
                return ResourceManager.GetString("txtMap_CacheAnalyzer", resourceCulture);
            }
        }

        public static string txtMap_Cancel {
            get {
                return ResourceManager.GetString("txtMap_Cancel", resourceCulture);
            }
        }

        public static string txtMap_Export {
            get {
                return ResourceManager.GetString("txtMap_Export", resourceCulture);
            }
        }

        public static string txtMap_Import {
            get {
                return ResourceManager.GetString("txtMap_Import", resourceCulture);
            }
        }

        public static string txtMap_LogicalGroupInvisible {
            get {
                return ResourceManager.GetString("txtMap_LogicalGroupInvisible", resourceCulture);
            }
        }

        public static string txtMap_RadioFilter {
            get {
                return ResourceManager.GetString("txtMap_RadioFilter", resourceCulture);
            }
        }

        public static string txtMap_RadioGroupInvisible {
            get {
                return ResourceManager.GetString("txtMap_RadioGroupInvisible", resourceCulture);
            }
        }

        public static string txtMap_RegionsGroupInvisible {
            get {
                return ResourceManager.GetString("txtMap_RegionsGroupInvisible", resourceCulture);
            }
        }

        public static string txtMap_ShowDownloadCounter {
            get {
                return ResourceManager.GetString("txtMap_ShowDownloadCounter", resourceCulture);
            }
        }

        public static string txtMapNone {
            get {
                return ResourceManager.GetString("txtMapNone", resourceCulture);
            }
        }

        public static string txtMap_Active {
            get {
                return ResourceManager.GetString("txtMap_Active", resourceCulture);
            }
        }

        public static string txtMap_ActiveGps {
            get {
                return ResourceManager.GetString("txtMap_ActiveGps", resourceCulture);
            }
        }

        public static string txtMap_Alarmed {
            get {
                return ResourceManager.GetString("txtMap_Alarmed", resourceCulture);
            }
        }

        public static string txtMap_All {
            get {
                return ResourceManager.GetString("txtMap_All", resourceCulture);
            }
        }

        public static string txtMap_Bookmarks {
            get {
                return ResourceManager.GetString("txtMap_Bookmarks", resourceCulture);
            }
        }

        public static string txtMap_CreateMapObj {
            get {
                return ResourceManager.GetString("txtMap_CreateMapObj", resourceCulture);
            }
        }

        public static string txtMap_CreateRegion {
            get {
                return ResourceManager.GetString("txtMap_CreateRegion", resourceCulture);
            }
        }

        public static string txtMap_CreateRoute {
            get {
                return ResourceManager.GetString("txtMap_CreateRoute", resourceCulture);
            }
        }

        public static string txtMap_Description {
            get {
                return ResourceManager.GetString("txtMap_Description", resourceCulture);
            }
        }

        public static string txtMap_Disabled {
            get {
                return ResourceManager.GetString("txtMap_Disabled", resourceCulture);
            }
        }

        public static string txtMap_Filter {
            get {
                return ResourceManager.GetString("txtMap_Filter", resourceCulture);
            }
        }

        public static string txtMap_Layers {
            get {
                return ResourceManager.GetString("txtMap_Layers", resourceCulture);
            }
        }

        public static string txtMap_Left {
            get {
                return ResourceManager.GetString("txtMap_Left", resourceCulture);
            }
        }

        public static string txtMap_Metric {
            get {
                return ResourceManager.GetString("txtMap_Metric", resourceCulture);
            }
        }

        public static string txtMap_Name {
            get {
                return ResourceManager.GetString("txtMap_Name", resourceCulture);
            }
        }

        public static string txtMap_None {
            get {
                return ResourceManager.GetString("txtMap_None", resourceCulture);
            }
        }

        public static string txtMap_Overwiew {
            get {
                return ResourceManager.GetString("txtMap_Overwiew", resourceCulture);
            }
        }

        public static string txtMap_PrintMap {
            get {
                return ResourceManager.GetString("txtMap_PrintMap", resourceCulture);
            }
        }

        public static string txtMap_ReloadTiles {
            get {
                return ResourceManager.GetString("txtMap_ReloadTiles", resourceCulture);
            }
        }

        public static string txtMap_Right {
            get {
                return ResourceManager.GetString("txtMap_Right", resourceCulture);
            }
        }

        public static string txtMap_Ruler {
            get {
                return ResourceManager.GetString("txtMap_Ruler", resourceCulture);
            }
        }

        public static string txtMap_ShowBeacon {
            get {
                return ResourceManager.GetString("txtMap_ShowBeacon", resourceCulture);
            }
        }

        public static string txtMap_ShowMapObjects {
            get {
                return ResourceManager.GetString("txtMap_ShowMapObjects", resourceCulture);
            }
        }

        public static string txtMap_ShowPolygons {
            get {
                return ResourceManager.GetString("txtMap_ShowPolygons", resourceCulture);
            }
        }

        public static string txtMap_ShowRadio {
            get {
                return ResourceManager.GetString("txtMap_ShowRadio", resourceCulture);
            }
        }

        public static string txtMap_ShowWays {
            get {
                return ResourceManager.GetString("txtMap_ShowWays", resourceCulture);
            }
        }

        public static string txtMap_SystemDefault {
            get {
                return ResourceManager.GetString("txtMap_SystemDefault", resourceCulture);
            }
        }

        public static string txtMap_Title {
            get {
                return ResourceManager.GetString("txtMap_Title", resourceCulture);
            }
        }

        public static string txtMap_US {
            get {
                return ResourceManager.GetString("txtMap_US", resourceCulture);
            }
        }

        public static string txtMap_WithoutRadios {
            get {
                return ResourceManager.GetString("txtMap_WithoutRadios", resourceCulture);
            }
        }

        public static string txtMap_WithRadios {
            get {
                return ResourceManager.GetString("txtMap_WithRadios", resourceCulture);
            }
        }

        public static string txtMap_AlwaysDownload {
            get {
                return ResourceManager.GetString("txtMap_AlwaysDownload", resourceCulture);
            }
        }

        public static string txtMap_Eternity {
            get {
                return ResourceManager.GetString("txtMap_Eternity", resourceCulture);
            }
        }

        public static string txtMap_Period {
            get {
                return ResourceManager.GetString("txtMap_Period", resourceCulture);
            }
        }

        public static string txtMap_Address {
            get {
                return ResourceManager.GetString("txtMap_Address", resourceCulture);
            }
        }

        public static string txtMap_DeleteSearch {
            get {
                return ResourceManager.GetString("txtMap_DeleteSearch", resourceCulture);
            }
        }

        public static string txtMap_Radio {
            get {
                return ResourceManager.GetString("txtMap_Radio", resourceCulture);
            }
        }

        public static string txtMap_AddNew {
            get {
                return ResourceManager.GetString("txtMap_AddNew", resourceCulture);
            }
        }

        public static string txtMap_DeleteBookmarkHome {
            get {
                return ResourceManager.GetString("txtMap_DeleteBookmarkHome", resourceCulture);
            }
        }

        public static string txtSETT_MAP_DeleteQuestion {
            get {
                return ResourceManager.GetString("txtSETT_MAP_DeleteQuestion", resourceCulture);
            }
        }

        public static string txtSETT_MAP_DeleteQuestion1 {
            get {
                return ResourceManager.GetString("txtSETT_MAP_DeleteQuestion1", resourceCulture);
            }
        }

        public static string txtSETT_MAP_DeleteQuestion2 {
            get {
                return ResourceManager.GetString("txtSETT_MAP_DeleteQuestion2", resourceCulture);
            }
        }

        public static string txtSETT_TitAddNewMap {
            get {
                return ResourceManager.GetString("txtSETT_TitAddNewMap", resourceCulture);
            }
        }

        public static string txtSETT_TtAddNewMap {
            get {
                return ResourceManager.GetString("txtSETT_TtAddNewMap", resourceCulture);
            }
        }

        public static string txtSETT_TtDeleteMap {
            get {
                return ResourceManager.GetString("txtSETT_TtDeleteMap", resourceCulture);
            }
        }

        public static string txtSETT_TtEditMap {
            get {
                return ResourceManager.GetString("txtSETT_TtEditMap", resourceCulture);
            }
        }

        public static string txtMap_IconsSizes {
            get {
                return ResourceManager.GetString("txtMap_IconsSizes", resourceCulture);
            }
        }

        public static string txtMap_ShowNavigation {
            get {
                return ResourceManager.GetString("txtMap_ShowNavigation", resourceCulture);
            }
        }
    }
}
