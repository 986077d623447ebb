namespace GALVETIX.Map.Wpf.Properties {
    public partial class Resources {
        
        public static string txtMap_SelectDevices {
            get {
                return ResourceManager.GetString("txtMap_SelectDevices", resourceCulture);
            }
        }
        
        public static string txtMap_UnselectAll {
            get {
                return ResourceManager.GetString("txtMap_UnselectAll", resourceCulture);
            }
        }
        
        public static string txtDefaultConfigFolder {
            get {
                return ResourceManager.GetString("txtDefaultConfigFolder", resourceCulture);
            }
        }
        
        public static string txtDevice_CopyCoordinates {
            get {
                return ResourceManager.GetString("txtDevice_CopyCoordinates", resourceCulture);
            }
        }
        
        public static string txtDevice_FindOnBeacon {
            get {
                return ResourceManager.GetString("txtDevice_FindOnBeacon", resourceCulture);
            }
        }
        
        public static string txtDevice_FindOnGps {
            get {
                return ResourceManager.GetString("txtDevice_FindOnGps", resourceCulture);
            }
        }
        
        public static string txtCancelationNoteWatermark {
            get {
                return ResourceManager.GetString("txtCancelationNoteWatermark", resourceCulture);
            }
        }

        public static string txtMap_Generate {
            get {
                return ResourceManager.GetString("txtMap_Generate", resourceCulture);
            }
        }
        
        public static string txtMap_RadiosCount {
            get {
                return ResourceManager.GetString("txtMap_RadiosCount", resourceCulture);
            }
        }
        
        public static string txtMap_ShowEventsRoute {
            get {
                return ResourceManager.GetString("txtMap_ShowEventsRoute", resourceCulture);
            }
        }
        
        public static string txtMap_EmptyPlaylist {
            get {
                return ResourceManager.GetString("txtMap_EmptyPlaylist", resourceCulture);
            }
        }
        
        public static string txtMap_GenerateNewPlaylist {
            get {
                return ResourceManager.GetString("txtMap_GenerateNewPlaylist", resourceCulture);
            }
        }
        
        public static string txtMap_RoutesStyle {
            get {
                return ResourceManager.GetString("txtMap_RoutesStyle", resourceCulture);
            }
        }
        
        public static string txtMap_ShowAll {
            get {
                return ResourceManager.GetString("txtMap_ShowAll", resourceCulture);
            }
        }
        
        public static string txtMap_ShowOnlyDots {
            get {
                return ResourceManager.GetString("txtMap_ShowOnlyDots", resourceCulture);
            }
        }
        
        public static string txtMap_ShowOnlyLineArrows {
            get {
                return ResourceManager.GetString("txtMap_ShowOnlyLineArrows", resourceCulture);
            }
        }
        
        public static string txtMap_ShowOnlyLines {
            get {
                return ResourceManager.GetString("txtMap_ShowOnlyLines", resourceCulture);
            }
        }
        
        public static string txtMap_GeneratePlaylist2 {
            get {
                return ResourceManager.GetString("txtMap_GeneratePlaylist2", resourceCulture);
            }
        }
        
        public static string txtMap_ChoseAbonents2 {
            get {
                return ResourceManager.GetString("txtMap_ChoseAbonents2", resourceCulture);
            }
        }
        
        public static string txtMap_CopyCoordinates {
            get {
                return ResourceManager.GetString("txtMap_CopyCoordinates", resourceCulture);
            }
        }
        
        public static string txtMap_DefineDisplayOptions2 {
            get {
                return ResourceManager.GetString("txtMap_DefineDisplayOptions2", resourceCulture);
            }
        }
        
        public static string txtMap_TimeIntervalDefine2 {
            get {
                return ResourceManager.GetString("txtMap_TimeIntervalDefine2", resourceCulture);
            }
        }
        
        public static string txt_Decrease {
            get {
                return ResourceManager.GetString("txt_Decrease", resourceCulture);
            }
        }
        
        public static string txt_Hours2 {
            get {
                return ResourceManager.GetString("txt_Hours2", resourceCulture);
            }
        }
        
        public static string txt_Increase {
            get {
                return ResourceManager.GetString("txt_Increase", resourceCulture);
            }
        }
        
        public static string txt_Minutes2 {
            get {
                return ResourceManager.GetString("txt_Minutes2", resourceCulture);
            }
        }
        
        public static string txtMap_SpeedDown {
            get {
                return ResourceManager.GetString("txtMap_SpeedDown", resourceCulture);
            }
        }
        
        public static string txtMap_SpeedUp {
            get {
                return ResourceManager.GetString("txtMap_SpeedUp", resourceCulture);
            }
        }
        
        public static string txtEx_NoneTit {
            get {
                return ResourceManager.GetString("txtEx_NoneTit", resourceCulture);
            }
        }
        
        public static string txtAdminPasswordRequest {
            get {
                return ResourceManager.GetString("txtAdminPasswordRequest", resourceCulture);
            }
        }

        public static string txtAccessDeniedTitle {
            get {
                return ResourceManager.GetString("txtAccessDeniedTitle", resourceCulture);
            }
        }

        public static string txtError_AuthenticationFailed {
            get {
                return ResourceManager.GetString("txtError_AuthenticationFailed", resourceCulture);
            }
        }
        
        public static string txtError_AuthenticationFailedMessage {
            get {
                return ResourceManager.GetString("txtError_AuthenticationFailedMessage", resourceCulture);
            }
        }
        
        public static string txtIndoor_HideMapTiles {
            get {
                return ResourceManager.GetString("txtIndoor_HideMapTiles", resourceCulture);
            }
        }
        
        public static string txtIndoor_ShowMapTiles {
            get {
                return ResourceManager.GetString("txtIndoor_ShowMapTiles", resourceCulture);
            }
        }
        
        public static string txtMap_Add2DMap {
            get {
                return ResourceManager.GetString("txtMap_Add2DMap", resourceCulture);
            }
        }
        
        public static string txtMap_Add3DMap {
            get {
                return ResourceManager.GetString("txtMap_Add3DMap", resourceCulture);
            }
        }
        
        public static string txtMap_AddNewLayer {
            get {
                return ResourceManager.GetString("txtMap_AddNewLayer", resourceCulture);
            }
        }
        
        public static string txtMap_CancelConverting {
            get {
                return ResourceManager.GetString("txtMap_CancelConverting", resourceCulture);
            }
        }
        
        public static string txtMap_CreateIndoorContainer {
            get {
                return ResourceManager.GetString("txtMap_CreateIndoorContainer", resourceCulture);
            }
        }
        
        public static string txtMap_Delete3DMap {
            get {
                return ResourceManager.GetString("txtMap_Delete3DMap", resourceCulture);
            }
        }
        
        public static string txtMap_DeleteLayer {
            get {
                return ResourceManager.GetString("txtMap_DeleteLayer", resourceCulture);
            }
        }
        
        public static string txtMap_IndoorLayers {
            get {
                return ResourceManager.GetString("txtMap_IndoorLayers", resourceCulture);
            }
        }
        
        public static string txtMap_Select2D {
            get {
                return ResourceManager.GetString("txtMap_Select2D", resourceCulture);
            }
        }
        
        public static string txtMap_Select2DMap {
            get {
                return ResourceManager.GetString("txtMap_Select2DMap", resourceCulture);
            }
        }
        
        public static string txtMap_Select3D {
            get {
                return ResourceManager.GetString("txtMap_Select3D", resourceCulture);
            }
        }
        
        public static string txtMap_Select3DMap {
            get {
                return ResourceManager.GetString("txtMap_Select3DMap", resourceCulture);
            }
        }
        
        public static string txtMap_SelectTextureFolder {
            get {
                return ResourceManager.GetString("txtMap_SelectTextureFolder", resourceCulture);
            }
        }
        
        public static string txtMap_ShowHideIndex {
            get {
                return ResourceManager.GetString("txtMap_ShowHideIndex", resourceCulture);
            }
        }
        
        public static string txt_ImportExport {
            get {
                return ResourceManager.GetString("txt_ImportExport", resourceCulture);
            }
        }
        
        public static string txtMap_EditIndoorContainer {
            get {
                return ResourceManager.GetString("txtMap_EditIndoorContainer", resourceCulture);
            }
        }
        
        public static string txt_Background {
            get {
                return ResourceManager.GetString("txt_Background", resourceCulture);
            }
        }
        
        public static string txt_ColorIcon {
            get {
                return ResourceManager.GetString("txt_ColorIcon", resourceCulture);
            }
        }
        
        public static string txt_IconColor {
            get {
                return ResourceManager.GetString("txt_IconColor", resourceCulture);
            }
        }
        
        public static string txtMap_HideAllLayers {
            get {
                return ResourceManager.GetString("txtMap_HideAllLayers", resourceCulture);
            }
        }
        
        public static string txtMap_Show2Dmap {
            get {
                return ResourceManager.GetString("txtMap_Show2Dmap", resourceCulture);
            }
        }
        
        public static string txtMap_Show3Dmodel {
            get {
                return ResourceManager.GetString("txtMap_Show3Dmodel", resourceCulture);
            }
        }
        
        public static string txtMap_ShowAllLayers {
            get {
                return ResourceManager.GetString("txtMap_ShowAllLayers", resourceCulture);
            }
        }
        
        public static string txtTree_Model {
            get {
                return ResourceManager.GetString("txtTree_Model", resourceCulture);
            }
        }
        
        public static string txtTree_Sort {
            get {
                return ResourceManager.GetString("txtTree_Sort", resourceCulture);
            }
        }
        
        public static string txtMap_CreateIndoor {
            get {
                return ResourceManager.GetString("txtMap_CreateIndoor", resourceCulture);
            }
        }
        
        public static string txtMap_DeleteContainer {
            get {
                return ResourceManager.GetString("txtMap_DeleteContainer", resourceCulture);
            }
        }
        
        public static string txtMap_DeleteIndoorLayer {
            get {
                return ResourceManager.GetString("txtMap_DeleteIndoorLayer", resourceCulture);
            }
        }
        
        public static string txtMap_Download2D {
            get {
                return ResourceManager.GetString("txtMap_Download2D", resourceCulture);
            }
        }
        
        public static string txtMap_Download3D {
            get {
                return ResourceManager.GetString("txtMap_Download3D", resourceCulture);
            }
        }
        
        public static string txtMap_DownloadMapsForContainer {
            get {
                return ResourceManager.GetString("txtMap_DownloadMapsForContainer", resourceCulture);
            }
        }
        
        public static string txtMap_Indoor {
            get {
                return ResourceManager.GetString("txtMap_Indoor", resourceCulture);
            }
        }
        
        public static string txtMap_PointsCount {
            get {
                return ResourceManager.GetString("txtMap_PointsCount", resourceCulture);
            }
        }
        
        public static string txtMap_PredefinedMapObjects {
            get {
                return ResourceManager.GetString("txtMap_PredefinedMapObjects", resourceCulture);
            }
        }
        
        public static string txtMap_SelectMapProfile {
            get {
                return ResourceManager.GetString("txtMap_SelectMapProfile", resourceCulture);
            }
        }
        
        public static string txtMap_SpecialObjects {
            get {
                return ResourceManager.GetString("txtMap_SpecialObjects", resourceCulture);
            }
        }
        
        public static string txtMap_ErrorDeletingDescription {
            get {
                return ResourceManager.GetString("txtMap_ErrorDeletingDescription", resourceCulture);
            }
        }
        
        public static string txtMap_MapSelectError {
            get {
                return ResourceManager.GetString("txtMap_MapSelectError", resourceCulture);
            }
        }
        
        public static string txtMap_MapSelectErrorDescription {
            get {
                return ResourceManager.GetString("txtMap_MapSelectErrorDescription", resourceCulture);
            }
        }
        
        public static string txtMap_MessageAddIndoorRegion {
            get {
                return ResourceManager.GetString("txtMap_MessageAddIndoorRegion", resourceCulture);
            }
        }
        
        public static string txt_Complete {
            get {
                return ResourceManager.GetString("txt_Complete", resourceCulture);
            }
        }
        
        public static string txt_Discard {
            get {
                return ResourceManager.GetString("txt_Discard", resourceCulture);
            }
        }
        
        public static string txtTM_EnterMessage {
            get {
                return ResourceManager.GetString("txtTM_EnterMessage", resourceCulture);
            }
        }
        
        public static string txtMap_ErrorDownloadingWMS {
            get {
                return ResourceManager.GetString("txtMap_ErrorDownloadingWMS", resourceCulture);
            }
        }
        
        public static string txtMap_IncorrectURL {
            get {
                return ResourceManager.GetString("txtMap_IncorrectURL", resourceCulture);
            }
        }
        
        public static string txtMap_MapWMSSelectNotification {
            get {
                return ResourceManager.GetString("txtMap_MapWMSSelectNotification", resourceCulture);
            }
        }
        
        public static string txtMap_3DMapIsNotFounded {
            get {
                return ResourceManager.GetString("txtMap_3DMapIsNotFounded", resourceCulture);
            }
        }
        
        public static string txtMap_EditingIndoorWarning {
            get {
                return ResourceManager.GetString("txtMap_EditingIndoorWarning", resourceCulture);
            }
        }
        
        public static string txtMap_MapError {
            get {
                return ResourceManager.GetString("txtMap_MapError", resourceCulture);
            }
        }
        
        public static string txtCommand_Indoor_Download2D {
            get {
                return ResourceManager.GetString("txtCommand_Indoor_Download2D", resourceCulture);
            }
        }
        
        public static string txtCommand_Indoor_Download3D {
            get {
                return ResourceManager.GetString("txtCommand_Indoor_Download3D", resourceCulture);
            }
        }
        
        public static string txtCommand_Indoor_DownloadAll {
            get {
                return ResourceManager.GetString("txtCommand_Indoor_DownloadAll", resourceCulture);
            }
        }
        
        public static string txtCommand_Indoor_FindContOnMap {
            get {
                return ResourceManager.GetString("txtCommand_Indoor_FindContOnMap", resourceCulture);
            }
        }
        
        public static string txtCommand_Indoor_FindLayerOnMap {
            get {
                return ResourceManager.GetString("txtCommand_Indoor_FindLayerOnMap", resourceCulture);
            }
        }
        
        public static string txt_ToolTip_Speed {
            get {
                return ResourceManager.GetString("txt_ToolTip_Speed", resourceCulture);
            }
        }
        
        public static string txt_ToolTip_Altitude {
            get {
                return ResourceManager.GetString("txt_ToolTip_Altitude", resourceCulture);
            }
        }
        
        public static string txt_ToolTip_Latitude {
            get {
                return ResourceManager.GetString("txt_ToolTip_Latitude", resourceCulture);
            }
        }
        
        public static string txt_ToolTip_Longitude {
            get {
                return ResourceManager.GetString("txt_ToolTip_Longitude", resourceCulture);
            }
        }
        
        public static string txt_ToolTip_Radio {
            get {
                return ResourceManager.GetString("txt_ToolTip_Radio", resourceCulture);
            }
        }
        
        public static string txt_ToolTip_SpeedType {
            get {
                return ResourceManager.GetString("txt_ToolTip_SpeedType", resourceCulture);
            }
        }
        
        public static string txt_ToolTip_RadioState1 {
            get {
                return ResourceManager.GetString("txt_ToolTip_RadioState1", resourceCulture);
            }
        }
        
        public static string txt_ToolTip_RadioState2 {
            get {
                return ResourceManager.GetString("txt_ToolTip_RadioState2", resourceCulture);
            }
        }
        
        public static string txt_ToolTip_RadioState4 {
            get {
                return ResourceManager.GetString("txt_ToolTip_RadioState4", resourceCulture);
            }
        }
        
        public static string txt_ToolTip_RadioState8 {
            get {
                return ResourceManager.GetString("txt_ToolTip_RadioState8", resourceCulture);
            }
        }
        
        public static string txtMW_You {
            get {
                return ResourceManager.GetString("txtMW_You", resourceCulture);
            }
        }
        
        public static string txtMW_FoundMessages {
            get {
                return ResourceManager.GetString("txtMW_FoundMessages", resourceCulture);
            }
        }
        
        public static string txtMW_NoMessagesFound {
            get {
                return ResourceManager.GetString("txtMW_NoMessagesFound", resourceCulture);
            }
        }
        
        public static string txtMW_SearchFor {
            get {
                return ResourceManager.GetString("txtMW_SearchFor", resourceCulture);
            }
        }
        
        public static string txtMW_SearchIn {
            get {
                return ResourceManager.GetString("txtMW_SearchIn", resourceCulture);
            }
        }
        
        public static string txt_ToolTip_GNSS {
            get {
                return ResourceManager.GetString("txt_ToolTip_GNSS", resourceCulture);
            }
        }
        
        public static string txt_ToolTip_Battery {
            get {
                return ResourceManager.GetString("txt_ToolTip_Battery", resourceCulture);
            }
        }

        public static string txt_ToolTip_ActiveGroup {
            get {
                return ResourceManager.GetString("txt_ToolTip_ActiveGroup", resourceCulture);
            }
        }
        
        public static string txt_ToolTip_RadioID {
            get {
                return ResourceManager.GetString("txt_ToolTip_RadioID", resourceCulture);
            }
        }
        
        public static string txtTelephonyGroup {
            get {
                return ResourceManager.GetString("txtTelephonyGroup", resourceCulture);
            }
        }
        
        public static string txt_ToolTip_SystemType {
            get {
                return ResourceManager.GetString("txt_ToolTip_SystemType", resourceCulture);
            }
        }
        
        public static string txt_ToolTip_Unknown {
            get {
                return ResourceManager.GetString("txt_ToolTip_Unknown", resourceCulture);
            }
        }
        
        public static string txt_ToolTip_Description {
            get {
                return ResourceManager.GetString("txt_ToolTip_Description", resourceCulture);
            }
        }
        
        public static string txtTree_Other {
            get {
                return ResourceManager.GetString("txtTree_Other", resourceCulture);
            }
        }
        
        public static string txtSetQuickCommands {
            get {
                return ResourceManager.GetString("txtSetQuickCommands", resourceCulture);
            }
        }
        
        public static string txtAddNewCommand {
            get {
                return ResourceManager.GetString("txtAddNewCommand", resourceCulture);
            }
        }
        
        public static string txtCommand {
            get {
                return ResourceManager.GetString("txtCommand", resourceCulture);
            }
        }
        
        public static string txtDeleteCommand {
            get {
                return ResourceManager.GetString("txtDeleteCommand", resourceCulture);
            }
        }
        
        public static string txtEditCommand {
            get {
                return ResourceManager.GetString("txtEditCommand", resourceCulture);
            }
        }
        
        public static string txtName {
            get {
                return ResourceManager.GetString("txtName", resourceCulture);
            }
        }
        
        public static string txtCommandName {
            get {
                return ResourceManager.GetString("txtCommandName", resourceCulture);
            }
        }
        
        public static string txtCommandType {
            get {
                return ResourceManager.GetString("txtCommandType", resourceCulture);
            }
        }
        
        public static string txtSetCommandName {
            get {
                return ResourceManager.GetString("txtSetCommandName", resourceCulture);
            }
        }
        
        public static string txtDeleteCommandQuestion {
            get {
                return ResourceManager.GetString("txtDeleteCommandQuestion", resourceCulture);
            }
        }
        
        public static string txtDeleteSelectedCommandsQuestion {
            get {
                return ResourceManager.GetString("txtDeleteSelectedCommandsQuestion", resourceCulture);
            }
        }
        
        public static string txtMessage {
            get {
                return ResourceManager.GetString("txtMessage", resourceCulture);
            }
        }
        
        public static string txt_ToolTip_DetectedDevices {
            get {
                return ResourceManager.GetString("txt_ToolTip_DetectedDevices", resourceCulture);
            }
        }
        
        public static string txt_ToolTip_LastDetection {
            get {
                return ResourceManager.GetString("txt_ToolTip_LastDetection", resourceCulture);
            }
        }
        
        public static string txt_ToolTip_None {
            get {
                return ResourceManager.GetString("txt_ToolTip_None", resourceCulture);
            }
        }
        
        public static string txt_ToolTip_QtyOfDetectedDevices {
            get {
                return ResourceManager.GetString("txt_ToolTip_QtyOfDetectedDevices", resourceCulture);
            }
        }
        
        public static string txtRecipient {
            get {
                return ResourceManager.GetString("txtRecipient", resourceCulture);
            }
        }
        
        public static string txtErrorCommandTextMessage {
            get {
                return ResourceManager.GetString("txtErrorCommandTextMessage", resourceCulture);
            }
        }
        
        public static string txtSendCallAlert {
            get {
                return ResourceManager.GetString("txtSendCallAlert", resourceCulture);
            }
        }
        
        public static string txtSendCustomEvent {
            get {
                return ResourceManager.GetString("txtSendCustomEvent", resourceCulture);
            }
        }
        
        public static string txtSendMasterIOCommand {
            get {
                return ResourceManager.GetString("txtSendMasterIOCommand", resourceCulture);
            }
        }
        
        public static string txtSetCommandType {
            get {
                return ResourceManager.GetString("txtSetCommandType", resourceCulture);
            }
        }
        
        public static string txt_ToolTip_Objects {
            get {
                return ResourceManager.GetString("txt_ToolTip_Objects", resourceCulture);
            }
        }
        
        public static string txtGroup {
            get {
                return ResourceManager.GetString("txtGroup", resourceCulture);
            }
        }
        
        public static string txtAddNewRadioGroup {
            get {
                return ResourceManager.GetString("txtAddNewRadioGroup", resourceCulture);
            }
        }
        
        public static string txtDeleteRadioGroup {
            get {
                return ResourceManager.GetString("txtDeleteRadioGroup", resourceCulture);
            }
        }
        
        public static string txtDeleteRadioGroupQuestion {
            get {
                return ResourceManager.GetString("txtDeleteRadioGroupQuestion", resourceCulture);
            }
        }
        
        public static string txtDeleteRadioGroupsQuestion {
            get {
                return ResourceManager.GetString("txtDeleteRadioGroupsQuestion", resourceCulture);
            }
        }
        
        public static string txtQuickCommandsPanel {
            get {
                return ResourceManager.GetString("txtQuickCommandsPanel", resourceCulture);
            }
        }
        
        public static string txtShowAll {
            get {
                return ResourceManager.GetString("txtShowAll", resourceCulture);
            }
        }
        
        public static string txtShowSelected {
            get {
                return ResourceManager.GetString("txtShowSelected", resourceCulture);
            }
        }

        public static string txtRadioGroupNull {
            get {
                return ResourceManager.GetString("txtRadioGroupNull", resourceCulture);
            }
        }
        
        public static string txtRadioGroupEmpty {
            get {
                return ResourceManager.GetString("txtRadioGroupEmpty", resourceCulture);
            }
        }
        
        public static string txtNotSet {
            get {
                return ResourceManager.GetString("txtNotSet", resourceCulture);
            }
        }
        
        public static string txtNotSetSystem {
            get {
                return ResourceManager.GetString("txtNotSetSystem", resourceCulture);
            }
        }
        
        public static string txtNotSetGroup {
            get {
                return ResourceManager.GetString("txtNotSetGroup", resourceCulture);
            }
        }
        
        public static string txtNotIsCheckDevices {
            get {
                return ResourceManager.GetString("txtNotIsCheckDevices", resourceCulture);
            }
        }
        
        public static string txtDefault {
            get {
                return ResourceManager.GetString("txtDefault", resourceCulture);
            }
        }
        
        public static string txtTimeFormat {
            get {
                return ResourceManager.GetString("txtTimeFormat", resourceCulture);
            }
        }
        
        public static string txtWgtClock {
            get {
                return ResourceManager.GetString("txtWgtClock", resourceCulture);
            }
        }
        
        public static string txtButtonsWidth {
            get {
                return ResourceManager.GetString("txtButtonsWidth", resourceCulture);
            }
        }
        
        public static string txtButtonsHeight {
            get {
                return ResourceManager.GetString("txtButtonsHeight", resourceCulture);
            }
        }
        
        public static string txtExecuteCommand {
            get {
                return ResourceManager.GetString("txtExecuteCommand", resourceCulture);
            }
        }
        
        public static string txt_ToolTip_Events {
            get {
                return ResourceManager.GetString("txt_ToolTip_Events", resourceCulture);
            }
        }
        
        public static string txt_ToolTip_RadioName {
            get {
                return ResourceManager.GetString("txt_ToolTip_RadioName", resourceCulture);
            }
        }

        public static string txt_ToolTip_StopTime {
            get {
                return ResourceManager.GetString("txt_ToolTip_StopTime", resourceCulture);
            }
        }
        
        public static string txtPhonePatternLegendRow1 {
            get {
                return ResourceManager.GetString("txtPhonePatternLegendRow1", resourceCulture);
            }
        }
        
        public static string txtPhonePatternLegendRow2 {
            get {
                return ResourceManager.GetString("txtPhonePatternLegendRow2", resourceCulture);
            }
        }
        
        public static string txtPhonePatternLegendRow3 {
            get {
                return ResourceManager.GetString("txtPhonePatternLegendRow3", resourceCulture);
            }
        }
        
        public static string txtPhonePatternLegendRow4 {
            get {
                return ResourceManager.GetString("txtPhonePatternLegendRow4", resourceCulture);
            }
        }
        
        public static string txtFile_RestrictionFileSize {
            get {
                return ResourceManager.GetString("txtFile_RestrictionFileSize", resourceCulture);
            }
        }
        
        public static string txt_LayoutStyle {
            get {
                return ResourceManager.GetString("txt_LayoutStyle", resourceCulture);
            }
        }
        
        public static string txt_NextPage {
            get {
                return ResourceManager.GetString("txt_NextPage", resourceCulture);
            }
        }
        
        public static string txt_OpenDocument {
            get {
                return ResourceManager.GetString("txt_OpenDocument", resourceCulture);
            }
        }
        
        public static string txt_PreviousPage {
            get {
                return ResourceManager.GetString("txt_PreviousPage", resourceCulture);
            }
        }
        
        public static string txt_SelectZoom {
            get {
                return ResourceManager.GetString("txt_SelectZoom", resourceCulture);
            }
        }
        
        public static string txtFilter_ShowPhoneContacts {
            get {
                return ResourceManager.GetString("txtFilter_ShowPhoneContacts", resourceCulture);
            }
        }
        
        public static string txtFilter_ShowPhones {
            get {
                return ResourceManager.GetString("txtFilter_ShowPhones", resourceCulture);
            }
        }
        
        public static string txtTree_PhoneContacts {
            get {
                return ResourceManager.GetString("txtTree_PhoneContacts", resourceCulture);
            }
        }
        
        public static string txtTree_PhoneUsers {
            get {
                return ResourceManager.GetString("txtTree_PhoneUsers", resourceCulture);
            }
        }
        
        public static string txtTree_ModelPhoneContacts {
            get {
                return ResourceManager.GetString("txtTree_ModelPhoneContacts", resourceCulture);
            }
        }
        
        public static string txtTree_Attention_NodesLimit {
            get {
                return ResourceManager.GetString("txtTree_Attention_NodesLimit", resourceCulture);
            }
        }
        
        public static string txtMap_AddBeacon {
            get {
                return ResourceManager.GetString("txtMap_AddBeacon", resourceCulture);
            }
        }
        
        public static string txtBulkDownload_DownloadStatus {
            get {
                return ResourceManager.GetString("txtBulkDownload_DownloadStatus", resourceCulture);
            }
        }
        
        public static string txtBtn_Exit {
            get {
                return ResourceManager.GetString("txtBtn_Exit", resourceCulture);
            }
        }
        
        public static string txt_Notifications {
            get {
                return ResourceManager.GetString("txt_Notifications", resourceCulture);
            }
        }
        
        public static string txtMap_TrackPoints {
            get {
                return ResourceManager.GetString("txtMap_TrackPoints", resourceCulture);
            }
        }
        
        public static string txtTree_All {
            get {
                return ResourceManager.GetString("txtTree_All", resourceCulture);
            }
        }
        
        public static string txtAbout_NeverInIhisSession {
            get {
                return ResourceManager.GetString("txtAbout_NeverInIhisSession", resourceCulture);
            }
        }
        
        public static string txtWgt_MultipleSetter {
            get {
                return ResourceManager.GetString("txtWgt_MultipleSetter", resourceCulture);
            }
        }
        
        public static string txtSETT_GENERAL_ShowWaveIndicator {
            get {
                return ResourceManager.GetString("txtSETT_GENERAL_ShowWaveIndicator", resourceCulture);
            }
        }
        
        public static string txt_Redirect {
            get {
                return ResourceManager.GetString("txt_Redirect", resourceCulture);
            }
        }
        
        public static string txt_Reject {
            get {
                return ResourceManager.GetString("txt_Reject", resourceCulture);
            }
        }
        
        public static string txtMap_DeletingBuildingError {
            get {
                return ResourceManager.GetString("txtMap_DeletingBuildingError", resourceCulture);
            }
        }
        
        public static string txtMap_DeletingLastLayerError {
            get {
                return ResourceManager.GetString("txtMap_DeletingLastLayerError", resourceCulture);
            }
        }
        
        public static string txtMap_DeletingLayerQuestion {
            get {
                return ResourceManager.GetString("txtMap_DeletingLayerQuestion", resourceCulture);
            }
        }
        
        public static string txtCommandCompleted {
            get {
                return ResourceManager.GetString("txtCommandCompleted", resourceCulture);
            }
        }
        
        public static string txtCommandFailed {
            get {
                return ResourceManager.GetString("txtCommandFailed", resourceCulture);
            }
        }
        
        public static string txtCommandName2 {
            get {
                return ResourceManager.GetString("txtCommandName2", resourceCulture);
            }
        }
        
        public static string txtQC_ExecuteCommandQuestion {
            get {
                return ResourceManager.GetString("txtQC_ExecuteCommandQuestion", resourceCulture);
            }
        }
        
        public static string String1 {
            get {
                return ResourceManager.GetString("String1", resourceCulture);
            }
        }
        
        public static string txtMap_NewProfile {
            get {
                return ResourceManager.GetString("txtMap_NewProfile", resourceCulture);
            }
        }
        
        public static string txtMap_ManageProfiles {
            get {
                return ResourceManager.GetString("txtMap_ManageProfiles", resourceCulture);
            }
        }
        
        public static string txtMap_Regions {
            get {
                return ResourceManager.GetString("txtMap_Regions", resourceCulture);
            }
        }
        
        public static string txt_DefaultBookmark {
            get {
                return ResourceManager.GetString("txt_DefaultBookmark", resourceCulture);
            }
        }
        
        public static string txt_Polygonal {
            get {
                return ResourceManager.GetString("txt_Polygonal", resourceCulture);
            }
        }
        
        public static string txt_Circular {
            get {
                return ResourceManager.GetString("txt_Circular", resourceCulture);
            }
        }
        
        public static string txt_DefaultView {
            get {
                return ResourceManager.GetString("txt_DefaultView", resourceCulture);
            }
        }
        
        public static string txt_CustomMapObjects {
            get {
                return ResourceManager.GetString("txt_CustomMapObjects", resourceCulture);
            }
        }
        
        public static string txtError_EmptyName {
            get {
                return ResourceManager.GetString("txtError_EmptyName", resourceCulture);
            }
        }
        
        public static string txtSETT_CacheFolderErr {
            get {
                return ResourceManager.GetString("txtSETT_CacheFolderErr", resourceCulture);
            }
        }
        
        public static string txtSETT_ConnectingErr {
            get {
                return ResourceManager.GetString("txtSETT_ConnectingErr", resourceCulture);
            }
        }
        
        public static string txtSETT_ConnectinToServerErr {
            get {
                return ResourceManager.GetString("txtSETT_ConnectinToServerErr", resourceCulture);
            }
        }
        
        public static string txtTEL_IsCircleView {
            get {
                return ResourceManager.GetString("txtTEL_IsCircleView", resourceCulture);
            }
        }
        
        public static string txt_Description {
            get {
                return ResourceManager.GetString("txt_Description", resourceCulture);
            }
        }
        
        public static string txt_Name {
            get {
                return ResourceManager.GetString("txt_Name", resourceCulture);
            }
        }

        public static string txt_Name2 {
            get {
                return ResourceManager.GetString("txt_Name2", resourceCulture);
            }
        }
        
        public static string txt_ErrorTilesDays {
            get {
                return ResourceManager.GetString("txt_ErrorTilesDays", resourceCulture);
            }
        }
        
        public static string txtError_Ruler {
            get {
                return ResourceManager.GetString("txtError_Ruler", resourceCulture);
            }
        }
        
        public static string txt_FinishEditing {
            get {
                return ResourceManager.GetString("txt_FinishEditing", resourceCulture);
            }
        }
        
        public static string txtMap_Nautical {
            get {
                return ResourceManager.GetString("txtMap_Nautical", resourceCulture);
            }
        }
        
        public static string txtMap_ManageViews {
            get {
                return ResourceManager.GetString("txtMap_ManageViews", resourceCulture);
            }
        }
        
        internal static System.Collections.Generic.List<System.Globalization.CultureInfo> GetInstalledCultures() {
            return GALVETIX.Localization.LocalizationStorage.GetInstalledCultures(localizationFileTemplate);
        }
    }
}
