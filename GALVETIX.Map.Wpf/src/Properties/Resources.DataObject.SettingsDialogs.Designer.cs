#pragma warning disable 1591

namespace GALVETIX.Map.Wpf.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {

        private partial class Resources_DO : IResources_DO, global::System.ComponentModel.INotifyPropertyChanged
        {
            public string txtCSV_ERROR_RadioId0 {
                get {
                    return _txtCSV_ERROR_RadioId0;
                }
                set {
                    _txtCSV_ERROR_RadioId0 = value;
                    OnPropertyChanged("txtCSV_ERROR_RadioId0");
                }
            }
            
            public string txtCSV_ERROR_RadioIdDuplicated {
                get {
                    return _txtCSV_ERROR_RadioIdDuplicated;
                }
                set {
                    _txtCSV_ERROR_RadioIdDuplicated = value;
                    OnPropertyChanged("txtCSV_ERROR_RadioIdDuplicated");
                }
            }
            
            public string txtCSV_ERROR_RadioIdMinus {
                get {
                    return _txtCSV_ERROR_RadioIdMinus;
                }
                set {
                    _txtCSV_ERROR_RadioIdMinus = value;
                    OnPropertyChanged("txtCSV_ERROR_RadioIdMinus");
                }
            }
            
            public string txtSETT_DgCallsign {
                get {
                    return _txtSETT_DgCallsign;
                }
                set {
                    _txtSETT_DgCallsign = value;
                    OnPropertyChanged("txtSETT_DgCallsign");
                }
            }
            
            public string txtSETT_DgGroupID {
                get {
                    return _txtSETT_DgGroupID;
                }
                set {
                    _txtSETT_DgGroupID = value;
                    OnPropertyChanged("txtSETT_DgGroupID");
                }
            }
            
            public string txtSETT_DgGroupName {
                get {
                    return _txtSETT_DgGroupName;
                }
                set {
                    _txtSETT_DgGroupName = value;
                    OnPropertyChanged("txtSETT_DgGroupName");
                }
            }
            
            public string txtSETT_DgImportErrorMessage {
                get {
                    return _txtSETT_DgImportErrorMessage;
                }
                set {
                    _txtSETT_DgImportErrorMessage = value;
                    OnPropertyChanged("txtSETT_DgImportErrorMessage");
                }
            }
            
            public string txtSETT_DgImportErrorRow {
                get {
                    return _txtSETT_DgImportErrorRow;
                }
                set {
                    _txtSETT_DgImportErrorRow = value;
                    OnPropertyChanged("txtSETT_DgImportErrorRow");
                }
            }
            
            public string txtSETT_DgMdcID {
                get {
                    return _txtSETT_DgMdcID;
                }
                set {
                    _txtSETT_DgMdcID = value;
                    OnPropertyChanged("txtSETT_DgMdcID");
                }
            }
            
            public string txtSETT_DgRadioID {
                get {
                    return _txtSETT_DgRadioID;
                }
                set {
                    _txtSETT_DgRadioID = value;
                    OnPropertyChanged("txtSETT_DgRadioID");
                }
            }
            
            public string txtSETT_ExportToCsv {
                get {
                    return _txtSETT_ExportToCsv;
                }
                set {
                    _txtSETT_ExportToCsv = value;
                    OnPropertyChanged("txtSETT_ExportToCsv");
                }
            }
            
            public string txtSETT_GroupDescription1 {
                get {
                    return _txtSETT_GroupDescription1;
                }
                set {
                    _txtSETT_GroupDescription1 = value;
                    OnPropertyChanged("txtSETT_GroupDescription1");
                }
            }
            
            public string txtSETT_GroupID1 {
                get {
                    return _txtSETT_GroupID1;
                }
                set {
                    _txtSETT_GroupID1 = value;
                    OnPropertyChanged("txtSETT_GroupID1");
                }
            }
            
            public string txtSETT_GroupName1 {
                get {
                    return _txtSETT_GroupName1;
                }
                set {
                    _txtSETT_GroupName1 = value;
                    OnPropertyChanged("txtSETT_GroupName1");
                }
            }
            
            public string txtSETT_Groups {
                get {
                    return _txtSETT_Groups;
                }
                set {
                    _txtSETT_Groups = value;
                    OnPropertyChanged("txtSETT_Groups");
                }
            }
            
            public string txtSETT_GroupsIdFrom {
                get {
                    return _txtSETT_GroupsIdFrom;
                }
                set {
                    _txtSETT_GroupsIdFrom = value;
                    OnPropertyChanged("txtSETT_GroupsIdFrom");
                }
            }
            
            public string txtSETT_GroupsIdTo {
                get {
                    return _txtSETT_GroupsIdTo;
                }
                set {
                    _txtSETT_GroupsIdTo = value;
                    OnPropertyChanged("txtSETT_GroupsIdTo");
                }
            }
            
            public string txtSETT_ImportErrorMainText {
                get {
                    return _txtSETT_ImportErrorMainText;
                }
                set {
                    _txtSETT_ImportErrorMainText = value;
                    OnPropertyChanged("txtSETT_ImportErrorMainText");
                }
            }
            
            public string txtSETT_ImportFromCsv {
                get {
                    return _txtSETT_ImportFromCsv;
                }
                set {
                    _txtSETT_ImportFromCsv = value;
                    OnPropertyChanged("txtSETT_ImportFromCsv");
                }
            }
            
            public string txtSETT_IMPORT_Apply {
                get {
                    return _txtSETT_IMPORT_Apply;
                }
                set {
                    _txtSETT_IMPORT_Apply = value;
                    OnPropertyChanged("txtSETT_IMPORT_Apply");
                }
            }
            
            public string txtSETT_IMPORT_ApplyToAll {
                get {
                    return _txtSETT_IMPORT_ApplyToAll;
                }
                set {
                    _txtSETT_IMPORT_ApplyToAll = value;
                    OnPropertyChanged("txtSETT_IMPORT_ApplyToAll");
                }
            }
            
            public string txtSETT_IMPORT_ConflictCounts {
                get {
                    return _txtSETT_IMPORT_ConflictCounts;
                }
                set {
                    _txtSETT_IMPORT_ConflictCounts = value;
                    OnPropertyChanged("txtSETT_IMPORT_ConflictCounts");
                }
            }
            
            public string txtSETT_IMPORT_GroupConflict {
                get {
                    return _txtSETT_IMPORT_GroupConflict;
                }
                set {
                    _txtSETT_IMPORT_GroupConflict = value;
                    OnPropertyChanged("txtSETT_IMPORT_GroupConflict");
                }
            }
            
            public string txtSETT_IMPORT_RadioConflict {
                get {
                    return _txtSETT_IMPORT_RadioConflict;
                }
                set {
                    _txtSETT_IMPORT_RadioConflict = value;
                    OnPropertyChanged("txtSETT_IMPORT_RadioConflict");
                }
            }
            
            public string txtSETT_IMPORT_Skip {
                get {
                    return _txtSETT_IMPORT_Skip;
                }
                set {
                    _txtSETT_IMPORT_Skip = value;
                    OnPropertyChanged("txtSETT_IMPORT_Skip");
                }
            }
            
            public string txtSETT_IMPORT_SkipAll {
                get {
                    return _txtSETT_IMPORT_SkipAll;
                }
                set {
                    _txtSETT_IMPORT_SkipAll = value;
                    OnPropertyChanged("txtSETT_IMPORT_SkipAll");
                }
            }
            
            public string txtSETT_Localization {
                get {
                    return _txtSETT_Localization;
                }
                set {
                    _txtSETT_Localization = value;
                    OnPropertyChanged("txtSETT_Localization");
                }
            }
            
            public string txtSETT_MdcID1 {
                get {
                    return _txtSETT_MdcID1;
                }
                set {
                    _txtSETT_MdcID1 = value;
                    OnPropertyChanged("txtSETT_MdcID1");
                }
            }
            
            public string txtSETT_TitAddGroupsRange {
                get {
                    return _txtSETT_TitAddGroupsRange;
                }
                set {
                    _txtSETT_TitAddGroupsRange = value;
                    OnPropertyChanged("txtSETT_TitAddGroupsRange");
                }
            }
            
            public string txtSETT_TitAddNewGroup {
                get {
                    return _txtSETT_TitAddNewGroup;
                }
                set {
                    _txtSETT_TitAddNewGroup = value;
                    OnPropertyChanged("txtSETT_TitAddNewGroup");
                }
            }
            
            public string txtSETT_TitAddNewRadio {
                get {
                    return _txtSETT_TitAddNewRadio;
                }
                set {
                    _txtSETT_TitAddNewRadio = value;
                    OnPropertyChanged("txtSETT_TitAddNewRadio");
                }
            }
            
            public string txtSETT_TitAddRadiosRange {
                get {
                    return _txtSETT_TitAddRadiosRange;
                }
                set {
                    _txtSETT_TitAddRadiosRange = value;
                    OnPropertyChanged("txtSETT_TitAddRadiosRange");
                }
            }
            
            public string txtSETT_TitCsvImportConflicts {
                get {
                    return _txtSETT_TitCsvImportConflicts;
                }
                set {
                    _txtSETT_TitCsvImportConflicts = value;
                    OnPropertyChanged("txtSETT_TitCsvImportConflicts");
                }
            }
            
            public string txtSETT_TitCsvImportErrors {
                get {
                    return _txtSETT_TitCsvImportErrors;
                }
                set {
                    _txtSETT_TitCsvImportErrors = value;
                    OnPropertyChanged("txtSETT_TitCsvImportErrors");
                }
            }
            
            public string txtSETT_TitEditGroup {
                get {
                    return _txtSETT_TitEditGroup;
                }
                set {
                    _txtSETT_TitEditGroup = value;
                    OnPropertyChanged("txtSETT_TitEditGroup");
                }
            }
            
            public string txtSETT_TitEditRadio {
                get {
                    return _txtSETT_TitEditRadio;
                }
                set {
                    _txtSETT_TitEditRadio = value;
                    OnPropertyChanged("txtSETT_TitEditRadio");
                }
            }
            
            public string txtSETT_TtAddGroupsRange {
                get {
                    return _txtSETT_TtAddGroupsRange;
                }
                set {
                    _txtSETT_TtAddGroupsRange = value;
                    OnPropertyChanged("txtSETT_TtAddGroupsRange");
                }
            }
            
            public string txtSETT_TtAddNewGroup {
                get {
                    return _txtSETT_TtAddNewGroup;
                }
                set {
                    _txtSETT_TtAddNewGroup = value;
                    OnPropertyChanged("txtSETT_TtAddNewGroup");
                }
            }
            
            public string txtSETT_TtAddNewRadio {
                get {
                    return _txtSETT_TtAddNewRadio;
                }
                set {
                    _txtSETT_TtAddNewRadio = value;
                    OnPropertyChanged("txtSETT_TtAddNewRadio");
                }
            }
            
            public string txtSETT_TtAddRadiosRange {
                get {
                    return _txtSETT_TtAddRadiosRange;
                }
                set {
                    _txtSETT_TtAddRadiosRange = value;
                    OnPropertyChanged("txtSETT_TtAddRadiosRange");
                }
            }
            
            public string txtSETT_TtDeleteGroup {
                get {
                    return _txtSETT_TtDeleteGroup;
                }
                set {
                    _txtSETT_TtDeleteGroup = value;
                    OnPropertyChanged("txtSETT_TtDeleteGroup");
                }
            }
            
            public string txtSETT_TtDeleteRadio {
                get {
                    return _txtSETT_TtDeleteRadio;
                }
                set {
                    _txtSETT_TtDeleteRadio = value;
                    OnPropertyChanged("txtSETT_TtDeleteRadio");
                }
            }
            
            public string txtSETT_TtEditGroup {
                get {
                    return _txtSETT_TtEditGroup;
                }
                set {
                    _txtSETT_TtEditGroup = value;
                    OnPropertyChanged("txtSETT_TtEditGroup");
                }
            }
            
            public string txtSETT_TtEditRadio {
                get {
                    return _txtSETT_TtEditRadio;
                }
                set {
                    _txtSETT_TtEditRadio = value;
                    OnPropertyChanged("txtSETT_TtEditRadio");
                }
            }
            
            public string txtSETT_TtImportExportGroups {
                get {
                    return _txtSETT_TtImportExportGroups;
                }
                set {
                    _txtSETT_TtImportExportGroups = value;
                    OnPropertyChanged("txtSETT_TtImportExportGroups");
                }
            }
            
            public string txtSETT_TtImportExportRadios {
                get {
                    return _txtSETT_TtImportExportRadios;
                }
                set {
                    _txtSETT_TtImportExportRadios = value;
                    OnPropertyChanged("txtSETT_TtImportExportRadios");
                }
            }
            
            public string txtBut_Close {
                get {
                    return _txtBut_Close;
                }
                set {
                    _txtBut_Close = value;
                    OnPropertyChanged("txtBut_Close");
                }
            }
            
            public string txtVR_Error_MaxGroupNameLenghtMess {
                get {
                    return _txtVR_Error_MaxGroupNameLenghtMess;
                }
                set {
                    _txtVR_Error_MaxGroupNameLenghtMess = value;
                    OnPropertyChanged("txtVR_Error_MaxGroupNameLenghtMess");
                }
            }
            
            public string txtVR_Error_MaxNoteLenght {
                get {
                    return _txtVR_Error_MaxNoteLenght;
                }
                set {
                    _txtVR_Error_MaxNoteLenght = value;
                    OnPropertyChanged("txtVR_Error_MaxNoteLenght");
                }
            }
            
            public string txtVR_Error_MaxNoteLenghtMess {
                get {
                    return _txtVR_Error_MaxNoteLenghtMess;
                }
                set {
                    _txtVR_Error_MaxNoteLenghtMess = value;
                    OnPropertyChanged("txtVR_Error_MaxNoteLenghtMess");
                }
            }
            
            public string txtVR_Error_MaxRadioNameLenghtMess {
                get {
                    return _txtVR_Error_MaxRadioNameLenghtMess;
                }
                set {
                    _txtVR_Error_MaxRadioNameLenghtMess = value;
                    OnPropertyChanged("txtVR_Error_MaxRadioNameLenghtMess");
                }
            }
            
            public string txtVR_Error_GroupNameEmpty {
                get {
                    return _txtVR_Error_GroupNameEmpty;
                }
                set {
                    _txtVR_Error_GroupNameEmpty = value;
                    OnPropertyChanged("txtVR_Error_GroupNameEmpty");
                }
            }
            
            public string txtVR_Error_MaxGroupDescriptionLenghtMess {
                get {
                    return _txtVR_Error_MaxGroupDescriptionLenghtMess;
                }
                set {
                    _txtVR_Error_MaxGroupDescriptionLenghtMess = value;
                    OnPropertyChanged("txtVR_Error_MaxGroupDescriptionLenghtMess");
                }
            }
            
            public string Warning_MapWayDistancePoints {
                get {
                    return _Warning_MapWayDistancePoints;
                }
                set {
                    _Warning_MapWayDistancePoints = value;
                    OnPropertyChanged("Warning_MapWayDistancePoints");
                }
            }
            
            public string txtBtnCancel {
                get {
                    return _txtBtnCancel;
                }
                set {
                    _txtBtnCancel = value;
                    OnPropertyChanged("txtBtnCancel");
                }
            }
            
            public string txtBtnNo {
                get {
                    return _txtBtnNo;
                }
                set {
                    _txtBtnNo = value;
                    OnPropertyChanged("txtBtnNo");
                }
            }
            
            public string txtBtnOk {
                get {
                    return _txtBtnOk;
                }
                set {
                    _txtBtnOk = value;
                    OnPropertyChanged("txtBtnOk");
                }
            }
            
            public string txtBtnYes {
                get {
                    return _txtBtnYes;
                }
                set {
                    _txtBtnYes = value;
                    OnPropertyChanged("txtBtnYes");
                }
            }
            
            public string txtCOMMAND_SendCallAlert {
                get {
                    return _txtCOMMAND_SendCallAlert;
                }
                set {
                    _txtCOMMAND_SendCallAlert = value;
                    OnPropertyChanged("txtCOMMAND_SendCallAlert");
                }
            }
            
            public string txtCOMMAND_SendCallAlertText {
                get {
                    return _txtCOMMAND_SendCallAlertText;
                }
                set {
                    _txtCOMMAND_SendCallAlertText = value;
                    OnPropertyChanged("txtCOMMAND_SendCallAlertText");
                }
            }
            
            public string txtDIALOGS_Accept {
                get {
                    return _txtDIALOGS_Accept;
                }
                set {
                    _txtDIALOGS_Accept = value;
                    OnPropertyChanged("txtDIALOGS_Accept");
                }
            }
            
            public string txtDIALOGS_AddToQueue {
                get {
                    return _txtDIALOGS_AddToQueue;
                }
                set {
                    _txtDIALOGS_AddToQueue = value;
                    OnPropertyChanged("txtDIALOGS_AddToQueue");
                }
            }
            
            public string txtDIALOGS_CallAlertReceived {
                get {
                    return _txtDIALOGS_CallAlertReceived;
                }
                set {
                    _txtDIALOGS_CallAlertReceived = value;
                    OnPropertyChanged("txtDIALOGS_CallAlertReceived");
                }
            }
            
            public string txtDIALOGS_CallRequestTit {
                get {
                    return _txtDIALOGS_CallRequestTit;
                }
                set {
                    _txtDIALOGS_CallRequestTit = value;
                    OnPropertyChanged("txtDIALOGS_CallRequestTit");
                }
            }
            
            public string txtDIALOGS_Reject {
                get {
                    return _txtDIALOGS_Reject;
                }
                set {
                    _txtDIALOGS_Reject = value;
                    OnPropertyChanged("txtDIALOGS_Reject");
                }
            }
            
            public string txtDIALOGS_RttReceived {
                get {
                    return _txtDIALOGS_RttReceived;
                }
                set {
                    _txtDIALOGS_RttReceived = value;
                    OnPropertyChanged("txtDIALOGS_RttReceived");
                }
            }
            
            public string txtSETT_General {
                get {
                    return _txtSETT_General;
                }
                set {
                    _txtSETT_General = value;
                    OnPropertyChanged("txtSETT_General");
                }
            }
            
            public string txtSETT_GENERAL_CenterScreen {
                get {
                    return _txtSETT_GENERAL_CenterScreen;
                }
                set {
                    _txtSETT_GENERAL_CenterScreen = value;
                    OnPropertyChanged("txtSETT_GENERAL_CenterScreen");
                }
            }
            
            public string txtSETT_GENERAL_ConsoleSettings {
                get {
                    return _txtSETT_GENERAL_ConsoleSettings;
                }
                set {
                    _txtSETT_GENERAL_ConsoleSettings = value;
                    OnPropertyChanged("txtSETT_GENERAL_ConsoleSettings");
                }
            }
            
            public string txtSETT_GENERAL_Default {
                get {
                    return _txtSETT_GENERAL_Default;
                }
                set {
                    _txtSETT_GENERAL_Default = value;
                    OnPropertyChanged("txtSETT_GENERAL_Default");
                }
            }
            
            public string txtSETT_GENERAL_FullScreen {
                get {
                    return _txtSETT_GENERAL_FullScreen;
                }
                set {
                    _txtSETT_GENERAL_FullScreen = value;
                    OnPropertyChanged("txtSETT_GENERAL_FullScreen");
                }
            }
            
            public string txtSETT_GENERAL_Language {
                get {
                    return _txtSETT_GENERAL_Language;
                }
                set {
                    _txtSETT_GENERAL_Language = value;
                    OnPropertyChanged("txtSETT_GENERAL_Language");
                }
            }
            
            public string txtSETT_GENERAL_RenderMode {
                get {
                    return _txtSETT_GENERAL_RenderMode;
                }
                set {
                    _txtSETT_GENERAL_RenderMode = value;
                    OnPropertyChanged("txtSETT_GENERAL_RenderMode");
                }
            }
            
            public string txtSETT_GENERAL_SoftwareRendering {
                get {
                    return _txtSETT_GENERAL_SoftwareRendering;
                }
                set {
                    _txtSETT_GENERAL_SoftwareRendering = value;
                    OnPropertyChanged("txtSETT_GENERAL_SoftwareRendering");
                }
            }
            
            public string txtSETT_GENERAL_StartUpLocation {
                get {
                    return _txtSETT_GENERAL_StartUpLocation;
                }
                set {
                    _txtSETT_GENERAL_StartUpLocation = value;
                    OnPropertyChanged("txtSETT_GENERAL_StartUpLocation");
                }
            }
            
            public string txtVR_TT_Pause {
                get {
                    return _txtVR_TT_Pause;
                }
                set {
                    _txtVR_TT_Pause = value;
                    OnPropertyChanged("txtVR_TT_Pause");
                }
            }
            
            public string txtWPH_px {
                get {
                    return _txtWPH_px;
                }
                set {
                    _txtWPH_px = value;
                    OnPropertyChanged("txtWPH_px");
                }
            }
            
            public string txtVR_TT_Clear {
                get {
                    return _txtVR_TT_Clear;
                }
                set {
                    _txtVR_TT_Clear = value;
                    OnPropertyChanged("txtVR_TT_Clear");
                }
            }
            
            public string txtVR_TT_Reload {
                get {
                    return _txtVR_TT_Reload;
                }
                set {
                    _txtVR_TT_Reload = value;
                    OnPropertyChanged("txtVR_TT_Reload");
                }
            }
            
            public string txtVR_RecentActivity {
                get {
                    return _txtVR_RecentActivity;
                }
                set {
                    _txtVR_RecentActivity = value;
                    OnPropertyChanged("txtVR_RecentActivity");
                }
            }
            
            public string txtSETT_GENERAL_Dispatch {
                get {
                    return _txtSETT_GENERAL_Dispatch;
                }
                set {
                    _txtSETT_GENERAL_Dispatch = value;
                    OnPropertyChanged("txtSETT_GENERAL_Dispatch");
                }
            }
            
            public string txtSETT_GENERAL_NormalMode {
                get {
                    return _txtSETT_GENERAL_NormalMode;
                }
                set {
                    _txtSETT_GENERAL_NormalMode = value;
                    OnPropertyChanged("txtSETT_GENERAL_NormalMode");
                }
            }
            
            public string txtSETT_GENERAL_TiproMode {
                get {
                    return _txtSETT_GENERAL_TiproMode;
                }
                set {
                    _txtSETT_GENERAL_TiproMode = value;
                    OnPropertyChanged("txtSETT_GENERAL_TiproMode");
                }
            }
            
            public string txtSETT_GENERAL_VoiceDispatchMode {
                get {
                    return _txtSETT_GENERAL_VoiceDispatchMode;
                }
                set {
                    _txtSETT_GENERAL_VoiceDispatchMode = value;
                    OnPropertyChanged("txtSETT_GENERAL_VoiceDispatchMode");
                }
            }
            
            public string txtTestTool {
                get {
                    return _txtTestTool;
                }
                set {
                    _txtTestTool = value;
                    OnPropertyChanged("txtTestTool");
                }
            }
            
            public string txtSETT_TitAddNewCamera {
                get {
                    return _txtSETT_TitAddNewCamera;
                }
                set {
                    _txtSETT_TitAddNewCamera = value;
                    OnPropertyChanged("txtSETT_TitAddNewCamera");
                }
            }
            
            public string txtSETT_TitEditCamera {
                get {
                    return _txtSETT_TitEditCamera;
                }
                set {
                    _txtSETT_TitEditCamera = value;
                    OnPropertyChanged("txtSETT_TitEditCamera");
                }
            }
            
            public string txtVR_Error_CameraNameEmpty {
                get {
                    return _txtVR_Error_CameraNameEmpty;
                }
                set {
                    _txtVR_Error_CameraNameEmpty = value;
                    OnPropertyChanged("txtVR_Error_CameraNameEmpty");
                }
            }
            
            public string txtVR_Error_MaxCameraNameLenghtMess {
                get {
                    return _txtVR_Error_MaxCameraNameLenghtMess;
                }
                set {
                    _txtVR_Error_MaxCameraNameLenghtMess = value;
                    OnPropertyChanged("txtVR_Error_MaxCameraNameLenghtMess");
                }
            }
            
            public string txtVR_Error_MaxDescriptionLenghtMess {
                get {
                    return _txtVR_Error_MaxDescriptionLenghtMess;
                }
                set {
                    _txtVR_Error_MaxDescriptionLenghtMess = value;
                    OnPropertyChanged("txtVR_Error_MaxDescriptionLenghtMess");
                }
            }
            
            public string txtVR_Error_MaxPasswordLenghtMess {
                get {
                    return _txtVR_Error_MaxPasswordLenghtMess;
                }
                set {
                    _txtVR_Error_MaxPasswordLenghtMess = value;
                    OnPropertyChanged("txtVR_Error_MaxPasswordLenghtMess");
                }
            }
            
            public string txtVR_Error_MaxUriLenghtMess {
                get {
                    return _txtVR_Error_MaxUriLenghtMess;
                }
                set {
                    _txtVR_Error_MaxUriLenghtMess = value;
                    OnPropertyChanged("txtVR_Error_MaxUriLenghtMess");
                }
            }
            
            public string txtVR_Error_MaxUserNameLenghtMess {
                get {
                    return _txtVR_Error_MaxUserNameLenghtMess;
                }
                set {
                    _txtVR_Error_MaxUserNameLenghtMess = value;
                    OnPropertyChanged("txtVR_Error_MaxUserNameLenghtMess");
                }
            }
            
            public string txtVR_Error_PasswordEmpty {
                get {
                    return _txtVR_Error_PasswordEmpty;
                }
                set {
                    _txtVR_Error_PasswordEmpty = value;
                    OnPropertyChanged("txtVR_Error_PasswordEmpty");
                }
            }
            
            public string txtVR_Error_UriEmpty {
                get {
                    return _txtVR_Error_UriEmpty;
                }
                set {
                    _txtVR_Error_UriEmpty = value;
                    OnPropertyChanged("txtVR_Error_UriEmpty");
                }
            }
            
            public string txtVR_Error_UserNameEmpty {
                get {
                    return _txtVR_Error_UserNameEmpty;
                }
                set {
                    _txtVR_Error_UserNameEmpty = value;
                    OnPropertyChanged("txtVR_Error_UserNameEmpty");
                }
            }
            
            public string txtSETT_GENERAL_StartUpAutoConnect {
                get {
                    return _txtSETT_GENERAL_StartUpAutoConnect;
                }
                set {
                    _txtSETT_GENERAL_StartUpAutoConnect = value;
                    OnPropertyChanged("txtSETT_GENERAL_StartUpAutoConnect");
                }
            }
            
            public string txtEx_ConnectionError {
                get {
                    return _txtEx_ConnectionError;
                }
                set {
                    _txtEx_ConnectionError = value;
                    OnPropertyChanged("txtEx_ConnectionError");
                }
            }
            
            public string txtOne_filter_AllFiles {
                get {
                    return _txtOne_filter_AllFiles;
                }
                set {
                    _txtOne_filter_AllFiles = value;
                    OnPropertyChanged("txtOne_filter_AllFiles");
                }
            }
            
            public string txtOne_Map_Main {
                get {
                    return _txtOne_Map_Main;
                }
                set {
                    _txtOne_Map_Main = value;
                    OnPropertyChanged("txtOne_Map_Main");
                }
            }
            
            public string txtOne_RecordsCount {
                get {
                    return _txtOne_RecordsCount;
                }
                set {
                    _txtOne_RecordsCount = value;
                    OnPropertyChanged("txtOne_RecordsCount");
                }
            }
            
            public string txtCon_Empty_Address {
                get {
                    return _txtCon_Empty_Address;
                }
                set {
                    _txtCon_Empty_Address = value;
                    OnPropertyChanged("txtCon_Empty_Address");
                }
            }
            
            public string txtCon_Empty_Login {
                get {
                    return _txtCon_Empty_Login;
                }
                set {
                    _txtCon_Empty_Login = value;
                    OnPropertyChanged("txtCon_Empty_Login");
                }
            }
            
            public string txtBtn_CopyTo {
                get {
                    return _txtBtn_CopyTo;
                }
                set {
                    _txtBtn_CopyTo = value;
                    OnPropertyChanged("txtBtn_CopyTo");
                }
            }
            
            public string txtBtn_SaveLogs {
                get {
                    return _txtBtn_SaveLogs;
                }
                set {
                    _txtBtn_SaveLogs = value;
                    OnPropertyChanged("txtBtn_SaveLogs");
                }
            }
            
            public string txt_About {
                get {
                    return _txt_About;
                }
                set {
                    _txt_About = value;
                    OnPropertyChanged("txt_About");
                }
            }
            
            public string txt_Contacts {
                get {
                    return _txt_Contacts;
                }
                set {
                    _txt_Contacts = value;
                    OnPropertyChanged("txt_Contacts");
                }
            }
            
            public string txt_Licenses {
                get {
                    return _txt_Licenses;
                }
                set {
                    _txt_Licenses = value;
                    OnPropertyChanged("txt_Licenses");
                }
            }
            
            public string txt_Support {
                get {
                    return _txt_Support;
                }
                set {
                    _txt_Support = value;
                    OnPropertyChanged("txt_Support");
                }
            }
            
            public string txt_Server {
                get {
                    return _txt_Server;
                }
                set {
                    _txt_Server = value;
                    OnPropertyChanged("txt_Server");
                }
            }
            
            public string txtTabs_ImportQuestion {
                get {
                    return _txtTabs_ImportQuestion;
                }
                set {
                    _txtTabs_ImportQuestion = value;
                    OnPropertyChanged("txtTabs_ImportQuestion");
                }
            }
            
            public string txtWgt_ElementHeight {
                get {
                    return _txtWgt_ElementHeight;
                }
                set {
                    _txtWgt_ElementHeight = value;
                    OnPropertyChanged("txtWgt_ElementHeight");
                }
            }
            
            public string txtWgt_ElementWidth {
                get {
                    return _txtWgt_ElementWidth;
                }
                set {
                    _txtWgt_ElementWidth = value;
                    OnPropertyChanged("txtWgt_ElementWidth");
                }
            }
            
            public string txtWgt_TextColor {
                get {
                    return _txtWgt_TextColor;
                }
                set {
                    _txtWgt_TextColor = value;
                    OnPropertyChanged("txtWgt_TextColor");
                }
            }
            
            public string txtWgt_ViewType {
                get {
                    return _txtWgt_ViewType;
                }
                set {
                    _txtWgt_ViewType = value;
                    OnPropertyChanged("txtWgt_ViewType");
                }
            }
            
            public string txtWgt_Image {
                get {
                    return _txtWgt_Image;
                }
                set {
                    _txtWgt_Image = value;
                    OnPropertyChanged("txtWgt_Image");
                }
            }
            
            public string txtWgt_MapWidget {
                get {
                    return _txtWgt_MapWidget;
                }
                set {
                    _txtWgt_MapWidget = value;
                    OnPropertyChanged("txtWgt_MapWidget");
                }
            }
            
            public string txtWgt_Slider {
                get {
                    return _txtWgt_Slider;
                }
                set {
                    _txtWgt_Slider = value;
                    OnPropertyChanged("txtWgt_Slider");
                }
            }
            
            public string txtWgt_Text {
                get {
                    return _txtWgt_Text;
                }
                set {
                    _txtWgt_Text = value;
                    OnPropertyChanged("txtWgt_Text");
                }
            }
            
            public string txtWgt_ToggleAlarmButton {
                get {
                    return _txtWgt_ToggleAlarmButton;
                }
                set {
                    _txtWgt_ToggleAlarmButton = value;
                    OnPropertyChanged("txtWgt_ToggleAlarmButton");
                }
            }
            
            public string txtWgt_ToggleButton {
                get {
                    return _txtWgt_ToggleButton;
                }
                set {
                    _txtWgt_ToggleButton = value;
                    OnPropertyChanged("txtWgt_ToggleButton");
                }
            }
            
            public string txtWgt_ToggleButtonwithLabel {
                get {
                    return _txtWgt_ToggleButtonwithLabel;
                }
                set {
                    _txtWgt_ToggleButtonwithLabel = value;
                    OnPropertyChanged("txtWgt_ToggleButtonwithLabel");
                }
            }
            
            public string txtWgt_ToggleRelayButton {
                get {
                    return _txtWgt_ToggleRelayButton;
                }
                set {
                    _txtWgt_ToggleRelayButton = value;
                    OnPropertyChanged("txtWgt_ToggleRelayButton");
                }
            }
            
            public string txtWgt_StandartView {
                get {
                    return _txtWgt_StandartView;
                }
                set {
                    _txtWgt_StandartView = value;
                    OnPropertyChanged("txtWgt_StandartView");
                }
            }
        }
    }
}
#pragma warning restore 1591
