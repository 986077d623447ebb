/*
 * Declares a contract made only of read-only string properties, so consuming code can ask an
 * implementing object for each text value by member name without knowing where the value comes
 * from. Nothing here stores or computes a string: every value is produced by whatever class
 * implements the interface. Adding a member forces every implementer to add a matching getter
 * before it compiles. Renaming or removing a member breaks every caller that uses the old name.
 */
namespace GALVETIX.Map.Wpf.Properties {

    /// <summary>
    /// The attribute only records a tool name and a version string as metadata. It adds no
    /// behaviour at run time and places no constraint on how an implementer produces the values.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("LocalizationTool2.LocalizationCore", "1.0.0.0")]
    public interface IResources_DO {

        /// <summary>
        /// Each member is a get-only property with no setter, so code typed against this interface
        /// can read the text but never assign it. Any change of value has to happen inside the
        /// implementing class. An implementer may also implement members explicitly, in which case
        /// they are reachable only through a reference of this interface type.
        /// </summary>
        string txtCancel { get; }

        /// <summary>
        /// The declaration fixes only the type, not the content. Nothing stops an implementer from
        /// returning null or an empty string, so callers that format or display the value have to
        /// handle either case themselves. The interface also does not promise that two reads of the
        /// same member return the same string.
        /// </summary>
        string txtRequestMapTileColon { get; }

        string txtThunderforestAPIKeysColon { get; }

        string txtBaiduAPIKeysColon { get; }

        string txtGoogleAPIKeysColon { get; }

        string txtYandexAPIKeysColon { get; }

        string txtBingMapsKeysColon { get; }

        string txt_days { get; }

        string txtMapConfiguration { get; }

        string txt_Test { get; }

        string txtBulkLoad_ButtonClose { get; }

        string txtBulkLoad_ButtonStart { get; }

        string txtBulkLoad_ButtonStop { get; }

        string txtBulkLoad_ExpireTilesDays { get; }

        string txtBulkLoad_Progress { get; }

        string txtBulkLoad_RedownloadAllTiles { get; }

        string txtBulkLoad_Region { get; }

        string txtBulkLoad_ReportText { get; }

        string txtBulkLoad_ShowPreview { get; }

        string txtBulkLoad_ShowProgress { get; }

        string txtBulkLoad_StopDownloading { get; }

        string txtBulkLoad_Title { get; }

        string txtBulkLoad_Zoom { get; }

        string txtDownloadProcessAlreadyRunning { get; }

        string txtOfflineMapDoesNotSupportDownloading { get; }

        /// <summary>
        /// The name is part of the contract exactly as written. Callers and implementers must use
        /// this spelling, suffix included, for the member to bind.
        /// </summary>
        string txtIllegalSymbilsInFolderName_VVV { get; }

        string txtTooLongDirectoryName { get; }

        string txtCannotCreateDirectory { get; }

        string txtBulkLoad_Failed { get; }

        string txtBulkLoad_InLocalCache { get; }

        string txtBulkLoad_LoadedFromWeb { get; }

        string txtBulkLoad_LoadedLevel { get; }

        string txtBulkLoad_Status { get; }

        string txtBulkLoad_TilesToDownload { get; }

        string txtBulkLoad_UpdatedFromWeb { get; }

        string txtBulkLoad_ZoomLevel { get; }

        string txtVR_CallTypes { get; }

        string txtVR_COLUMN_Date { get; }

        string txtVR_COLUMN_Details { get; }

        string txtVR_COLUMN_Dispatchers { get; }

        string txtVR_COLUMN_GroupName { get; }

        string txtVR_COLUMN_LogicalGroupName { get; }

        string txtVR_COLUMN_Members { get; }

        string txtVR_COLUMN_Message { get; }

        string txtVR_COLUMN_Note { get; }

        string txtVR_COLUMN_RadioSystem { get; }

        string txtVR_COLUMN_Recipient { get; }

        string txtVR_COLUMN_Sender { get; }

        string txtVR_COLUMN_System { get; }

        string txtVR_COLUMN_Type { get; }

        string txtVR_DataNotAvailable { get; }

        string txtVR_ENUM_BroadcastCall { get; }

        string txtVR_ENUM_EmergencyCall { get; }

        string txtVR_ENUM_FixedInterval { get; }

        string txtVR_ENUM_GroupCall { get; }

        string txtVR_ENUM_IntercomCall { get; }

        string txtVR_ENUM_Last24Hours { get; }

        string txtVR_ENUM_Last30Days { get; }

        string txtVR_ENUM_Last4Hours { get; }

        string txtVR_ENUM_Last7Days { get; }

        string txtVR_ENUM_LastHour { get; }

        string txtVR_ENUM_PhoneCall { get; }

        string txtVR_ENUM_PredefinedValues { get; }

        string txtVR_ENUM_PreviousMounth { get; }

        string txtVR_ENUM_PreviousWeek { get; }

        string txtVR_ENUM_PreviousYear { get; }

        string txtVR_ENUM_PrivateCall { get; }

        string txtVR_ENUM_RemoteMonitor { get; }

        string txtVR_ENUM_Since { get; }

        string txtVR_ENUM_ThisMounth { get; }

        string txtVR_ENUM_ThisWeek { get; }

        string txtVR_ENUM_ThisYear { get; }

        string txtVR_ENUM_Today { get; }

        string txtVR_ENUM_Yesterday { get; }

        string txtVR_FilterByDateHigh { get; }

        string txtVR_FilterByObjectsHigh { get; }

        string txtVR_From { get; }

        string txtVR_Groups { get; }

        string txtVR_HideEmptyAudio { get; }

        string txtVR_Information { get; }

        string txtVR_INFO_DownloadCanceled { get; }

        string txtVR_INFO_DownloadFileResult { get; }

        string txtVR_INFO_DownloadFinishedError { get; }

        string txtVR_INFO_DownloadFinishedSuccess { get; }

        string txtVR_INFO_TaskDownloadFiles { get; }

        string txtVR_Members { get; }

        string txtVR_MembersColon { get; }

        string txtVR_MENU_Save { get; }

        string txtVR_MENU_SaveInOneFile { get; }

        string txtVR_MESS_NoDataAvailableForReport { get; }

        string txtVR_MESS_NoDataForDisplayDot { get; }

        string txtVR_Reset { get; }

        string txt_Search { get; }

        string txtVR_Systems { get; }

        string txtVR_To { get; }

        string txtVR_TT_AllowGrouping { get; }

        string txtVR_TT_DefaultView { get; }

        string txtVR_TT_Play { get; }

        string txtVR_TT_Print { get; }

        string txtVR_TT_Save { get; }

        string txt_TT_Calendar { get; }

        string txtVR_All { get; }

        string txtVR_Administrator { get; }

        string txtVR_DropColumns { get; }

        string txtStop { get; }

        string txtTryReconnect { get; }

        string txtVR_Error_InvalidDate { get; }

        string txtVR_RowsCount { get; }

        string txtEx_DownloadingError { get; }

        string txtEx_ErrorTit { get; }

        string txtEx_InformationTit { get; }

        string txtEx_InvalidQuery { get; }

        string txtEx_PlayingFileError { get; }

        string txtEx_QuestionTit { get; }

        string txtEx_RecconnectCanceling { get; }

        string txtEx_SavingFileError { get; }

        string txtEx_WarningTit { get; }

        /// <summary>
        /// This member is separate from txtCancel, txtBtnCancel and txtMap_Cancel. An implementer
        /// must supply each one, and each caller gets the value of the member it names, so these
        /// values are not tied to one another.
        /// </summary>
        string txtBut_Cancel { get; }

        string txtCSV_ERROR_CallsignEmpty { get; }

        string txtCSV_ERROR_GroupId0 { get; }

        string txtCSV_ERROR_GroupIdDuplicated { get; }

        string txtCSV_ERROR_GroupIdMinus { get; }

        string txtCSV_ERROR_GroupNameEmpty { get; }

        string txtCSV_ERROR_IncorrenctFormat { get; }

        string txtCSV_ERROR_MdcIdMinus { get; }

        string txtCSV_ERROR_RadioId0 { get; }

        string txtCSV_ERROR_RadioIdDuplicated { get; }

        string txtCSV_ERROR_RadioIdMinus { get; }

        string txtSETT_DgCallsign { get; }

        string txtSETT_DgGroupID { get; }

        string txtSETT_DgGroupName { get; }

        string txtSETT_DgImportErrorMessage { get; }

        string txtSETT_DgImportErrorRow { get; }

        string txtSETT_DgMdcID { get; }

        string txtSETT_DgRadioID { get; }

        string txtSETT_ExportToCsv { get; }

        string txtSETT_GroupDescription1 { get; }

        string txtSETT_GroupID1 { get; }

        string txtSETT_GroupName1 { get; }

        string txtSETT_Groups { get; }

        string txtSETT_GroupsIdFrom { get; }

        string txtSETT_GroupsIdTo { get; }

        string txtSETT_ImportErrorMainText { get; }

        string txtSETT_ImportFromCsv { get; }

        string txtSETT_IMPORT_Apply { get; }

        string txtSETT_IMPORT_ApplyToAll { get; }

        string txtSETT_IMPORT_ConflictCounts { get; }

        string txtSETT_IMPORT_GroupConflict { get; }

        string txtSETT_IMPORT_RadioConflict { get; }

        string txtSETT_IMPORT_Skip { get; }

        string txtSETT_IMPORT_SkipAll { get; }

        string txtSETT_Localization { get; }

        string txtSETT_MdcID1 { get; }

        string txtSETT_TitAddGroupsRange { get; }

        string txtSETT_TitAddNewGroup { get; }

        string txtSETT_TitAddNewRadio { get; }

        string txtSETT_TitAddRadiosRange { get; }

        string txtSETT_TitCsvImportConflicts { get; }

        string txtSETT_TitCsvImportErrors { get; }

        string txtSETT_TitEditGroup { get; }

        string txtSETT_TitEditRadio { get; }

        string txtSETT_TtAddGroupsRange { get; }

        string txtSETT_TtAddNewGroup { get; }

        string txtSETT_TtAddNewRadio { get; }

        string txtSETT_TtAddRadiosRange { get; }

        string txtSETT_TtDeleteGroup { get; }

        string txtSETT_TtDeleteRadio { get; }

        string txtSETT_TtEditGroup { get; }

        string txtSETT_TtEditRadio { get; }

        string txtSETT_TtImportExportGroups { get; }

        string txtSETT_TtImportExportRadios { get; }

        string txtBut_Close { get; }

        /// <summary>
        /// Changing the spelling of a member such as this one changes the contract. Every
        /// implementer and every caller must be updated together. Any code that looks the member up
        /// by a string name instead of a compiled reference is not checked by the compiler and
        /// would fail only when it runs.
        /// </summary>
        string txtVR_Error_MaxGroupNameLenghtMess { get; }

        string txtVR_Error_MaxNoteLenght { get; }

        string txtVR_Error_MaxNoteLenghtMess { get; }

        string txtVR_Error_MaxRadioNameLenghtMess { get; }

        string txtVR_Error_GroupNameEmpty { get; }

        string txtVR_Error_MaxGroupDescriptionLenghtMess { get; }

        string Warning_MapWayDistancePoints { get; }

        string txtBtnCancel { get; }

        string txtBtnNo { get; }

        string txtBtnOk { get; }

        string txtBtnYes { get; }

        string txtCOMMAND_SendCallAlert { get; }

        string txtCOMMAND_SendCallAlertText { get; }

        string txtDIALOGS_Accept { get; }

        string txtDIALOGS_AddToQueue { get; }

        string txtDIALOGS_CallAlertReceived { get; }

        string txtDIALOGS_CallRequestTit { get; }

        string txtDIALOGS_Reject { get; }

        string txtDIALOGS_RttReceived { get; }

        string txtSETT_General { get; }

        string txtSETT_GENERAL_CenterScreen { get; }

        string txtSETT_GENERAL_ConsoleSettings { get; }

        string txtSETT_GENERAL_Default { get; }

        string txtSETT_GENERAL_FullScreen { get; }

        string txtSETT_GENERAL_Language { get; }

        string txtSETT_GENERAL_RenderMode { get; }

        string txtSETT_GENERAL_SoftwareRendering { get; }

        string txtSETT_GENERAL_StartUpLocation { get; }

        string txtVR_TT_Pause { get; }

        string txtWPH_px { get; }

        string txtVR_TT_Clear { get; }

        string txtVR_TT_Reload { get; }

        string txtVR_RecentActivity { get; }

        string txtSETT_GENERAL_Dispatch { get; }

        string txtSETT_GENERAL_NormalMode { get; }

        string txtSETT_GENERAL_TiproMode { get; }

        string txtSETT_GENERAL_VoiceDispatchMode { get; }

        string txtTestTool { get; }

        string txtSETT_TitAddNewCamera { get; }

        string txtSETT_TitEditCamera { get; }

        string txtVR_Error_CameraNameEmpty { get; }

        string txtVR_Error_MaxCameraNameLenghtMess { get; }

        string txtVR_Error_MaxDescriptionLenghtMess { get; }

        string txtVR_Error_MaxPasswordLenghtMess { get; }

        string txtVR_Error_MaxUriLenghtMess { get; }

        string txtVR_Error_MaxUserNameLenghtMess { get; }

        string txtVR_Error_PasswordEmpty { get; }

        string txtVR_Error_UriEmpty { get; }

        string txtVR_Error_UserNameEmpty { get; }

        string txtSETT_GENERAL_StartUpAutoConnect { get; }

        string txtEx_ConnectionError { get; }

        string txtOne_filter_AllFiles { get; }

        string txtOne_Map_Main { get; }

        string txtOne_RecordsCount { get; }

        string txtCon_Empty_Address { get; }

        string txtCon_Empty_Login { get; }

        string txtBtn_CopyTo { get; }

        string txtBtn_SaveLogs { get; }

        string txt_About { get; }

        string txt_Contacts { get; }

        string txt_Licenses { get; }

        string txt_Support { get; }

        string txt_Server { get; }

        string txtTabs_ImportQuestion { get; }

        string txtWgt_ElementHeight { get; }

        string txtWgt_ElementWidth { get; }

        string txtWgt_TextColor { get; }

        string txtWgt_ViewType { get; }

        string txtWgt_Image { get; }

        string txtWgt_MapWidget { get; }

        string txtWgt_Slider { get; }

        string txtWgt_Text { get; }

        string txtWgt_ToggleAlarmButton { get; }

        string txtWgt_ToggleButton { get; }

        string txtWgt_ToggleButtonwithLabel { get; }

        string txtWgt_ToggleRelayButton { get; }

        string txtWgt_StandartView { get; }

        string txtInfo_Import_TagNotFound { get; }

        string txt_Zoom { get; }

        string txtWgt_None { get; }

        string txtWgt_Turnbackafter { get; }

        string txtWgt_Turnbackselection { get; }

        string txtGrid_CustomAudioSettings { get; }

        string txtGrid_NameAudioSettings { get; }

        string txtVR_Error_NameNotUnique { get; }

        string txtAbout_License { get; }

        string txtAbout_que { get; }

        string txtAbout_sup { get; }

        string txtAbout_Version { get; }

        string txt_Copy { get; }

        string txt_Cut { get; }

        string txt_Paste { get; }

        string txt_TEL_ScadaErr { get; }

        string txt_TEL_ScadaSourceCode { get; }

        string txt_TEL_ScadaVars { get; }

        string txtSETT_MapCache { get; }

        string txtSETT_MapCustomURL { get; }

        /// <summary>
        /// The capital T sets this name apart from the txtSETT_ members around it. C# member names
        /// are case-sensitive, so this exact casing is the one callers and implementers must use.
        /// </summary>
        string TxtSETT_MapDays { get; }

        string txtSETT_MapExpireTiles { get; }

        string txtSETT_MapGroupIcons { get; }

        string txtSETT_MapHideNames { get; }

        string txtSETT_MapKey { get; }

        string txtSETT_MapOfflineName { get; }

        string txtSETT_MapShowObject { get; }

        string txtSETT_MapShowRadio { get; }

        string txtSETT_MapTileSource { get; }

        string txtSETT_MapOnce { get; }

        string txtMap_Advanced { get; }

        string txtMap_DisableRadio { get; }

        string txtMap_EnableRadio { get; }

        string txtMap_FindGoogleEarth { get; }

        string txtMap_FindOnMap { get; }

        string txtMap_HotKeyPrivateCall { get; }

        string txtMap_InNetwork { get; }

        string txtMap_Monitoring { get; }

        string txtMap_MonitoringOnOff { get; }

        string txtMap_PrivateCall { get; }

        string txtMap_RemoteMonitor { get; }

        string txtMap_RequestLocation { get; }

        string txtMap_RequestToTalk { get; }

        string txtMap_ResetGPSTrigger { get; }

        string txtMap_SendAudioRecord { get; }

        string txtMap_SendCoordinatesTo { get; }

        string txtMap_SendMessage { get; }

        string txtMap_SetLocation { get; }

        string txtMap_ShowRoute { get; }

        string txtMap_ShowRouteGoogleEarth { get; }

        string txtMap_PropertiesObject { get; }

        string txtMap_SetCoordLocationObject { get; }

        string txtMap_SetLocationObject { get; }

        string txtMap_SetMapLocationObject { get; }

        string txtTree_Beacons { get; }

        string txtTree_IntercomGroups { get; }

        string txtTree_LogicalGroups { get; }

        string txtTree_MapObjects { get; }

        string txtTree_MapRegions { get; }

        string txtTree_MapRoutes { get; }

        string txtTree_Offline { get; }

        string txtTree_OnlineDispatchers { get; }

        string txtTree_OnlineGPSFixed { get; }

        string txtTree_OnlineIndoor { get; }

        string txtTree_OnlineNoGPS { get; }

        string txtTree_RadioGroups { get; }

        string txtTree_IndoorLayerContainers { get; }

        string txtMap_DeleteMapObject { get; }

        string txtMap_DisconnectDispatcher { get; }

        string txtMap_MuteDispatcher { get; }

        string txtMap_PropertiesBeacon { get; }

        string txtMap_RemoveBeaconFromMap { get; }

        string txtMap_DeviceonMap { get; }

        string txtMap_ObjectonMap { get; }

        string txtMap_BookmarkDeleteAllBookmarks { get; }

        string txtMap_BookmarkDeleteBookmark { get; }

        string txtMap_BookmarkHome { get; }

        string txtMap_BookmarkSave { get; }

        string txtMap_ProfileShowAllTiles { get; }

        string txtMap_ProfileShowBeacon { get; }

        string txtMap_ProfileShowMapObj { get; }

        string txtMap_ProfileShowRadio { get; }

        string txtMap_ProfileCursorLocationPosition { get; }

        string txtMap_ProfileMainMapSettings { get; }

        string txtMap_ProfileMainSettingsMapObj { get; }

        string txtMap_ProfileMeasurementSystem { get; }

        string txtMap_ProfileShowBorders { get; }

        string txtMap_ProfileShowGlobeGrid { get; }

        string txtMap_ProfileShowRuler { get; }

        string txtMap_ProfileShowZoomLevel { get; }

        string txtBM_Error_NameNotUnique { get; }

        string txtSETT_MESS_Error_BookmarkRegistering { get; }

        string txtMap_CacheAnalyzer { get; }

        string txtMap_Cancel { get; }

        string txtMap_Export { get; }

        string txtMap_Import { get; }

        string txtMap_LogicalGroupInvisible { get; }

        string txtMap_RadioFilter { get; }

        string txtMap_RadioGroupInvisible { get; }

        string txtMap_RegionsGroupInvisible { get; }

        string txtMap_ShowDownloadCounter { get; }

        string txtMapNone { get; }

        string txtMap_Active { get; }

        string txtMap_ActiveGps { get; }

        string txtMap_Alarmed { get; }

        string txtMap_All { get; }

        string txtMap_Bookmarks { get; }

        string txtMap_CreateMapObj { get; }

        string txtMap_CreateRegion { get; }

        string txtMap_CreateRoute { get; }

        string txtMap_Description { get; }

        string txtMap_Disabled { get; }

        string txtMap_Filter { get; }

        string txtMap_Layers { get; }

        string txtMap_Left { get; }

        string txtMap_Metric { get; }

        string txtMap_Name { get; }

        string txtMap_None { get; }

        string txtMap_Overwiew { get; }

        string txtMap_PrintMap { get; }

        string txtMap_ReloadTiles { get; }

        string txtMap_Right { get; }

        string txtMap_Ruler { get; }

        string txtMap_ShowBeacon { get; }

        string txtMap_ShowMapObjects { get; }

        string txtMap_ShowPolygons { get; }

        string txtMap_ShowRadio { get; }

        string txtMap_ShowWays { get; }

        string txtMap_SystemDefault { get; }

        string txtMap_Title { get; }

        string txtMap_US { get; }

        string txtMap_WithoutRadios { get; }

        string txtMap_WithRadios { get; }

        string txtMap_AlwaysDownload { get; }

        string txtMap_Eternity { get; }

        string txtMap_Period { get; }

        string txtMap_Address { get; }

        string txtMap_DeleteSearch { get; }

        string txtMap_Radio { get; }

        string txtMap_AddNew { get; }

        string txtMap_DeleteBookmarkHome { get; }

        string txtSETT_MAP_DeleteQuestion { get; }

        string txtSETT_MAP_DeleteQuestion1 { get; }

        string txtSETT_MAP_DeleteQuestion2 { get; }

        string txtSETT_TitAddNewMap { get; }

        string txtSETT_TtAddNewMap { get; }

        string txtSETT_TtDeleteMap { get; }

        string txtSETT_TtEditMap { get; }

        string txtMap_IconsSizes { get; }

        string txtMap_ShowNavigation { get; }

        string txtMap_ShowObjectPointer { get; }

        string txtMap_Home { get; }

        string txtMap_GoogleStreetView { get; }

        string txtApplication_ClosedByAdministrator { get; }

        string txtTree_BtnCollapseAll { get; }

        string txtTree_BtnExpandAll { get; }

        string txtTree_BtnShowHideCommands { get; }

        string txtTree_ModelList { get; }

        string txtTree_ModelLogicalGroups { get; }

        string txtTree_ModelRadioGroups { get; }

        string txtTree_ModelActiveGroups { get; }

        string txtTree_ModelStatuses { get; }

        string txtTree_ModelUsers { get; }

        string txtTree_SortID { get; }

        string txtTree_SortName { get; }

        string txtTree_SortStatus { get; }

        string txt_SearchWatermark { get; }

        string txtMap_RadioStatusColor { get; }

        string txtSETT_TtCreateCopyMap { get; }

        string txtWgt_GeographicMap { get; }

        string txtMap_SettingsProfile { get; }

        string txtMap_RemoveBeacon { get; }

        string txtMap_ActiveArea { get; }

        string txtMap_AddCustomObj { get; }

        string txtMap_AdvancedMode { get; }

        string txtMap_BasicMode { get; }

        string txtMap_Bookmark { get; }

        string txtMap_Caption { get; }

        string txtMap_ClearSearchResult { get; }

        string txtMap_Color { get; }

        string txtMap_CoordinatesOnMap { get; }

        string txtMap_DeleteCustomObj { get; }

        string txtMap_FillArea { get; }

        string txtMap_IsInAlarm { get; }

        string txtMap_LastDetection { get; }

        string txtMap_Latitude { get; }

        string txtMap_Longitude { get; }

        string txtMap_NoImageData { get; }

        string txtMap_Preview { get; }

        string txtMap_QuestionDeleteBeacon { get; }

        string txtMap_QuestionDeleteBeaconFromMap { get; }

        string txtMap_QuestionDeleteDevice { get; }

        string txtMap_QuestionDeleteMapObject { get; }

        string txtMap_RecommendForIcons { get; }

        string txtMap_Region { get; }

        string txtMap_RegisteringError { get; }

        string txtMap_Route { get; }

        string txtMap_Save { get; }

        string txtMap_SearchByAddress { get; }

        string txtMap_SearchRadioOnMap { get; }

        string txtMap_SelectImage { get; }

        string txtMap_Speed { get; }

        string txtMap_State { get; }

        string txtMap_Transparency { get; }

        string txtMap_MessageAddMapObject { get; }

        string txtMap_MessageAddMapPolygon { get; }

        string txtMap_MessageAddMapWay { get; }

        string txtCommand_SpecifyStatusColors { get; }

        string txtCommands_ConfigureGeofencing { get; }

        string txtCommands_DeleteObject { get; }

        string txtCommands_Edit { get; }

        string txtCommands_HideAllObjects { get; }

        string txtCommands_ShowAllObjects { get; }

        string txtMap_CreateBeacon { get; }

        string txtMap_MapRegError { get; }

        string txtMap_NotUniqueName { get; }

        string txtHelp_NotAdminLogError { get; }

        string txtChangeGPSInterval { get; }

        string txtCommand_BlockingOnOff { get; }

        string txtCommand_FindOnGE { get; }

        string txtCommand_FindOnMap { get; }

        string txtCommand_GoogleSV { get; }

        string txtCommand_Monitoring { get; }

        string txtCommand_OnOffGPSTrigger { get; }

        string txtCommand_PresenceInNetwork { get; }

        string txtCommand_PrivateCall { get; }

        string txtCommand_ShowRoute { get; }

        string txtCommand_ShowRouteGE { get; }

        string txtHideShowCommands { get; }

        string txtIntervalGPS { get; }

        string txtResetGPS { get; }

        string txtResetTrigger { get; }

        string txtStartGPS { get; }

        string txtStopGPS { get; }

        string txtBtnTt_BridgingOnOff { get; }

        string txtCSV_ERROR_ImportConflicts { get; }

        string txtCSV_ERROR_ImportErrors { get; }

        string txtCSV_ERROR_ImportPLCCollations { get; }

        string txtExBtn_SETT_NewButton { get; }

        string txtExDevices_SETT_KeyboardDevice { get; }

        string txtExDevices_SETT_NewDevice { get; }

        string txtFilesMin { get; }

        string txtSETT_MapProfiles { get; }

        string txtTit_Help { get; }

        string txtTit_Map { get; }

        string txtMap_MapProfileTitle { get; }

        string txtMap_DeleteAllBookmarks { get; }

        string txtMap_DeleteHomeBookmark { get; }

        string txtMap_MapProfileTitle2 { get; }

        string txtMap_RegisteringRegionError { get; }

        string txtSETT_AllTags { get; }

        string txtMap_DeleteBookmark { get; }

        string txtMap_AddCamera { get; }

        string txtMap_AddCustomPoint { get; }

        string txtMap_AddEmergency { get; }

        string txtMap_AddFire { get; }

        string txtMap_AddHouse { get; }

        string txtMap_AddInterestPoint { get; }

        string txtMap_AddPolice { get; }

        string txtMap_AddWarning { get; }

        string txtMap_NavigationDefZoom { get; }

        string txtMap_NavigationDown { get; }

        string txtMap_NavigationLeft { get; }

        string txtMap_NavigationRight { get; }

        string txtMap_NavigationUp { get; }

        string txtMap_NavigationZoomIn { get; }

        string txtMap_NavigationZoomOut { get; }

        string txtMap_DeleteCustomMapObject { get; }

        string txtMap_ErrorEmptyImage48 { get; }

        string txtMap_NotUniqueID { get; }

        string txtTree_UnregisteredBeacons { get; }

        string txtFilter_ShowDispatcherGroups { get; }

        string txtFilter_ShowDispatchers { get; }

        string txtFilter_ShowLogicalGroups { get; }

        string txtFilter_ShowRadioGroups { get; }

        string txtFilter_ShowIndoorLayerContainers { get; }

        string txtFilter_ShowIndoorLayers { get; }

        /// <summary>
        /// The lowercase f sets this name apart from the txtFilter_ members above it. Because
        /// lookup is case-sensitive, a caller writing txtFilter_UnregisteredBeacons would not reach
        /// this member. It is also a different member from txtTree_UnregisteredBeacons.
        /// </summary>
        string txtfilter_UnregisteredBeacons { get; }

        string txtMap_BookmarkCreateDefault { get; }

        string txtMap_BookmarkWatermark { get; }

        string txtMap_DeletingMapProfilesErr { get; }

        string txtMap_RegionFrom { get; }

        string txtMap_RegionTo { get; }

        string txtMap_SelectLayerErr { get; }

        string txtMap_SetOnMapBeacon { get; }

        string txtMap_SetOnMapObj { get; }

        string txtSETT_DeletingErr { get; }

        string txtSETT_FolderAccessErr { get; }

        string txtSETT_SaveWithRenameQuestion { get; }

        string txt_NothingFound { get; }

        string txtSETT_Name { get; }

        string txtSETT_Description { get; }

        string txtSETT_TileSource { get; }

        string txtMap_RegisteringRouteError { get; }

        string txtMap_ErrorEmptyImage { get; }

        string txtSETT_EnebleStickyPTT { get; }

        string txtError_UnableExecuteOperation { get; }

        string txtLabel_Error { get; }

        string txtMap_BtnTip_ImportExportProfiles { get; }

        string txtMap_MessageAddMapDevice { get; }

        string txtFind { get; }

        string txtMeters { get; }

        string txtBtnOff { get; }

        string txtBtnOn { get; }

        string txtPTT_ActiveLevel { get; }

        string txtPTT_AddButton { get; }

        string txtPTT_AddElement { get; }

        string txtPTT_AddIndicator { get; }

        string txtPTT_LEDIndicator { get; }

        string txtPTT_Pin { get; }

        string txtSETT_Remove { get; }

        /// <summary>
        /// txtBtnOff2 and txtBtnOn2 are members in their own right, independent of txtBtnOff and
        /// txtBtnOn. Nothing in the interface links their values, so an implementer supplies each
        /// pair separately.
        /// </summary>
        string txtBtnOff2 { get; }

        string txtBtnOn2 { get; }

        string txtVR_BoxClickAction { get; }

        string txtMap_RedownloadAllTiles { get; }

        string txtBulkLoad_ManyTiles { get; }

        string txtCall { get; }

        string txtMap_Abonent { get; }

        string txtMap_Abonents { get; }

        string txtMap_Coordinates { get; }

        string txtMap_Events { get; }

        string txtMap_GroupPoints { get; }

        string txtMap_MaxSpeed { get; }

        string txtMap_Routes { get; }

        string txtMap_ShowCanLogEvents { get; }

        string txtMap_ShowEvents { get; }

        string txtMap_ShowFrom { get; }

        string txtMap_ShowLast { get; }

        string txtMap_ShowTo { get; }

        string txtMap_SolveErrors { get; }

        string txtMap_SpeedValue { get; }

        string txtMap_StaticRoute { get; }

        string txtMW_NewChat { get; }

        string txtMW_RecentChats { get; }

        string txtMW_SelectChatWarning { get; }

        string txt_Color { get; }

        string txt_DateandTime { get; }

        string txt_From { get; }

        string txt_Show { get; }

        string txtMap_SpeedS { get; }

        string txtMap_CustomInterval { get; }

        string txt_Hours { get; }

        string txt_Last { get; }

        string txt_Minutes { get; }

        string txt_TimePeriod { get; }

        string txtMap_BackToFilter { get; }

        string txtMap_ChoseAbonents { get; }

        string txtMap_DefineDisplayOptions { get; }

        string txtMap_From { get; }

        string txtMap_GeneratePlaylist { get; }

        string txtMap_ImportExportRoutes { get; }

        string txtMap_NextPath { get; }

        string txtMap_PlayPathes { get; }

        string txtMap_PreviewRoutes { get; }

        string txtMap_PreviousPath { get; }

        string txtMap_SelectAll { get; }

        string txtMap_Selected { get; }

        string txtMap_StopPathes { get; }

        string txtMap_TimeIntervalDefine { get; }

        string txtMap_To { get; }

        string txtMap_RouteSelectedDevicesError { get; }

        string txtMap_GeneratePlaylistError { get; }

        string txtMap_GetHistoryError { get; }

        string txtMap_GetHistoryErrorText { get; }

        string txtMap_SelectDevices { get; }

        string txtMap_UnselectAll { get; }

        string txtDefaultConfigFolder { get; }

        string txtDevice_CopyCoordinates { get; }

        string txtDevice_FindOnBeacon { get; }

        string txtDevice_FindOnGps { get; }

        string txtCancelationNoteWatermark { get; }

        string txtMap_Generate { get; }

        string txtMap_RadiosCount { get; }

        string txtMap_ShowEventsRoute { get; }

        string txtMap_EmptyPlaylist { get; }

        string txtMap_GenerateNewPlaylist { get; }

        string txtMap_RoutesStyle { get; }

        string txtMap_ShowAll { get; }

        string txtMap_ShowOnlyDots { get; }

        string txtMap_ShowOnlyLineArrows { get; }

        string txtMap_ShowOnlyLines { get; }

        /// <summary>
        /// The trailing 2 makes this a distinct member from txtMap_GeneratePlaylist. The same holds
        /// for the other numbered variants nearby, such as txtMap_ChoseAbonents2 and
        /// txtMap_TimeIntervalDefine2.
        /// </summary>
        string txtMap_GeneratePlaylist2 { get; }

        string txtMap_ChoseAbonents2 { get; }

        string txtMap_CopyCoordinates { get; }

        string txtMap_DefineDisplayOptions2 { get; }

        string txtMap_TimeIntervalDefine2 { get; }

        string txt_Decrease { get; }

        /// <summary>
        /// txt_Hours2 and txt_Minutes2 are separate from txt_Hours and txt_Minutes. A caller that
        /// needs one form must name that member, since the interface gives no way to derive one
        /// value from the other.
        /// </summary>
        string txt_Hours2 { get; }

        string txt_Increase { get; }

        string txt_Minutes2 { get; }

        string txtMap_SpeedDown { get; }

        string txtMap_SpeedUp { get; }

        string txtEx_NoneTit { get; }

        string txtAdminPasswordRequest { get; }

        string txtAccessDeniedTitle { get; }

        string txtError_AuthenticationFailed { get; }

        string txtError_AuthenticationFailedMessage { get; }

        string txtIndoor_HideMapTiles { get; }

        string txtIndoor_ShowMapTiles { get; }

        string txtMap_Add2DMap { get; }

        string txtMap_Add3DMap { get; }

        string txtMap_AddNewLayer { get; }

        string txtMap_CancelConverting { get; }

        string txtMap_CreateIndoorContainer { get; }

        string txtMap_Delete3DMap { get; }

        string txtMap_DeleteLayer { get; }

        string txtMap_IndoorLayers { get; }

        string txtMap_Select2D { get; }

        string txtMap_Select2DMap { get; }

        string txtMap_Select3D { get; }

        string txtMap_Select3DMap { get; }

        string txtMap_SelectTextureFolder { get; }

        string txtMap_ShowHideIndex { get; }

        string txt_ImportExport { get; }

        string txtMap_EditIndoorContainer { get; }

        string txt_Background { get; }

        string txt_ColorIcon { get; }

        string txt_IconColor { get; }

        string txtMap_HideAllLayers { get; }

        string txtMap_Show2Dmap { get; }

        string txtMap_Show3Dmodel { get; }

        string txtMap_ShowAllLayers { get; }

        string txtTree_Model { get; }

        string txtTree_Sort { get; }

        string txtMap_CreateIndoor { get; }

        string txtMap_DeleteContainer { get; }

        string txtMap_DeleteIndoorLayer { get; }

        string txtMap_Download2D { get; }

        string txtMap_Download3D { get; }

        string txtMap_DownloadMapsForContainer { get; }

        string txtMap_Indoor { get; }

        string txtMap_PointsCount { get; }

        string txtMap_PredefinedMapObjects { get; }

        string txtMap_SelectMapProfile { get; }

        string txtMap_SpecialObjects { get; }

        string txtMap_ErrorDeletingDescription { get; }

        string txtMap_MapSelectError { get; }

        string txtMap_MapSelectErrorDescription { get; }

        string txtMap_MessageAddIndoorRegion { get; }

        string txt_Complete { get; }

        string txt_Discard { get; }

        string txtTM_EnterMessage { get; }

        string txtMap_ErrorDownloadingWMS { get; }

        string txtMap_IncorrectURL { get; }

        string txtMap_MapWMSSelectNotification { get; }

        string txtMap_3DMapIsNotFounded { get; }

        string txtMap_EditingIndoorWarning { get; }

        string txtMap_MapError { get; }

        string txtCommand_Indoor_Download2D { get; }

        string txtCommand_Indoor_Download3D { get; }

        string txtCommand_Indoor_DownloadAll { get; }

        string txtCommand_Indoor_FindContOnMap { get; }

        string txtCommand_Indoor_FindLayerOnMap { get; }

        string txt_ToolTip_Speed { get; }

        string txt_ToolTip_Altitude { get; }

        string txt_ToolTip_Latitude { get; }

        string txt_ToolTip_Longitude { get; }

        string txt_ToolTip_Radio { get; }

        string txt_ToolTip_SpeedType { get; }

        string txt_ToolTip_RadioState1 { get; }

        string txt_ToolTip_RadioState2 { get; }

        string txt_ToolTip_RadioState4 { get; }

        string txt_ToolTip_RadioState8 { get; }

        string txtMW_You { get; }

        string txtMW_FoundMessages { get; }

        string txtMW_NoMessagesFound { get; }

        string txtMW_SearchFor { get; }

        string txtMW_SearchIn { get; }

        string txt_ToolTip_GNSS { get; }

        string txt_ToolTip_Battery { get; }

        string txt_ToolTip_ActiveGroup { get; }

        string txt_ToolTip_RadioID { get; }

        string txtTelephonyGroup { get; }

        string txt_ToolTip_SystemType { get; }

        string txt_ToolTip_Unknown { get; }

        string txt_ToolTip_Description { get; }

        string txtTree_Other { get; }

        string txtSetQuickCommands { get; }

        string txtAddNewCommand { get; }

        string txtCommand { get; }

        string txtDeleteCommand { get; }

        string txtEditCommand { get; }

        string txtName { get; }

        string txtCommandName { get; }

        string txtCommandType { get; }

        string txtSetCommandName { get; }

        string txtDeleteCommandQuestion { get; }

        string txtDeleteSelectedCommandsQuestion { get; }

        string txtMessage { get; }

        string txt_ToolTip_DetectedDevices { get; }

        string txt_ToolTip_LastDetection { get; }

        string txt_ToolTip_None { get; }

        string txt_ToolTip_QtyOfDetectedDevices { get; }

        string txtRecipient { get; }

        string txtErrorCommandTextMessage { get; }

        string txtSendCallAlert { get; }

        string txtSendCustomEvent { get; }

        string txtSendMasterIOCommand { get; }

        string txtSetCommandType { get; }

        string txt_ToolTip_Objects { get; }

        string txtGroup { get; }

        string txtAddNewRadioGroup { get; }

        string txtDeleteRadioGroup { get; }

        string txtDeleteRadioGroupQuestion { get; }

        string txtDeleteRadioGroupsQuestion { get; }

        string txtQuickCommandsPanel { get; }

        string txtShowAll { get; }

        string txtShowSelected { get; }

        string txtRadioGroupNull { get; }

        string txtRadioGroupEmpty { get; }

        string txtNotSet { get; }

        string txtNotSetSystem { get; }

        string txtNotSetGroup { get; }

        string txtNotIsCheckDevices { get; }

        string txtDefault { get; }

        string txtTimeFormat { get; }

        string txtWgtClock { get; }

        string txtButtonsWidth { get; }

        string txtButtonsHeight { get; }

        string txtExecuteCommand { get; }

        string txt_ToolTip_Events { get; }

        string txt_ToolTip_RadioName { get; }

        string txt_ToolTip_StopTime { get; }

        string txtPhonePatternLegendRow1 { get; }

        string txtPhonePatternLegendRow2 { get; }

        string txtPhonePatternLegendRow3 { get; }

        string txtPhonePatternLegendRow4 { get; }

        string txtFile_RestrictionFileSize { get; }

        string txt_LayoutStyle { get; }

        string txt_NextPage { get; }

        string txt_OpenDocument { get; }

        string txt_PreviousPage { get; }

        string txt_SelectZoom { get; }

        string txtFilter_ShowPhoneContacts { get; }

        string txtFilter_ShowPhones { get; }

        string txtTree_PhoneContacts { get; }

        string txtTree_PhoneUsers { get; }

        string txtTree_ModelPhoneContacts { get; }

        string txtTree_Attention_NodesLimit { get; }

        string txtMap_AddBeacon { get; }

        string txtBulkDownload_DownloadStatus { get; }

        string txtBtn_Exit { get; }

        string txt_Notifications { get; }

        string txtMap_TrackPoints { get; }

        string txtTree_All { get; }

        string txtAbout_NeverInIhisSession { get; }

        string txtWgt_MultipleSetter { get; }

        string txtSETT_GENERAL_ShowWaveIndicator { get; }

        string txt_Redirect { get; }

        string txt_Reject { get; }

        string txtMap_DeletingBuildingError { get; }

        string txtMap_DeletingLastLayerError { get; }

        string txtMap_DeletingLayerQuestion { get; }

        string txtCommandCompleted { get; }

        string txtCommandFailed { get; }

        string txtCommandName2 { get; }

        string txtQC_ExecuteCommandQuestion { get; }

        /// <summary>
        /// This name lacks the prefix the other members carry, but it is declared like every other
        /// member. It is a get-only string that each implementer must provide.
        /// </summary>
        string String1 { get; }

        string txtMap_NewProfile { get; }

        string txtMap_ManageProfiles { get; }

        string txtMap_Regions { get; }

        string txt_DefaultBookmark { get; }

        string txt_Polygonal { get; }

        string txt_Circular { get; }

        string txt_DefaultView { get; }

        string txt_CustomMapObjects { get; }

        string txtError_EmptyName { get; }

        string txtSETT_CacheFolderErr { get; }

        string txtSETT_ConnectingErr { get; }

        string txtSETT_ConnectinToServerErr { get; }

        string txtTEL_IsCircleView { get; }

        string txt_Description { get; }

        string txt_Name { get; }

        /// <summary>
        /// txt_Name, txt_Name2, txtName, txtMap_Name and txtSETT_Name are all distinct members.
        /// Each must be implemented on its own, and callers receive only the value of the member
        /// they reference.
        /// </summary>
        string txt_Name2 { get; }

        string txt_ErrorTilesDays { get; }

        string txtError_Ruler { get; }

        string txt_FinishEditing { get; }

        string txtMap_Nautical { get; }

        /// <summary>
        /// The order of declaration has no effect on callers or implementers; only each member's
        /// name and type matter. A new member can therefore go anywhere in the body, as long as
        /// every implementing class gains a matching getter at the same time.
        /// </summary>
        string txtMap_ManageViews { get; }
    }
}
