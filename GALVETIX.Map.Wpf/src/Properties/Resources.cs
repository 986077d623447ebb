/*
 * Holds a long run of private string fields inside Resources_DO, a private nested partial class of
 * the public partial Resources class that implements IResources_DO and INotifyPropertyChanged. No
 * field has an initializer or a readonly modifier, so each starts as null and any member of
 * Resources_DO may replace it at any time. Assigning a field directly raises no PropertyChanged
 * notification; a listener sees a new value only when that event is raised explicitly. Because
 * Resources_DO is private, only code inside Resources can name the type; elsewhere an instance is
 * reachable only as one of its interfaces or as object.
 */
namespace GALVETIX.Map.Wpf.Properties {
    
    
    public partial class Resources {
        
        private partial class Resources_DO : IResources_DO, global::System.ComponentModel.INotifyPropertyChanged {
            
            /// <summary>
            /// The first of the text fields; like every field below it stays null until something
            /// in the class assigns it, so a reader of any of these must handle null.
            /// </summary>
            private string _txtCancel;
            
            /// <summary>
            /// The Colon suffix is part of the identifier, so _txtRequestMapTileColon is its own
            /// storage slot with no link to any field named without that suffix.
            /// </summary>
            private string _txtRequestMapTileColon;
            
            private string _txtThunderforestAPIKeysColon;
            
            private string _txtBaiduAPIKeysColon;
            
            private string _txtGoogleAPIKeysColon;
            
            private string _txtYandexAPIKeysColon;
            
            private string _txtBingMapsKeysColon;
            
            /// <summary>
            /// C# identifiers are case-sensitive, so the lowercase days in _txt_days must be
            /// matched exactly by any code that names this field.
            /// </summary>
            private string _txt_days;
            
            private string _txtMapConfiguration;
            
            /// <summary>
            /// The underscore after _txt in _txt_Test and similar fields is part of the identifier;
            /// _txt_Test and a field spelled _txtTest would be two separate members.
            /// </summary>
            private string _txt_Test;
            
            private string _txtBulkLoad_ButtonClose;
            
            private string _txtBulkLoad_ButtonStart;
            
            private string _txtBulkLoad_ButtonStop;
            
            private string _txtBulkLoad_ExpireTilesDays;
            
            /// <summary>
            /// None of these fields has an initializer, so declaration order has no effect on their
            /// starting values, and moving or regrouping them changes nothing at run time.
            /// </summary>
            private string _txtBulkLoad_Progress;
            
            private string _txtBulkLoad_RedownloadAllTiles;
            
            private string _txtBulkLoad_Region;
            
            private string _txtBulkLoad_ReportText;
            
            private string _txtBulkLoad_ShowPreview;
            
            private string _txtBulkLoad_ShowProgress;
            
            private string _txtBulkLoad_StopDownloading;
            
            private string _txtBulkLoad_Title;
            
            private string _txtBulkLoad_Zoom;
            
            /// <summary>
            /// These three fields lack the _txtBulkLoad_ prefix even though they sit in the
            /// bulk-load run; placement among neighbours does not tie them to that group in code.
            /// </summary>
            private string _txtDownloadProcessAlreadyRunning;
            
            private string _txtOfflineMapDoesNotSupportDownloading;
            
            /// <summary>
            /// The identifier is used as it stands, including its spelling and the _VVV suffix, and
            /// any code that refers to it must use the same exact spelling.
            /// </summary>
            private string _txtIllegalSymbilsInFolderName_VVV;
            
            private string _txtTooLongDirectoryName;
            
            private string _txtCannotCreateDirectory;
            
            /// <summary>
            /// A second _txtBulkLoad_ run starts here, separated from the first by the folder-name
            /// fields; both runs are plain fields of the same class with nothing binding them
            /// together.
            /// </summary>
            private string _txtBulkLoad_Failed;
            
            private string _txtBulkLoad_InLocalCache;
            
            private string _txtBulkLoad_LoadedFromWeb;
            
            private string _txtBulkLoad_LoadedLevel;
            
            private string _txtBulkLoad_Status;
            
            private string _txtBulkLoad_TilesToDownload;
            
            private string _txtBulkLoad_UpdatedFromWeb;
            
            private string _txtBulkLoad_ZoomLevel;
            
            /// <summary>
            /// The _txtVR_ fields start here; in the _txtVR_COLUMN_ run that follows, each column
            /// name has its own field, so renaming one changes no other.
            /// </summary>
            private string _txtVR_CallTypes;
            
            private string _txtVR_COLUMN_Date;
            
            private string _txtVR_COLUMN_Details;
            
            private string _txtVR_COLUMN_Dispatchers;
            
            private string _txtVR_COLUMN_GroupName;
            
            private string _txtVR_COLUMN_LogicalGroupName;
            
            private string _txtVR_COLUMN_Members;
            
            private string _txtVR_COLUMN_Message;
            
            private string _txtVR_COLUMN_Note;
            
            private string _txtVR_COLUMN_RadioSystem;
            
            private string _txtVR_COLUMN_Recipient;
            
            private string _txtVR_COLUMN_Sender;
            
            private string _txtVR_COLUMN_System;
            
            private string _txtVR_COLUMN_Type;
            
            /// <summary>
            /// _txtVR_DataNotAvailable stands outside the COLUMN and ENUM runs even though it
            /// shares the _txtVR_ prefix; the prefix alone joins fields into no structure.
            /// </summary>
            private string _txtVR_DataNotAvailable;
            
            /// <summary>
            /// The _txtVR_ENUM_ fields are ordinary strings, not enum members; nothing here maps an
            /// enumeration value to a field, so any such mapping must name each field explicitly.
            /// </summary>
            private string _txtVR_ENUM_BroadcastCall;
            
            private string _txtVR_ENUM_EmergencyCall;
            
            private string _txtVR_ENUM_FixedInterval;
            
            private string _txtVR_ENUM_GroupCall;
            
            private string _txtVR_ENUM_IntercomCall;
            
            private string _txtVR_ENUM_Last24Hours;
            
            private string _txtVR_ENUM_Last30Days;
            
            private string _txtVR_ENUM_Last4Hours;
            
            private string _txtVR_ENUM_Last7Days;
            
            private string _txtVR_ENUM_LastHour;
            
            private string _txtVR_ENUM_PhoneCall;
            
            private string _txtVR_ENUM_PredefinedValues;
            
            /// <summary>
            /// The spelling PreviousMounth is part of the identifier and has to be reproduced
            /// exactly wherever the field is referenced; the same holds for ThisMounth below.
            /// </summary>
            private string _txtVR_ENUM_PreviousMounth;
            
            private string _txtVR_ENUM_PreviousWeek;
            
            private string _txtVR_ENUM_PreviousYear;
            
            private string _txtVR_ENUM_PrivateCall;
            
            private string _txtVR_ENUM_RemoteMonitor;
            
            private string _txtVR_ENUM_Since;
            
            private string _txtVR_ENUM_ThisMounth;
            
            private string _txtVR_ENUM_ThisWeek;
            
            private string _txtVR_ENUM_ThisYear;
            
            private string _txtVR_ENUM_Today;
            
            private string _txtVR_ENUM_Yesterday;
            
            /// <summary>
            /// FilterByDateHigh and FilterByObjectsHigh are independent of the ENUM run above; each
            /// holds its own value with no shared state.
            /// </summary>
            private string _txtVR_FilterByDateHigh;
            
            private string _txtVR_FilterByObjectsHigh;
            
            private string _txtVR_From;
            
            private string _txtVR_Groups;
            
            private string _txtVR_HideEmptyAudio;
            
            private string _txtVR_Information;
            
            /// <summary>
            /// The _txtVR_INFO_ run holds separate strings; none of them is derived from another,
            /// so editing one leaves the rest as they were.
            /// </summary>
            private string _txtVR_INFO_DownloadCanceled;
            
            private string _txtVR_INFO_DownloadFileResult;
            
            private string _txtVR_INFO_DownloadFinishedError;
            
            private string _txtVR_INFO_DownloadFinishedSuccess;
            
            private string _txtVR_INFO_TaskDownloadFiles;
            
            /// <summary>
            /// _txtVR_Members and _txtVR_MembersColon are two distinct fields; assigning one does
            /// not update the other.
            /// </summary>
            private string _txtVR_Members;
            
            private string _txtVR_MembersColon;
            
            private string _txtVR_MENU_Save;
            
            private string _txtVR_MENU_SaveInOneFile;
            
            private string _txtVR_MESS_NoDataAvailableForReport;
            
            private string _txtVR_MESS_NoDataForDisplayDot;
            
            private string _txtVR_Reset;
            
            /// <summary>
            /// _txt_Search sits between _txtVR_ fields, but position gives it no relation to them.
            /// </summary>
            private string _txt_Search;
            
            private string _txtVR_Systems;
            
            private string _txtVR_To;
            
            /// <summary>
            /// The _txtVR_TT_ fields continue with _txtVR_TT_Pause, _txtVR_TT_Clear and
            /// _txtVR_TT_Reload much further down; all are separate members regardless of spacing.
            /// </summary>
            private string _txtVR_TT_AllowGrouping;
            
            private string _txtVR_TT_DefaultView;
            
            private string _txtVR_TT_Play;
            
            private string _txtVR_TT_Print;
            
            private string _txtVR_TT_Save;
            
            /// <summary>
            /// _txt_TT_Calendar has the _txt_TT_ prefix rather than _txtVR_TT_, so it belongs to no
            /// _txtVR_ grouping by name.
            /// </summary>
            private string _txt_TT_Calendar;
            
            private string _txtVR_All;
            
            private string _txtVR_Administrator;
            
            private string _txtVR_DropColumns;
            
            private string _txtStop;
            
            private string _txtTryReconnect;
            
            private string _txtVR_Error_InvalidDate;
            
            private string _txtVR_RowsCount;
            
            private string _txtEx_DownloadingError;
            
            private string _txtEx_ErrorTit;
            
            private string _txtEx_InformationTit;
            
            private string _txtEx_InvalidQuery;
            
            private string _txtEx_PlayingFileError;
            
            private string _txtEx_QuestionTit;
            
            /// <summary>
            /// The spelling Recconnect is part of the identifier and must be matched exactly by any
            /// reference.
            /// </summary>
            private string _txtEx_RecconnectCanceling;
            
            private string _txtEx_SavingFileError;
            
            private string _txtEx_WarningTit;
            
            private string _txtBut_Cancel;
            
            /// <summary>
            /// The _txtCSV_ERROR_ run holds one string per named case; the fields carry no
            /// validation logic themselves, only storage.
            /// </summary>
            private string _txtCSV_ERROR_CallsignEmpty;
            
            private string _txtCSV_ERROR_GroupId0;
            
            private string _txtCSV_ERROR_GroupIdDuplicated;
            
            private string _txtCSV_ERROR_GroupIdMinus;
            
            private string _txtCSV_ERROR_GroupNameEmpty;
            
            /// <summary>
            /// IncorrenctFormat is spelled as it stands in the identifier, and references must use
            /// that exact spelling.
            /// </summary>
            private string _txtCSV_ERROR_IncorrenctFormat;
            
            private string _txtCSV_ERROR_MdcIdMinus;
            
            private string _txtCSV_ERROR_RadioId0;
            
            private string _txtCSV_ERROR_RadioIdDuplicated;
            
            private string _txtCSV_ERROR_RadioIdMinus;
            
            private string _txtSETT_DgCallsign;
            
            private string _txtSETT_DgGroupID;
            
            private string _txtSETT_DgGroupName;
            
            private string _txtSETT_DgImportErrorMessage;
            
            private string _txtSETT_DgImportErrorRow;
            
            private string _txtSETT_DgMdcID;
            
            private string _txtSETT_DgRadioID;
            
            private string _txtSETT_ExportToCsv;
            
            /// <summary>
            /// The trailing 1 in _txtSETT_GroupDescription1, _txtSETT_GroupID1, _txtSETT_GroupName1
            /// and _txtSETT_MdcID1 is part of each identifier; these fields are separate from any
            /// unsuffixed name.
            /// </summary>
            private string _txtSETT_GroupDescription1;
            
            private string _txtSETT_GroupID1;
            
            private string _txtSETT_GroupName1;
            
            private string _txtSETT_Groups;
            
            private string _txtSETT_GroupsIdFrom;
            
            private string _txtSETT_GroupsIdTo;
            
            private string _txtSETT_ImportErrorMainText;
            
            private string _txtSETT_ImportFromCsv;
            
            /// <summary>
            /// The _txtSETT_IMPORT_ fields are independent strings, each null until assigned.
            /// </summary>
            private string _txtSETT_IMPORT_Apply;
            
            private string _txtSETT_IMPORT_ApplyToAll;
            
            private string _txtSETT_IMPORT_ConflictCounts;
            
            private string _txtSETT_IMPORT_GroupConflict;
            
            private string _txtSETT_IMPORT_RadioConflict;
            
            private string _txtSETT_IMPORT_Skip;
            
            private string _txtSETT_IMPORT_SkipAll;
            
            private string _txtSETT_Localization;
            
            private string _txtSETT_MdcID1;
            
            /// <summary>
            /// The Tit and Tt infixes in the _txtSETT_ names below are distinct identifier parts;
            /// _txtSETT_TitAddNewGroup and _txtSETT_TtAddNewGroup are two separate fields.
            /// </summary>
            private string _txtSETT_TitAddGroupsRange;
            
            private string _txtSETT_TitAddNewGroup;
            
            private string _txtSETT_TitAddNewRadio;
            
            private string _txtSETT_TitAddRadiosRange;
            
            private string _txtSETT_TitCsvImportConflicts;
            
            private string _txtSETT_TitCsvImportErrors;
            
            private string _txtSETT_TitEditGroup;
            
            private string _txtSETT_TitEditRadio;
            
            private string _txtSETT_TtAddGroupsRange;
            
            private string _txtSETT_TtAddNewGroup;
            
            private string _txtSETT_TtAddNewRadio;
            
            private string _txtSETT_TtAddRadiosRange;
            
            private string _txtSETT_TtDeleteGroup;
            
            private string _txtSETT_TtDeleteRadio;
            
            private string _txtSETT_TtEditGroup;
            
            private string _txtSETT_TtEditRadio;
            
            private string _txtSETT_TtImportExportGroups;
            
            private string _txtSETT_TtImportExportRadios;
            
            private string _txtBut_Close;
            
            /// <summary>
            /// Lenght is spelled this way in several identifiers here and below, and each reference
            /// must match it exactly.
            /// </summary>
            private string _txtVR_Error_MaxGroupNameLenghtMess;
            
            private string _txtVR_Error_MaxNoteLenght;
            
            private string _txtVR_Error_MaxNoteLenghtMess;
            
            private string _txtVR_Error_MaxRadioNameLenghtMess;
            
            private string _txtVR_Error_GroupNameEmpty;
            
            private string _txtVR_Error_MaxGroupDescriptionLenghtMess;
            
            /// <summary>
            /// This field starts with _Warning_ instead of _txt, yet it is an ordinary private
            /// string with the same null default and the same accessibility as the rest.
            /// </summary>
            private string _Warning_MapWayDistancePoints;
            
            /// <summary>
            /// _txtBtnCancel, _txtBtnNo, _txtBtnOk and _txtBtnYes each hold their own value; none
            /// is computed from another.
            /// </summary>
            private string _txtBtnCancel;
            
            private string _txtBtnNo;
            
            private string _txtBtnOk;
            
            private string _txtBtnYes;
            
            private string _txtCOMMAND_SendCallAlert;
            
            private string _txtCOMMAND_SendCallAlertText;
            
            private string _txtDIALOGS_Accept;
            
            private string _txtDIALOGS_AddToQueue;
            
            private string _txtDIALOGS_CallAlertReceived;
            
            private string _txtDIALOGS_CallRequestTit;
            
            private string _txtDIALOGS_Reject;
            
            private string _txtDIALOGS_RttReceived;
            
            private string _txtSETT_General;
            
            private string _txtSETT_GENERAL_CenterScreen;
            
            private string _txtSETT_GENERAL_ConsoleSettings;
            
            private string _txtSETT_GENERAL_Default;
            
            private string _txtSETT_GENERAL_FullScreen;
            
            private string _txtSETT_GENERAL_Language;
            
            private string _txtSETT_GENERAL_RenderMode;
            
            private string _txtSETT_GENERAL_SoftwareRendering;
            
            private string _txtSETT_GENERAL_StartUpLocation;
            
            /// <summary>
            /// _txtVR_TT_Pause is declared apart from the _txtVR_TT_ run above it; as with every
            /// field here, its position is irrelevant at run time.
            /// </summary>
            private string _txtVR_TT_Pause;
            
            /// <summary>
            /// _txtWPH_px is used as its name stands; it holds a string like every other field and
            /// has no special handling.
            /// </summary>
            private string _txtWPH_px;
            
            private string _txtVR_TT_Clear;
            
            private string _txtVR_TT_Reload;
            
            private string _txtVR_RecentActivity;
            
            private string _txtSETT_GENERAL_Dispatch;
            
            private string _txtSETT_GENERAL_NormalMode;
            
            private string _txtSETT_GENERAL_TiproMode;
            
            private string _txtSETT_GENERAL_VoiceDispatchMode;
            
            private string _txtTestTool;
            
            /// <summary>
            /// The camera-related _txtSETT_ and _txtVR_Error_ fields here are independent of the
            /// earlier _txtSETT_Tit fields despite the similar naming.
            /// </summary>
            private string _txtSETT_TitAddNewCamera;
            
            private string _txtSETT_TitEditCamera;
            
            private string _txtVR_Error_CameraNameEmpty;
            
            private string _txtVR_Error_MaxCameraNameLenghtMess;
            
            private string _txtVR_Error_MaxDescriptionLenghtMess;
            
            private string _txtVR_Error_MaxPasswordLenghtMess;
            
            private string _txtVR_Error_MaxUriLenghtMess;
            
            private string _txtVR_Error_MaxUserNameLenghtMess;
            
            private string _txtVR_Error_PasswordEmpty;
            
            private string _txtVR_Error_UriEmpty;
            
            private string _txtVR_Error_UserNameEmpty;
            
            private string _txtSETT_GENERAL_StartUpAutoConnect;
            
            private string _txtEx_ConnectionError;
            
            /// <summary>
            /// The _txtOne_ fields are plain strings with no relation to any other prefix.
            /// </summary>
            private string _txtOne_filter_AllFiles;
            
            private string _txtOne_Map_Main;
            
            private string _txtOne_RecordsCount;
            
            /// <summary>
            /// _txtCon_Empty_Address and _txtCon_Empty_Login are two distinct fields, each null
            /// until assigned.
            /// </summary>
            private string _txtCon_Empty_Address;
            
            private string _txtCon_Empty_Login;
            
            private string _txtBtn_CopyTo;
            
            private string _txtBtn_SaveLogs;
            
            private string _txt_About;
            
            private string _txt_Contacts;
            
            private string _txt_Licenses;
            
            private string _txt_Support;
            
            private string _txt_Server;
            
            private string _txtTabs_ImportQuestion;
            
            private string _txtWgt_ElementHeight;
            
            private string _txtWgt_ElementWidth;
            
            private string _txtWgt_TextColor;
            
            private string _txtWgt_ViewType;
            
            private string _txtWgt_Image;
            
            private string _txtWgt_MapWidget;
            
            private string _txtWgt_Slider;
            
            private string _txtWgt_Text;
            
            private string _txtWgt_ToggleAlarmButton;
            
            private string _txtWgt_ToggleButton;
            
            private string _txtWgt_ToggleButtonwithLabel;
            
            private string _txtWgt_ToggleRelayButton;
            
            /// <summary>
            /// StandartView is spelled as it stands, and references must match it exactly.
            /// </summary>
            private string _txtWgt_StandartView;
            
            private string _txtInfo_Import_TagNotFound;
            
            private string _txt_Zoom;
            
            private string _txtWgt_None;
            
            /// <summary>
            /// Turnbackafter and Turnbackselection are written in lower case after Turn and must be
            /// referenced in that exact casing.
            /// </summary>
            private string _txtWgt_Turnbackafter;
            
            private string _txtWgt_Turnbackselection;
            
            /// <summary>
            /// The _txtGrid_ fields are two separate strings.
            /// </summary>
            private string _txtGrid_CustomAudioSettings;
            
            private string _txtGrid_NameAudioSettings;
            
            private string _txtVR_Error_NameNotUnique;
            
            private string _txtAbout_License;
            
            private string _txtAbout_que;
            
            private string _txtAbout_sup;
            
            private string _txtAbout_Version;
            
            /// <summary>
            /// _txt_Copy, _txt_Cut and _txt_Paste are independent fields; assigning one affects
            /// neither of the others.
            /// </summary>
            private string _txt_Copy;
            
            private string _txt_Cut;
            
            private string _txt_Paste;
            
            private string _txt_TEL_ScadaErr;
            
            private string _txt_TEL_ScadaSourceCode;
            
            private string _txt_TEL_ScadaVars;
            
            private string _txtSETT_MapCache;
            
            private string _txtSETT_MapCustomURL;
            
            private string _TxtSETT_MapDays;
            
            private string _txtSETT_MapExpireTiles;
            
            private string _txtSETT_MapGroupIcons;
            
            private string _txtSETT_MapHideNames;
            
            private string _txtSETT_MapKey;
            
            private string _txtSETT_MapOfflineName;
            
            private string _txtSETT_MapShowObject;
            
            private string _txtSETT_MapShowRadio;
            
            private string _txtSETT_MapTileSource;
            
            private string _txtSETT_MapOnce;
            
            /// <summary>
            /// The _txtMap_ fields begin here and make up most of the rest of the class; each is
            /// independent storage, so adding or removing one has no effect on the others.
            /// </summary>
            private string _txtMap_Advanced;
            
            private string _txtMap_DisableRadio;
            
            private string _txtMap_EnableRadio;
            
            private string _txtMap_FindGoogleEarth;
            
            private string _txtMap_FindOnMap;
            
            private string _txtMap_HotKeyPrivateCall;
            
            private string _txtMap_InNetwork;
            
            private string _txtMap_Monitoring;
            
            private string _txtMap_MonitoringOnOff;
            
            private string _txtMap_PrivateCall;
            
            private string _txtMap_RemoteMonitor;
            
            private string _txtMap_RequestLocation;
            
            private string _txtMap_RequestToTalk;
            
            private string _txtMap_ResetGPSTrigger;
            
            private string _txtMap_SendAudioRecord;
            
            private string _txtMap_SendCoordinatesTo;
            
            private string _txtMap_SendMessage;
            
            private string _txtMap_SetLocation;
            
            private string _txtMap_ShowRoute;
            
            private string _txtMap_ShowRouteGoogleEarth;
            
            /// <summary>
            /// The _txtMap_ ...Object fields here are separate from the _txtMap_ObjectonMap and
            /// _txtMap_DeviceonMap fields below.
            /// </summary>
            private string _txtMap_PropertiesObject;
            
            private string _txtMap_SetCoordLocationObject;
            
            private string _txtMap_SetLocationObject;
            
            private string _txtMap_SetMapLocationObject;
            
            private string _txtTree_Beacons;
            
            private string _txtTree_IntercomGroups;
            
            private string _txtTree_LogicalGroups;
            
            private string _txtTree_MapObjects;
            
            private string _txtTree_MapRegions;
            
            private string _txtTree_MapRoutes;
            
            private string _txtTree_Offline;
            
            private string _txtTree_OnlineDispatchers;
            
            private string _txtTree_OnlineGPSFixed;
            
            private string _txtTree_OnlineIndoor;
            
            private string _txtTree_OnlineNoGPS;
            
            private string _txtTree_RadioGroups;
            
            private string _txtTree_IndoorLayerContainers;
            
            private string _txtMap_DeleteMapObject;
            
            private string _txtMap_DisconnectDispatcher;
            
            private string _txtMap_MuteDispatcher;
            
            private string _txtMap_PropertiesBeacon;
            
            private string _txtMap_RemoveBeaconFromMap;
            
            private string _txtMap_DeviceonMap;
            
            private string _txtMap_ObjectonMap;
            
            private string _txtMap_BookmarkDeleteAllBookmarks;
            
            private string _txtMap_BookmarkDeleteBookmark;
            
            private string _txtMap_BookmarkHome;
            
            private string _txtMap_BookmarkSave;
            
            private string _txtMap_ProfileShowAllTiles;
            
            private string _txtMap_ProfileShowBeacon;
            
            private string _txtMap_ProfileShowMapObj;
            
            private string _txtMap_ProfileShowRadio;
            
            private string _txtMap_ProfileCursorLocationPosition;
            
            private string _txtMap_ProfileMainMapSettings;
            
            private string _txtMap_ProfileMainSettingsMapObj;
            
            private string _txtMap_ProfileMeasurementSystem;
            
            private string _txtMap_ProfileShowBorders;
            
            private string _txtMap_ProfileShowGlobeGrid;
            
            private string _txtMap_ProfileShowRuler;
            
            private string _txtMap_ProfileShowZoomLevel;
            
            private string _txtBM_Error_NameNotUnique;
            
            private string _txtSETT_MESS_Error_BookmarkRegistering;
            
            private string _txtMap_CacheAnalyzer;
            
            private string _txtMap_Cancel;
            
            private string _txtMap_Export;
            
            private string _txtMap_Import;
            
            private string _txtMap_LogicalGroupInvisible;
            
            private string _txtMap_RadioFilter;
            
            private string _txtMap_RadioGroupInvisible;
            
            private string _txtMap_RegionsGroupInvisible;
            
            private string _txtMap_ShowDownloadCounter;
            
            private string _txtMapNone;
            
            private string _txtMap_Active;
            
            private string _txtMap_ActiveGps;
            
            private string _txtMap_Alarmed;
            
            private string _txtMap_All;
            
            private string _txtMap_Bookmarks;
            
            private string _txtMap_CreateMapObj;
            
            private string _txtMap_CreateRegion;
            
            private string _txtMap_CreateRoute;
            
            private string _txtMap_Description;
            
            private string _txtMap_Disabled;
            
            private string _txtMap_Filter;
            
            private string _txtMap_Layers;
            
            private string _txtMap_Left;
            
            private string _txtMap_Metric;
            
            private string _txtMap_Name;
            
            private string _txtMap_None;
            
            /// <summary>
            /// Overwiew is spelled this way in the identifier, and any reference must use that
            /// spelling.
            /// </summary>
            private string _txtMap_Overwiew;
            
            private string _txtMap_PrintMap;
            
            private string _txtMap_ReloadTiles;
            
            private string _txtMap_Right;
            
            private string _txtMap_Ruler;
            
            private string _txtMap_ShowBeacon;
            
            private string _txtMap_ShowMapObjects;
            
            private string _txtMap_ShowPolygons;
            
            private string _txtMap_ShowRadio;
            
            private string _txtMap_ShowWays;
            
            private string _txtMap_SystemDefault;
            
            private string _txtMap_Title;
            
            private string _txtMap_US;
            
            private string _txtMap_WithoutRadios;
            
            private string _txtMap_WithRadios;
            
            /// <summary>
            /// _txtMap_AlwaysDownload, _txtMap_Eternity and _txtMap_Period are three independent
            /// fields.
            /// </summary>
            private string _txtMap_AlwaysDownload;
            
            private string _txtMap_Eternity;
            
            private string _txtMap_Period;
            
            private string _txtMap_Address;
            
            private string _txtMap_DeleteSearch;
            
            private string _txtMap_Radio;
            
            private string _txtMap_AddNew;
            
            private string _txtMap_DeleteBookmarkHome;
            
            private string _txtSETT_MAP_DeleteQuestion;
            
            private string _txtSETT_MAP_DeleteQuestion1;
            
            private string _txtSETT_MAP_DeleteQuestion2;
            
            private string _txtSETT_TitAddNewMap;
            
            private string _txtSETT_TtAddNewMap;
            
            private string _txtSETT_TtDeleteMap;
            
            private string _txtSETT_TtEditMap;
            
            private string _txtMap_IconsSizes;
            
            private string _txtMap_ShowNavigation;
            
            private string _txtMap_ShowObjectPointer;
            
            private string _txtMap_Home;
            
            private string _txtMap_GoogleStreetView;
            
            /// <summary>
            /// _txtApplication_ClosedByAdministrator is the only field with this prefix; it follows
            /// the same null-until-assigned rule.
            /// </summary>
            private string _txtApplication_ClosedByAdministrator;
            
            private string _txtTree_BtnCollapseAll;
            
            private string _txtTree_BtnExpandAll;
            
            private string _txtTree_BtnShowHideCommands;
            
            private string _txtTree_ModelList;
            
            private string _txtTree_ModelLogicalGroups;
            
            private string _txtTree_ModelRadioGroups;
            
            private string _txtTree_ModelActiveGroups;
            
            private string _txtTree_ModelStatuses;
            
            private string _txtTree_ModelUsers;
            
            private string _txtTree_SortID;
            
            private string _txtTree_SortName;
            
            private string _txtTree_SortStatus;
            
            private string _txt_SearchWatermark;
            
            private string _txtMap_RadioStatusColor;
            
            private string _txtSETT_TtCreateCopyMap;
            
            private string _txtWgt_GeographicMap;
            
            private string _txtMap_SettingsProfile;
            
            private string _txtMap_RemoveBeacon;
            
            private string _txtMap_ActiveArea;
            
            private string _txtMap_AddCustomObj;
            
            private string _txtMap_AdvancedMode;
            
            private string _txtMap_BasicMode;
            
            private string _txtMap_Bookmark;
            
            private string _txtMap_Caption;
            
            private string _txtMap_ClearSearchResult;
            
            private string _txtMap_Color;
            
            private string _txtMap_CoordinatesOnMap;
            
            private string _txtMap_DeleteCustomObj;
            
            private string _txtMap_FillArea;
            
            private string _txtMap_IsInAlarm;
            
            private string _txtMap_LastDetection;
            
            private string _txtMap_Latitude;
            
            private string _txtMap_Longitude;
            
            private string _txtMap_NoImageData;
            
            private string _txtMap_Preview;
            
            /// <summary>
            /// The _txtMap_Question fields are four separate strings with no shared state.
            /// </summary>
            private string _txtMap_QuestionDeleteBeacon;
            
            private string _txtMap_QuestionDeleteBeaconFromMap;
            
            private string _txtMap_QuestionDeleteDevice;
            
            private string _txtMap_QuestionDeleteMapObject;
            
            private string _txtMap_RecommendForIcons;
            
            private string _txtMap_Region;
            
            private string _txtMap_RegisteringError;
            
            private string _txtMap_Route;
            
            private string _txtMap_Save;
            
            private string _txtMap_SearchByAddress;
            
            private string _txtMap_SearchRadioOnMap;
            
            private string _txtMap_SelectImage;
            
            private string _txtMap_Speed;
            
            private string _txtMap_State;
            
            private string _txtMap_Transparency;
            
            private string _txtMap_MessageAddMapObject;
            
            private string _txtMap_MessageAddMapPolygon;
            
            private string _txtMap_MessageAddMapWay;
            
            private string _txtCommand_SpecifyStatusColors;
            
            private string _txtCommands_ConfigureGeofencing;
            
            private string _txtCommands_DeleteObject;
            
            private string _txtCommands_Edit;
            
            private string _txtCommands_HideAllObjects;
            
            private string _txtCommands_ShowAllObjects;
            
            private string _txtMap_CreateBeacon;
            
            private string _txtMap_MapRegError;
            
            private string _txtMap_NotUniqueName;
            
            private string _txtHelp_NotAdminLogError;
            
            private string _txtChangeGPSInterval;
            
            private string _txtCommand_BlockingOnOff;
            
            private string _txtCommand_FindOnGE;
            
            private string _txtCommand_FindOnMap;
            
            private string _txtCommand_GoogleSV;
            
            private string _txtCommand_Monitoring;
            
            private string _txtCommand_OnOffGPSTrigger;
            
            private string _txtCommand_PresenceInNetwork;
            
            private string _txtCommand_PrivateCall;
            
            private string _txtCommand_ShowRoute;
            
            private string _txtCommand_ShowRouteGE;
            
            private string _txtHideShowCommands;
            
            private string _txtIntervalGPS;
            
            private string _txtResetGPS;
            
            private string _txtResetTrigger;
            
            private string _txtStartGPS;
            
            private string _txtStopGPS;
            
            private string _txtBtnTt_BridgingOnOff;
            
            private string _txtCSV_ERROR_ImportConflicts;
            
            private string _txtCSV_ERROR_ImportErrors;
            
            private string _txtCSV_ERROR_ImportPLCCollations;
            
            /// <summary>
            /// _txtExBtn_ and _txtExDevices_ are two distinct prefixes; the fields behave the same
            /// as all the others.
            /// </summary>
            private string _txtExBtn_SETT_NewButton;
            
            private string _txtExDevices_SETT_KeyboardDevice;
            
            private string _txtExDevices_SETT_NewDevice;
            
            private string _txtFilesMin;
            
            private string _txtSETT_MapProfiles;
            
            private string _txtTit_Help;
            
            private string _txtTit_Map;
            
            /// <summary>
            /// _txtMap_MapProfileTitle and _txtMap_MapProfileTitle2 are two fields; the 2 suffix
            /// marks a separate member, not a derived value.
            /// </summary>
            private string _txtMap_MapProfileTitle;
            
            private string _txtMap_DeleteAllBookmarks;
            
            private string _txtMap_DeleteHomeBookmark;
            
            private string _txtMap_MapProfileTitle2;
            
            private string _txtMap_RegisteringRegionError;
            
            private string _txtSETT_AllTags;
            
            private string _txtMap_DeleteBookmark;
            
            /// <summary>
            /// The _txtMap_Add run holds one field per name, each independent.
            /// </summary>
            private string _txtMap_AddCamera;
            
            private string _txtMap_AddCustomPoint;
            
            private string _txtMap_AddEmergency;
            
            private string _txtMap_AddFire;
            
            private string _txtMap_AddHouse;
            
            private string _txtMap_AddInterestPoint;
            
            private string _txtMap_AddPolice;
            
            private string _txtMap_AddWarning;
            
            private string _txtMap_NavigationDefZoom;
            
            private string _txtMap_NavigationDown;
            
            private string _txtMap_NavigationLeft;
            
            private string _txtMap_NavigationRight;
            
            private string _txtMap_NavigationUp;
            
            private string _txtMap_NavigationZoomIn;
            
            private string _txtMap_NavigationZoomOut;
            
            private string _txtMap_DeleteCustomMapObject;
            
            private string _txtMap_ErrorEmptyImage48;
            
            private string _txtMap_NotUniqueID;
            
            private string _txtTree_UnregisteredBeacons;
            
            private string _txtFilter_ShowDispatcherGroups;
            
            private string _txtFilter_ShowDispatchers;
            
            private string _txtFilter_ShowLogicalGroups;
            
            private string _txtFilter_ShowRadioGroups;
            
            private string _txtFilter_ShowIndoorLayerContainers;
            
            private string _txtFilter_ShowIndoorLayers;
            
            private string _txtfilter_UnregisteredBeacons;
            
            private string _txtMap_BookmarkCreateDefault;
            
            private string _txtMap_BookmarkWatermark;
            
            private string _txtMap_DeletingMapProfilesErr;
            
            private string _txtMap_RegionFrom;
            
            private string _txtMap_RegionTo;
            
            private string _txtMap_SelectLayerErr;
            
            private string _txtMap_SetOnMapBeacon;
            
            private string _txtMap_SetOnMapObj;
            
            private string _txtSETT_DeletingErr;
            
            private string _txtSETT_FolderAccessErr;
            
            private string _txtSETT_SaveWithRenameQuestion;
            
            private string _txt_NothingFound;
            
            private string _txtSETT_Name;
            
            private string _txtSETT_Description;
            
            private string _txtSETT_TileSource;
            
            private string _txtMap_RegisteringRouteError;
            
            private string _txtMap_ErrorEmptyImage;
            
            /// <summary>
            /// EnebleStickyPTT is spelled as it stands, and references must match it exactly.
            /// </summary>
            private string _txtSETT_EnebleStickyPTT;
            
            private string _txtError_UnableExecuteOperation;
            
            private string _txtLabel_Error;
            
            private string _txtMap_BtnTip_ImportExportProfiles;
            
            private string _txtMap_MessageAddMapDevice;
            
            private string _txtFind;
            
            private string _txtMeters;
            
            private string _txtBtnOff;
            
            private string _txtBtnOn;
            
            /// <summary>
            /// The _txtPTT_ fields are plain strings with the usual null default.
            /// </summary>
            private string _txtPTT_ActiveLevel;
            
            private string _txtPTT_AddButton;
            
            private string _txtPTT_AddElement;
            
            private string _txtPTT_AddIndicator;
            
            private string _txtPTT_LEDIndicator;
            
            private string _txtPTT_Pin;
            
            private string _txtSETT_Remove;
            
            private string _txtBtnOff2;
            
            private string _txtBtnOn2;
            
            private string _txtVR_BoxClickAction;
            
            private string _txtMap_RedownloadAllTiles;
            
            private string _txtBulkLoad_ManyTiles;
            
            private string _txtCall;
            
            private string _txtMap_Abonent;
            
            private string _txtMap_Abonents;
            
            private string _txtMap_Coordinates;
            
            private string _txtMap_Events;
            
            private string _txtMap_GroupPoints;
            
            private string _txtMap_MaxSpeed;
            
            private string _txtMap_Routes;
            
            private string _txtMap_ShowCanLogEvents;
            
            private string _txtMap_ShowEvents;
            
            private string _txtMap_ShowFrom;
            
            private string _txtMap_ShowLast;
            
            private string _txtMap_ShowTo;
            
            private string _txtMap_SolveErrors;
            
            private string _txtMap_SpeedValue;
            
            private string _txtMap_StaticRoute;
            
            private string _txtMW_NewChat;
            
            private string _txtMW_RecentChats;
            
            private string _txtMW_SelectChatWarning;
            
            private string _txt_Color;
            
            private string _txt_DateandTime;
            
            private string _txt_From;
            
            private string _txt_Show;
            
            private string _txtMap_SpeedS;
            
            private string _txtMap_CustomInterval;
            
            private string _txt_Hours;
            
            private string _txt_Last;
            
            private string _txt_Minutes;
            
            private string _txt_TimePeriod;
            
            private string _txtMap_BackToFilter;
            
            private string _txtMap_ChoseAbonents;
            
            private string _txtMap_DefineDisplayOptions;
            
            private string _txtMap_From;
            
            private string _txtMap_GeneratePlaylist;
            
            private string _txtMap_ImportExportRoutes;
            
            private string _txtMap_NextPath;
            
            /// <summary>
            /// Pathes is spelled this way in both _txtMap_PlayPathes and _txtMap_StopPathes, and
            /// references must match that spelling.
            /// </summary>
            private string _txtMap_PlayPathes;
            
            private string _txtMap_PreviewRoutes;
            
            private string _txtMap_PreviousPath;
            
            private string _txtMap_SelectAll;
            
            private string _txtMap_Selected;
            
            private string _txtMap_StopPathes;
            
            private string _txtMap_TimeIntervalDefine;
            
            private string _txtMap_To;
            
            private string _txtMap_RouteSelectedDevicesError;
            
            private string _txtMap_GeneratePlaylistError;
            
            private string _txtMap_GetHistoryError;
            
            private string _txtMap_GetHistoryErrorText;
            
            private string _txtMap_SelectDevices;
            
            private string _txtMap_UnselectAll;
            
            /// <summary>
            /// _txtDefaultConfigFolder holds a string like the rest; nothing here reads or
            /// validates it as a path.
            /// </summary>
            private string _txtDefaultConfigFolder;
            
            private string _txtDevice_CopyCoordinates;
            
            private string _txtDevice_FindOnBeacon;
            
            private string _txtDevice_FindOnGps;
            
            /// <summary>
            /// _txtCancelationNoteWatermark stays null until assigned, as every field here does.
            /// </summary>
            private string _txtCancelationNoteWatermark;
            
            private string _txtMap_Generate;
            
            private string _txtMap_RadiosCount;
            
            private string _txtMap_ShowEventsRoute;
            
            private string _txtMap_EmptyPlaylist;
            
            private string _txtMap_GenerateNewPlaylist;
            
            private string _txtMap_RoutesStyle;
            
            private string _txtMap_ShowAll;
            
            private string _txtMap_ShowOnlyDots;
            
            private string _txtMap_ShowOnlyLineArrows;
            
            private string _txtMap_ShowOnlyLines;
            
            private string _txtMap_GeneratePlaylist2;
            
            private string _txtMap_ChoseAbonents2;
            
            private string _txtMap_CopyCoordinates;
            
            private string _txtMap_DefineDisplayOptions2;
            
            private string _txtMap_TimeIntervalDefine2;
            
            private string _txt_Decrease;
            
            private string _txt_Hours2;
            
            private string _txt_Increase;
            
            private string _txt_Minutes2;
            
            private string _txtMap_SpeedDown;
            
            private string _txtMap_SpeedUp;
            
            private string _txtEx_NoneTit;
            
            private string _txtAdminPasswordRequest;
            
            private string _txtAccessDeniedTitle;
            
            private string _txtError_AuthenticationFailed;
            
            private string _txtError_AuthenticationFailedMessage;
            
            private string _txtIndoor_HideMapTiles;
            
            private string _txtIndoor_ShowMapTiles;
            
            private string _txtMap_Add2DMap;
            
            private string _txtMap_Add3DMap;
            
            private string _txtMap_AddNewLayer;
            
            private string _txtMap_CancelConverting;
            
            private string _txtMap_CreateIndoorContainer;
            
            private string _txtMap_Delete3DMap;
            
            private string _txtMap_DeleteLayer;
            
            private string _txtMap_IndoorLayers;
            
            /// <summary>
            /// _txtMap_Select2D and _txtMap_Select2DMap are different fields, as are the matching
            /// 3D pair.
            /// </summary>
            private string _txtMap_Select2D;
            
            private string _txtMap_Select2DMap;
            
            private string _txtMap_Select3D;
            
            private string _txtMap_Select3DMap;
            
            private string _txtMap_SelectTextureFolder;
            
            private string _txtMap_ShowHideIndex;
            
            private string _txt_ImportExport;
            
            private string _txtMap_EditIndoorContainer;
            
            private string _txt_Background;
            
            private string _txt_ColorIcon;
            
            private string _txt_IconColor;
            
            private string _txtMap_HideAllLayers;
            
            private string _txtMap_Show2Dmap;
            
            private string _txtMap_Show3Dmodel;
            
            private string _txtMap_ShowAllLayers;
            
            private string _txtTree_Model;
            
            private string _txtTree_Sort;
            
            private string _txtMap_CreateIndoor;
            
            private string _txtMap_DeleteContainer;
            
            private string _txtMap_DeleteIndoorLayer;
            
            private string _txtMap_Download2D;
            
            private string _txtMap_Download3D;
            
            private string _txtMap_DownloadMapsForContainer;
            
            private string _txtMap_Indoor;
            
            private string _txtMap_PointsCount;
            
            private string _txtMap_PredefinedMapObjects;
            
            private string _txtMap_SelectMapProfile;
            
            private string _txtMap_SpecialObjects;
            
            private string _txtMap_ErrorDeletingDescription;
            
            private string _txtMap_MapSelectError;
            
            private string _txtMap_MapSelectErrorDescription;
            
            private string _txtMap_MessageAddIndoorRegion;
            
            private string _txt_Complete;
            
            private string _txt_Discard;
            
            private string _txtTM_EnterMessage;
            
            private string _txtMap_ErrorDownloadingWMS;
            
            private string _txtMap_IncorrectURL;
            
            private string _txtMap_MapWMSSelectNotification;
            
            /// <summary>
            /// Founded is spelled this way in the identifier and must be referenced with that
            /// spelling.
            /// </summary>
            private string _txtMap_3DMapIsNotFounded;
            
            private string _txtMap_EditingIndoorWarning;
            
            private string _txtMap_MapError;
            
            private string _txtCommand_Indoor_Download2D;
            
            private string _txtCommand_Indoor_Download3D;
            
            private string _txtCommand_Indoor_DownloadAll;
            
            private string _txtCommand_Indoor_FindContOnMap;
            
            private string _txtCommand_Indoor_FindLayerOnMap;
            
            private string _txt_ToolTip_Speed;
            
            private string _txt_ToolTip_Altitude;
            
            private string _txt_ToolTip_Latitude;
            
            private string _txt_ToolTip_Longitude;
            
            private string _txt_ToolTip_Radio;
            
            private string _txt_ToolTip_SpeedType;
            
            /// <summary>
            /// The numeric suffixes in _txt_ToolTip_RadioState1, 2, 4 and 8 are parts of four
            /// separate identifiers; the fields themselves hold only strings.
            /// </summary>
            private string _txt_ToolTip_RadioState1;
            
            private string _txt_ToolTip_RadioState2;
            
            private string _txt_ToolTip_RadioState4;
            
            private string _txt_ToolTip_RadioState8;
            
            private string _txtMW_You;
            
            private string _txtMW_FoundMessages;
            
            private string _txtMW_NoMessagesFound;
            
            private string _txtMW_SearchFor;
            
            private string _txtMW_SearchIn;
            
            private string _txt_ToolTip_GNSS;
            
            private string _txt_ToolTip_Battery;
            
            private string _txt_ToolTip_ActiveGroup;
            
            private string _txt_ToolTip_RadioID;
            
            private string _txtTelephonyGroup;
            
            private string _txt_ToolTip_SystemType;
            
            private string _txt_ToolTip_Unknown;
            
            private string _txt_ToolTip_Description;
            
            private string _txtTree_Other;
            
            private string _txtSetQuickCommands;
            
            private string _txtAddNewCommand;
            
            private string _txtCommand;
            
            private string _txtDeleteCommand;
            
            private string _txtEditCommand;
            
            private string _txtName;
            
            private string _txtCommandName;
            
            private string _txtCommandType;
            
            private string _txtSetCommandName;
            
            private string _txtDeleteCommandQuestion;
            
            private string _txtDeleteSelectedCommandsQuestion;
            
            private string _txtMessage;
            
            private string _txt_ToolTip_DetectedDevices;
            
            private string _txt_ToolTip_LastDetection;
            
            private string _txt_ToolTip_None;
            
            private string _txt_ToolTip_QtyOfDetectedDevices;
            
            private string _txtRecipient;
            
            private string _txtErrorCommandTextMessage;
            
            private string _txtSendCallAlert;
            
            private string _txtSendCustomEvent;
            
            private string _txtSendMasterIOCommand;
            
            private string _txtSetCommandType;
            
            private string _txt_ToolTip_Objects;
            
            private string _txtGroup;
            
            private string _txtAddNewRadioGroup;
            
            private string _txtDeleteRadioGroup;
            
            private string _txtDeleteRadioGroupQuestion;
            
            private string _txtDeleteRadioGroupsQuestion;
            
            private string _txtQuickCommandsPanel;
            
            private string _txtShowAll;
            
            private string _txtShowSelected;
            
            /// <summary>
            /// _txtRadioGroupNull and _txtRadioGroupEmpty are two distinct fields; their names
            /// imply no null or empty checks in this class.
            /// </summary>
            private string _txtRadioGroupNull;
            
            private string _txtRadioGroupEmpty;
            
            private string _txtNotSet;
            
            private string _txtNotSetSystem;
            
            private string _txtNotSetGroup;
            
            private string _txtNotIsCheckDevices;
            
            private string _txtDefault;
            
            private string _txtTimeFormat;
            
            private string _txtWgtClock;
            
            private string _txtButtonsWidth;
            
            private string _txtButtonsHeight;
            
            private string _txtExecuteCommand;
            
            private string _txt_ToolTip_Events;
            
            private string _txt_ToolTip_RadioName;
            
            private string _txt_ToolTip_StopTime;
            
            /// <summary>
            /// The four _txtPhonePatternLegendRow fields are separate strings; the row number is
            /// part of each identifier.
            /// </summary>
            private string _txtPhonePatternLegendRow1;
            
            private string _txtPhonePatternLegendRow2;
            
            private string _txtPhonePatternLegendRow3;
            
            private string _txtPhonePatternLegendRow4;
            
            private string _txtFile_RestrictionFileSize;
            
            private string _txt_LayoutStyle;
            
            private string _txt_NextPage;
            
            private string _txt_OpenDocument;
            
            private string _txt_PreviousPage;
            
            private string _txt_SelectZoom;
            
            private string _txtFilter_ShowPhoneContacts;
            
            private string _txtFilter_ShowPhones;
            
            private string _txtTree_PhoneContacts;
            
            private string _txtTree_PhoneUsers;
            
            private string _txtTree_ModelPhoneContacts;
            
            private string _txtTree_Attention_NodesLimit;
            
            private string _txtMap_AddBeacon;
            
            /// <summary>
            /// _txtBulkDownload_DownloadStatus uses the prefix _txtBulkDownload_ rather than
            /// _txtBulkLoad_, so it does not share that naming group.
            /// </summary>
            private string _txtBulkDownload_DownloadStatus;
            
            private string _txtBtn_Exit;
            
            private string _txt_Notifications;
            
            private string _txtMap_TrackPoints;
            
            private string _txtTree_All;
            
            private string _txtAbout_NeverInIhisSession;
            
            private string _txtWgt_MultipleSetter;
            
            private string _txtSETT_GENERAL_ShowWaveIndicator;
            
            private string _txt_Redirect;
            
            private string _txt_Reject;
            
            private string _txtMap_DeletingBuildingError;
            
            private string _txtMap_DeletingLastLayerError;
            
            private string _txtMap_DeletingLayerQuestion;
            
            /// <summary>
            /// _txtCommandCompleted and _txtCommandFailed are separate fields; setting one never
            /// changes the other.
            /// </summary>
            private string _txtCommandCompleted;
            
            private string _txtCommandFailed;
            
            private string _txtCommandName2;
            
            private string _txtQC_ExecuteCommandQuestion;
            
            /// <summary>
            /// _String1 breaks the _txt naming pattern but is an ordinary private string like the
            /// others.
            /// </summary>
            private string _String1;
            
            private string _txtMap_NewProfile;
            
            private string _txtMap_ManageProfiles;
            
            private string _txtMap_Regions;
            
            private string _txt_DefaultBookmark;
            
            private string _txt_Polygonal;
            
            private string _txt_Circular;
            
            private string _txt_DefaultView;
            
            private string _txt_CustomMapObjects;
            
            private string _txtError_EmptyName;
            
            /// <summary>
            /// The three _txtSETT_ error fields here are separate; ConnectinToServerErr is spelled
            /// as it stands.
            /// </summary>
            private string _txtSETT_CacheFolderErr;
            
            private string _txtSETT_ConnectingErr;
            
            private string _txtSETT_ConnectinToServerErr;
            
            private string _txtTEL_IsCircleView;
            
            private string _txt_Description;
            
            private string _txt_Name;
            
            private string _txt_Name2;
            
            private string _txt_ErrorTilesDays;
            
            private string _txtError_Ruler;
            
            private string _txt_FinishEditing;
            
            private string _txtMap_Nautical;
            
            /// <summary>
            /// The last field; like every field above it, it is a private, non-readonly string that
            /// stays null until something in Resources_DO assigns it.
            /// </summary>
            private string _txtMap_ManageViews;
        }
    }
}
