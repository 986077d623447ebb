using System.Resources;
using System.ComponentModel;

namespace GALVETIX.Watch.UI.WPF.Properties {
	/// <summary>
	///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
	/// </summary>
	public partial class Resources {
		#region DataObject
		private partial class Resources_DO: IResources_DO, INotifyPropertyChanged {

			public string User_Login { get => _User_Login; set { _User_Login = value; OnPropertyChanged("User_Login"); } }
			public string Validation_EmptyBanReason { get => _Validation_EmptyBanReason; set { _Validation_EmptyBanReason = value; OnPropertyChanged("Validation_EmptyBanReason"); } }
			public string Validation_EmptyLogin { get => _Validation_EmptyLogin; set { _Validation_EmptyLogin = value; OnPropertyChanged("Validation_EmptyLogin"); } }
			public string Validation_EmptyServerAddress { get => _Validation_EmptyServerAddress; set { _Validation_EmptyServerAddress = value; OnPropertyChanged("Validation_EmptyServerAddress"); } }
			public string Validation_EmptyServerName { get => _Validation_EmptyServerName; set { _Validation_EmptyServerName = value; OnPropertyChanged("Validation_EmptyServerName"); } }
			public string Validation_EmptyValue { get => _Validation_EmptyValue; set { _Validation_EmptyValue = value; OnPropertyChanged("Validation_EmptyValue"); } }
			public string Validation_InvalidCharactersError { get => _Validation_InvalidCharactersError; set { _Validation_InvalidCharactersError = value; OnPropertyChanged("Validation_InvalidCharactersError"); } }
			public string Validation_InvalidInput { get => _Validation_InvalidInput; set { _Validation_InvalidInput = value; OnPropertyChanged("Validation_InvalidInput"); } }
			public string Validation_InvalidServerPort { get => _Validation_InvalidServerPort; set { _Validation_InvalidServerPort = value; OnPropertyChanged("Validation_InvalidServerPort"); } }
			public string Validation_InvalidValue { get => _Validation_InvalidValue; set { _Validation_InvalidValue = value; OnPropertyChanged("Validation_InvalidValue"); } }
			public string Validation_NameDuplicate { get => _Validation_NameDuplicate; set { _Validation_NameDuplicate = value; OnPropertyChanged("Validation_NameDuplicate"); } }
			public string Validation_PasswordConfirmation { get => _Validation_PasswordConfirmation; set { _Validation_PasswordConfirmation = value; OnPropertyChanged("Validation_PasswordConfirmation"); } }
			public string Validation_ServerConnectionDuplicate { get => _Validation_ServerConnectionDuplicate; set { _Validation_ServerConnectionDuplicate = value; OnPropertyChanged("Validation_ServerConnectionDuplicate"); } }
			public string Validation_ValueMustBeInRange { get => _Validation_ValueMustBeInRange; set { _Validation_ValueMustBeInRange = value; OnPropertyChanged("Validation_ValueMustBeInRange"); } }
			public string txt_Report_MessagesByType { get => _txt_Report_MessagesByType; set { _txt_Report_MessagesByType = value; OnPropertyChanged("txt_Report_MessagesByType"); } }
			public string txt_Report_AverageIndividualLoadingLevelsChannels { get => _txt_Report_AverageIndividualLoadingLevelsChannels; set { _txt_Report_AverageIndividualLoadingLevelsChannels = value; OnPropertyChanged("txt_Report_AverageIndividualLoadingLevelsChannels"); } }
			public string txt_Report_btn_DrillUp { get => _txt_Report_btn_DrillUp; set { _txt_Report_btn_DrillUp = value; OnPropertyChanged("txt_Report_btn_DrillUp"); } }
			public string txt_Report_btn_FilterInfo { get => _txt_Report_btn_FilterInfo; set { _txt_Report_btn_FilterInfo = value; OnPropertyChanged("txt_Report_btn_FilterInfo"); } }
			public string txt_Report_btn_Scroll { get => _txt_Report_btn_Scroll; set { _txt_Report_btn_Scroll = value; OnPropertyChanged("txt_Report_btn_Scroll"); } }
			public string txt_Report_Channels { get => _txt_Report_Channels; set { _txt_Report_Channels = value; OnPropertyChanged("txt_Report_Channels"); } }
			public string txt_Report_FrequencyUsage { get => _txt_Report_FrequencyUsage; set { _txt_Report_FrequencyUsage = value; OnPropertyChanged("txt_Report_FrequencyUsage"); } }
			public string txt_Report_LoadingLevel { get => _txt_Report_LoadingLevel; set { _txt_Report_LoadingLevel = value; OnPropertyChanged("txt_Report_LoadingLevel"); } }
			public string txt_Report_LoadingLevelsChannels { get => _txt_Report_LoadingLevelsChannels; set { _txt_Report_LoadingLevelsChannels = value; OnPropertyChanged("txt_Report_LoadingLevelsChannels"); } }
			public string Enum_ChannelsSeriesType_AllBusy { get => _Enum_ChannelsSeriesType_AllBusy; set { _Enum_ChannelsSeriesType_AllBusy = value; OnPropertyChanged("Enum_ChannelsSeriesType_AllBusy"); } }
			public string txt_Grid_btn_ColumnSelection { get => _txt_Grid_btn_ColumnSelection; set { _txt_Grid_btn_ColumnSelection = value; OnPropertyChanged("txt_Grid_btn_ColumnSelection"); } }
			public string txt_Grid_btn_Filter { get => _txt_Grid_btn_Filter; set { _txt_Grid_btn_Filter = value; OnPropertyChanged("txt_Grid_btn_Filter"); } }
			public string txt_Grid_btn_Group { get => _txt_Grid_btn_Group; set { _txt_Grid_btn_Group = value; OnPropertyChanged("txt_Grid_btn_Group"); } }
			public string txt_Grid_btn_Restore { get => _txt_Grid_btn_Restore; set { _txt_Grid_btn_Restore = value; OnPropertyChanged("txt_Grid_btn_Restore"); } }
			public string Text_Channels_LabelPattern { get => _Text_Channels_LabelPattern; set { _Text_Channels_LabelPattern = value; OnPropertyChanged("Text_Channels_LabelPattern"); } }
			public string Text_CommonCalls { get => _Text_CommonCalls; set { _Text_CommonCalls = value; OnPropertyChanged("Text_CommonCalls"); } }
			public string Text_CommonCalls_LabelPattern { get => _Text_CommonCalls_LabelPattern; set { _Text_CommonCalls_LabelPattern = value; OnPropertyChanged("Text_CommonCalls_LabelPattern"); } }
			public string Text_Date_LabelPattern { get => _Text_Date_LabelPattern; set { _Text_Date_LabelPattern = value; OnPropertyChanged("Text_Date_LabelPattern"); } }
			public string Text_GroupCalls { get => _Text_GroupCalls; set { _Text_GroupCalls = value; OnPropertyChanged("Text_GroupCalls"); } }
			public string Text_GroupCalls_LabelPattern { get => _Text_GroupCalls_LabelPattern; set { _Text_GroupCalls_LabelPattern = value; OnPropertyChanged("Text_GroupCalls_LabelPattern"); } }
			public string Text_Load_LabelPattern { get => _Text_Load_LabelPattern; set { _Text_Load_LabelPattern = value; OnPropertyChanged("Text_Load_LabelPattern"); } }
			public string Text_LocationPackages { get => _Text_LocationPackages; set { _Text_LocationPackages = value; OnPropertyChanged("Text_LocationPackages"); } }
			public string Text_LocationPackages_LabelPattern { get => _Text_LocationPackages_LabelPattern; set { _Text_LocationPackages_LabelPattern = value; OnPropertyChanged("Text_LocationPackages_LabelPattern"); } }
			public string Text_PrivateCalls { get => _Text_PrivateCalls; set { _Text_PrivateCalls = value; OnPropertyChanged("Text_PrivateCalls"); } }
			public string Text_PrivateCalls_LabelPattern { get => _Text_PrivateCalls_LabelPattern; set { _Text_PrivateCalls_LabelPattern = value; OnPropertyChanged("Text_PrivateCalls_LabelPattern"); } }
			public string Text_RegistrationPackage { get => _Text_RegistrationPackage; set { _Text_RegistrationPackage = value; OnPropertyChanged("Text_RegistrationPackage"); } }
			public string Text_RegistrationPackage_LabelPattern { get => _Text_RegistrationPackage_LabelPattern; set { _Text_RegistrationPackage_LabelPattern = value; OnPropertyChanged("Text_RegistrationPackage_LabelPattern"); } }
			public string Text_SystemPackages { get => _Text_SystemPackages; set { _Text_SystemPackages = value; OnPropertyChanged("Text_SystemPackages"); } }
			public string Text_SystemPackages_LabelPattern { get => _Text_SystemPackages_LabelPattern; set { _Text_SystemPackages_LabelPattern = value; OnPropertyChanged("Text_SystemPackages_LabelPattern"); } }
			public string Text_TelemetryPackages { get => _Text_TelemetryPackages; set { _Text_TelemetryPackages = value; OnPropertyChanged("Text_TelemetryPackages"); } }
			public string Text_TelemetryPackages_LabelPattern { get => _Text_TelemetryPackages_LabelPattern; set { _Text_TelemetryPackages_LabelPattern = value; OnPropertyChanged("Text_TelemetryPackages_LabelPattern"); } }
			public string Text_TextMessagesPackages { get => _Text_TextMessagesPackages; set { _Text_TextMessagesPackages = value; OnPropertyChanged("Text_TextMessagesPackages"); } }
			public string Text_TextMessagesPackages_LabelPattern { get => _Text_TextMessagesPackages_LabelPattern; set { _Text_TextMessagesPackages_LabelPattern = value; OnPropertyChanged("Text_TextMessagesPackages_LabelPattern"); } }
			public string Text_UserPackages { get => _Text_UserPackages; set { _Text_UserPackages = value; OnPropertyChanged("Text_UserPackages"); } }
			public string Text_UserPackages_LabelPattern { get => _Text_UserPackages_LabelPattern; set { _Text_UserPackages_LabelPattern = value; OnPropertyChanged("Text_UserPackages_LabelPattern"); } }
			public string Report_DateTime { get => _Report_DateTime; set { _Report_DateTime = value; OnPropertyChanged("Report_DateTime"); } }
			public string Report_Guid { get => _Report_Guid; set { _Report_Guid = value; OnPropertyChanged("Report_Guid"); } }
			public string Report_Info { get => _Report_Info; set { _Report_Info = value; OnPropertyChanged("Report_Info"); } }
			public string emptyText_CallsGrid { get => _emptyText_CallsGrid; set { _emptyText_CallsGrid = value; OnPropertyChanged("emptyText_CallsGrid"); } }
			public string emptyText_StateGrid { get => _emptyText_StateGrid; set { _emptyText_StateGrid = value; OnPropertyChanged("emptyText_StateGrid"); } }
			public string txt_btn_ClearAllSelections { get => _txt_btn_ClearAllSelections; set { _txt_btn_ClearAllSelections = value; OnPropertyChanged("txt_btn_ClearAllSelections"); } }
			public string txt_datailedView { get => _txt_datailedView; set { _txt_datailedView = value; OnPropertyChanged("txt_datailedView"); } }
			public string txt_processing { get => _txt_processing; set { _txt_processing = value; OnPropertyChanged("txt_processing"); } }
			public string Enum_IncidentStatus_Closed { get => _Enum_IncidentStatus_Closed; set { _Enum_IncidentStatus_Closed = value; OnPropertyChanged("Enum_IncidentStatus_Closed"); } }
			public string Enum_IncidentStatus_InWork { get => _Enum_IncidentStatus_InWork; set { _Enum_IncidentStatus_InWork = value; OnPropertyChanged("Enum_IncidentStatus_InWork"); } }
			public string Enum_IncidentStatus_New { get => _Enum_IncidentStatus_New; set { _Enum_IncidentStatus_New = value; OnPropertyChanged("Enum_IncidentStatus_New"); } }
			public string Enum_IncidentStatus_Pending { get => _Enum_IncidentStatus_Pending; set { _Enum_IncidentStatus_Pending = value; OnPropertyChanged("Enum_IncidentStatus_Pending"); } }
			public string txt_im_Assign { get => _txt_im_Assign; set { _txt_im_Assign = value; OnPropertyChanged("txt_im_Assign"); } }
			public string txt_im_Assignee { get => _txt_im_Assignee; set { _txt_im_Assignee = value; OnPropertyChanged("txt_im_Assignee"); } }
			public string txt_im_AssignTo { get => _txt_im_AssignTo; set { _txt_im_AssignTo = value; OnPropertyChanged("txt_im_AssignTo"); } }
			public string txt_im_AssignToMe { get => _txt_im_AssignToMe; set { _txt_im_AssignToMe = value; OnPropertyChanged("txt_im_AssignToMe"); } }
			public string txt_im_Category { get => _txt_im_Category; set { _txt_im_Category = value; OnPropertyChanged("txt_im_Category"); } }
			public string txt_im_Created { get => _txt_im_Created; set { _txt_im_Created = value; OnPropertyChanged("txt_im_Created"); } }
			public string txt_im_Dates { get => _txt_im_Dates; set { _txt_im_Dates = value; OnPropertyChanged("txt_im_Dates"); } }
			public string txt_im_Description { get => _txt_im_Description; set { _txt_im_Description = value; OnPropertyChanged("txt_im_Description"); } }
			public string txt_im_Edit { get => _txt_im_Edit; set { _txt_im_Edit = value; OnPropertyChanged("txt_im_Edit"); } }
			public string txt_im_Events { get => _txt_im_Events; set { _txt_im_Events = value; OnPropertyChanged("txt_im_Events"); } }
			public string txt_im_History { get => _txt_im_History; set { _txt_im_History = value; OnPropertyChanged("txt_im_History"); } }
			public string txt_im_Incident { get => _txt_im_Incident; set { _txt_im_Incident = value; OnPropertyChanged("txt_im_Incident"); } }
			public string txt_im_InitialSupport { get => _txt_im_InitialSupport; set { _txt_im_InitialSupport = value; OnPropertyChanged("txt_im_InitialSupport"); } }
			public string txt_im_Note { get => _txt_im_Note; set { _txt_im_Note = value; OnPropertyChanged("txt_im_Note"); } }
			public string txt_im_Priority { get => _txt_im_Priority; set { _txt_im_Priority = value; OnPropertyChanged("txt_im_Priority"); } }
			public string txt_im_Reload { get => _txt_im_Reload; set { _txt_im_Reload = value; OnPropertyChanged("txt_im_Reload"); } }
			public string txt_im_Status { get => _txt_im_Status; set { _txt_im_Status = value; OnPropertyChanged("txt_im_Status"); } }
			public string txt_im_Subcategory { get => _txt_im_Subcategory; set { _txt_im_Subcategory = value; OnPropertyChanged("txt_im_Subcategory"); } }
			public string txt_im_TimetoFirstReaction { get => _txt_im_TimetoFirstReaction; set { _txt_im_TimetoFirstReaction = value; OnPropertyChanged("txt_im_TimetoFirstReaction"); } }
			public string txt_im_TimetoResolution { get => _txt_im_TimetoResolution; set { _txt_im_TimetoResolution = value; OnPropertyChanged("txt_im_TimetoResolution"); } }
			public string txt_im_Updated { get => _txt_im_Updated; set { _txt_im_Updated = value; OnPropertyChanged("txt_im_Updated"); } }
			public string txt_im_Workflow { get => _txt_im_Workflow; set { _txt_im_Workflow = value; OnPropertyChanged("txt_im_Workflow"); } }
			public string txt_im_history_Category { get => _txt_im_history_Category; set { _txt_im_history_Category = value; OnPropertyChanged("txt_im_history_Category"); } }
			public string txt_im_history_changed { get => _txt_im_history_changed; set { _txt_im_history_changed = value; OnPropertyChanged("txt_im_history_changed"); } }
			public string txt_im_history_ConfirmedNotification { get => _txt_im_history_ConfirmedNotification; set { _txt_im_history_ConfirmedNotification = value; OnPropertyChanged("txt_im_history_ConfirmedNotification"); } }
			public string txt_im_history_EmailList { get => _txt_im_history_EmailList; set { _txt_im_history_EmailList = value; OnPropertyChanged("txt_im_history_EmailList"); } }
			public string txt_im_history_ErrorSendingNotification { get => _txt_im_history_ErrorSendingNotification; set { _txt_im_history_ErrorSendingNotification = value; OnPropertyChanged("txt_im_history_ErrorSendingNotification"); } }
			public string txt_im_history_LoadError { get => _txt_im_history_LoadError; set { _txt_im_history_LoadError = value; OnPropertyChanged("txt_im_history_LoadError"); } }
			public string txt_im_history_Notification { get => _txt_im_history_Notification; set { _txt_im_history_Notification = value; OnPropertyChanged("txt_im_history_Notification"); } }
			public string txt_im_history_NotificationFor { get => _txt_im_history_NotificationFor; set { _txt_im_history_NotificationFor = value; OnPropertyChanged("txt_im_history_NotificationFor"); } }
			public string txt_im_history_Priority { get => _txt_im_history_Priority; set { _txt_im_history_Priority = value; OnPropertyChanged("txt_im_history_Priority"); } }
			public string txt_im_history_SlaClose { get => _txt_im_history_SlaClose; set { _txt_im_history_SlaClose = value; OnPropertyChanged("txt_im_history_SlaClose"); } }
			public string txt_im_history_SlaReaction { get => _txt_im_history_SlaReaction; set { _txt_im_history_SlaReaction = value; OnPropertyChanged("txt_im_history_SlaReaction"); } }
			public string txt_im_history_SnmpSendError { get => _txt_im_history_SnmpSendError; set { _txt_im_history_SnmpSendError = value; OnPropertyChanged("txt_im_history_SnmpSendError"); } }
			public string txt_im_history_Status { get => _txt_im_history_Status; set { _txt_im_history_Status = value; OnPropertyChanged("txt_im_history_Status"); } }
			public string txt_im_history_SubCategory { get => _txt_im_history_SubCategory; set { _txt_im_history_SubCategory = value; OnPropertyChanged("txt_im_history_SubCategory"); } }
			public string txt_im_history_ThroughTheConsole { get => _txt_im_history_ThroughTheConsole; set { _txt_im_history_ThroughTheConsole = value; OnPropertyChanged("txt_im_history_ThroughTheConsole"); } }
			public string txt_im_history_to { get => _txt_im_history_to; set { _txt_im_history_to = value; OnPropertyChanged("txt_im_history_to"); } }
			public string txt_im_history_UpdatedBy { get => _txt_im_history_UpdatedBy; set { _txt_im_history_UpdatedBy = value; OnPropertyChanged("txt_im_history_UpdatedBy"); } }
			public string txt_im_history_User { get => _txt_im_history_User; set { _txt_im_history_User = value; OnPropertyChanged("txt_im_history_User"); } }
			public string txt_im_history_UsersWhoHaveNotReceivedNotification { get => _txt_im_history_UsersWhoHaveNotReceivedNotification; set { _txt_im_history_UsersWhoHaveNotReceivedNotification = value; OnPropertyChanged("txt_im_history_UsersWhoHaveNotReceivedNotification"); } }
			public string txt_im_history_UsersWhoReceivedButNotConfirm { get => _txt_im_history_UsersWhoReceivedButNotConfirm; set { _txt_im_history_UsersWhoReceivedButNotConfirm = value; OnPropertyChanged("txt_im_history_UsersWhoReceivedButNotConfirm"); } }
			public string txt_im_history_ViaEmail { get => _txt_im_history_ViaEmail; set { _txt_im_history_ViaEmail = value; OnPropertyChanged("txt_im_history_ViaEmail"); } }
			public string txt_im_history_ViaPush { get => _txt_im_history_ViaPush; set { _txt_im_history_ViaPush = value; OnPropertyChanged("txt_im_history_ViaPush"); } }
			public string txt_im_OrderbyPriority { get => _txt_im_OrderbyPriority; set { _txt_im_OrderbyPriority = value; OnPropertyChanged("txt_im_OrderbyPriority"); } }
			public string txt_im_OrderbyPriorityDesc { get => _txt_im_OrderbyPriorityDesc; set { _txt_im_OrderbyPriorityDesc = value; OnPropertyChanged("txt_im_OrderbyPriorityDesc"); } }
			public string Enum_IncidentCategory_Application { get => _Enum_IncidentCategory_Application; set { _Enum_IncidentCategory_Application = value; OnPropertyChanged("Enum_IncidentCategory_Application"); } }
			public string Enum_IncidentCategory_RadioSystems { get => _Enum_IncidentCategory_RadioSystems; set { _Enum_IncidentCategory_RadioSystems = value; OnPropertyChanged("Enum_IncidentCategory_RadioSystems"); } }
			public string Enum_IncidentCategory_Security { get => _Enum_IncidentCategory_Security; set { _Enum_IncidentCategory_Security = value; OnPropertyChanged("Enum_IncidentCategory_Security"); } }
			public string Enum_IncidentSubCategory_Database { get => _Enum_IncidentSubCategory_Database; set { _Enum_IncidentSubCategory_Database = value; OnPropertyChanged("Enum_IncidentSubCategory_Database"); } }
			public string Enum_IncidentSubCategory_Health { get => _Enum_IncidentSubCategory_Health; set { _Enum_IncidentSubCategory_Health = value; OnPropertyChanged("Enum_IncidentSubCategory_Health"); } }
			public string Enum_IncidentSubCategory_Connection { get => _Enum_IncidentSubCategory_Connection; set { _Enum_IncidentSubCategory_Connection = value; OnPropertyChanged("Enum_IncidentSubCategory_Connection"); } }
			public string Enum_IncidentSubCategory_Rcm { get => _Enum_IncidentSubCategory_Rcm; set { _Enum_IncidentSubCategory_Rcm = value; OnPropertyChanged("Enum_IncidentSubCategory_Rcm"); } }
			public string Enum_IncidentSubCategory_Rdac { get => _Enum_IncidentSubCategory_Rdac; set { _Enum_IncidentSubCategory_Rdac = value; OnPropertyChanged("Enum_IncidentSubCategory_Rdac"); } }
			public string Enum_IncidentSubCategory_Usage { get => _Enum_IncidentSubCategory_Usage; set { _Enum_IncidentSubCategory_Usage = value; OnPropertyChanged("Enum_IncidentSubCategory_Usage"); } }
			public string Enum_IncidentSubCategory_Accounts { get => _Enum_IncidentSubCategory_Accounts; set { _Enum_IncidentSubCategory_Accounts = value; OnPropertyChanged("Enum_IncidentSubCategory_Accounts"); } }
			public string Enum_IncidentSubCategory_FailedLogin { get => _Enum_IncidentSubCategory_FailedLogin; set { _Enum_IncidentSubCategory_FailedLogin = value; OnPropertyChanged("Enum_IncidentSubCategory_FailedLogin"); } }
			public string Enum_IncidentSubCategory_Unknown { get => _Enum_IncidentSubCategory_Unknown; set { _Enum_IncidentSubCategory_Unknown = value; OnPropertyChanged("Enum_IncidentSubCategory_Unknown"); } }
			public string LoadState_LoadedEmpty { get => _LoadState_LoadedEmpty; set { _LoadState_LoadedEmpty = value; OnPropertyChanged("LoadState_LoadedEmpty"); } }
			public string txtClientId { get => _txtClientId; set { _txtClientId = value; OnPropertyChanged("txtClientId"); } }
			public string txtClosePreset { get => _txtClosePreset; set { _txtClosePreset = value; OnPropertyChanged("txtClosePreset"); } }
			public string txtCreationPreset { get => _txtCreationPreset; set { _txtCreationPreset = value; OnPropertyChanged("txtCreationPreset"); } }
			public string txtEditPreset { get => _txtEditPreset; set { _txtEditPreset = value; OnPropertyChanged("txtEditPreset"); } }
			public string txtNewEmail { get => _txtNewEmail; set { _txtNewEmail = value; OnPropertyChanged("txtNewEmail"); } }
			public string txtOauthEmail { get => _txtOauthEmail; set { _txtOauthEmail = value; OnPropertyChanged("txtOauthEmail"); } }
			public string txtResultSendingError { get => _txtResultSendingError; set { _txtResultSendingError = value; OnPropertyChanged("txtResultSendingError"); } }
			public string txtResultSendingSuccess { get => _txtResultSendingSuccess; set { _txtResultSendingSuccess = value; OnPropertyChanged("txtResultSendingSuccess"); } }
			public string txtSecretKey { get => _txtSecretKey; set { _txtSecretKey = value; OnPropertyChanged("txtSecretKey"); } }
			public string txtSelectedOauthProvider { get => _txtSelectedOauthProvider; set { _txtSelectedOauthProvider = value; OnPropertyChanged("txtSelectedOauthProvider"); } }
			public string txtTestMessageSubject { get => _txtTestMessageSubject; set { _txtTestMessageSubject = value; OnPropertyChanged("txtTestMessageSubject"); } }
			public string txtTestMessageText { get => _txtTestMessageText; set { _txtTestMessageText = value; OnPropertyChanged("txtTestMessageText"); } }
			public string Cmd_Logout { get => _Cmd_Logout; set { _Cmd_Logout = value; OnPropertyChanged("Cmd_Logout"); } }
			public string Cmd_DisableAccount { get => _Cmd_DisableAccount; set { _Cmd_DisableAccount = value; OnPropertyChanged("Cmd_DisableAccount"); } }
			public string Cmd_EnableAccount { get => _Cmd_EnableAccount; set { _Cmd_EnableAccount = value; OnPropertyChanged("Cmd_EnableAccount"); } }
		}
		#endregion DataObject
	}
}
