namespace GALVETIX.Map.Wpf.Properties {
    using System;
    using System.ComponentModel;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
		
		private partial class Resources_DO : IResources_DO, INotifyPropertyChanged 
		{
			public event PropertyChangedEventHandler PropertyChanged;
			
			protected void OnPropertyChanged(String name) 
			{
				PropertyChangedEventHandler handler = PropertyChanged;
				if (handler != null) 
				{
					handler(this, new PropertyChangedEventArgs(name));
				}
			}
			
			public System.String txtCancel
			{
				get
				{
					return _txtCancel;
				}
				
				set
				{
					_txtCancel = value;
					OnPropertyChanged("txtCancel");
				}
			}
			
			public System.String txtRequestMapTileColon
			{
				get
				{
					return _txtRequestMapTileColon;
				}
				
				set
				{
					_txtRequestMapTileColon = value;
					OnPropertyChanged("txtRequestMapTileColon");
				}
			}
			
			public System.String txtThunderforestAPIKeysColon
			{
				get
				{
					return _txtThunderforestAPIKeysColon;
				}
				
				set
				{
					_txtThunderforestAPIKeysColon = value;
					OnPropertyChanged("txtThunderforestAPIKeysColon");
				}
			}
			
			public System.String txtBaiduAPIKeysColon
			{
				get
				{
					return _txtBaiduAPIKeysColon;
				}
				
				set
				{
					_txtBaiduAPIKeysColon = value;
					OnPropertyChanged("txtBaiduAPIKeysColon");
				}
			}
			
			public System.String txtGoogleAPIKeysColon
			{
				get
				{
					return _txtGoogleAPIKeysColon;
				}
				
				set
				{
					_txtGoogleAPIKeysColon = value;
					OnPropertyChanged("txtGoogleAPIKeysColon");
				}
			}
			
			public System.String txtYandexAPIKeysColon
			{
				get
				{
					return _txtYandexAPIKeysColon;
				}
				
				set
				{
					_txtYandexAPIKeysColon = value;
					OnPropertyChanged("txtYandexAPIKeysColon");
				}
			}
			
			public System.String txtBingMapsKeysColon
			{
				get
				{
					return _txtBingMapsKeysColon;
				}
				
				set
				{
					_txtBingMapsKeysColon = value;
					OnPropertyChanged("txtBingMapsKeysColon");
				}
			}
			
			public System.String txt_days
			{
				get
				{
					return _txt_days;
				}
				
				set
				{
					_txt_days = value;
					OnPropertyChanged("txt_days");
				}
			}
			
			public System.String txtMapConfiguration
			{
				get
				{
					return _txtMapConfiguration;
				}
				
				set
				{
					_txtMapConfiguration = value;
					OnPropertyChanged("txtMapConfiguration");
				}
			}
			
			public System.String txt_Test
			{
				get
				{
					return _txt_Test;
				}
				
				set
				{
					_txt_Test = value;
					OnPropertyChanged("txt_Test");
				}
			}
			
			public System.String txtBulkLoad_ButtonClose
			{
				get
				{
					return _txtBulkLoad_ButtonClose;
				}
				
				set
				{
					_txtBulkLoad_ButtonClose = value;
					OnPropertyChanged("txtBulkLoad_ButtonClose");
				}
			}
			
			public System.String txtBulkLoad_ButtonStart
			{
				get
				{
					return _txtBulkLoad_ButtonStart;
				}
				
				set
				{
					_txtBulkLoad_ButtonStart = value;
					OnPropertyChanged("txtBulkLoad_ButtonStart");
				}
			}
			
			public System.String txtBulkLoad_ButtonStop
			{
				get
				{
					return _txtBulkLoad_ButtonStop;
				}
				
				set
				{
					_txtBulkLoad_ButtonStop = value;
					OnPropertyChanged("txtBulkLoad_ButtonStop");
				}
			}
			
			public System.String txtBulkLoad_ExpireTilesDays
			{
				get
				{
					return _txtBulkLoad_ExpireTilesDays;
				}
				
				set
				{
					_txtBulkLoad_ExpireTilesDays = value;
					OnPropertyChanged("txtBulkLoad_ExpireTilesDays");
				}
			}
			
			public System.String txtBulkLoad_Progress
			{
				get
				{
					return _txtBulkLoad_Progress;
				}
				
				set
				{
					_txtBulkLoad_Progress = value;
					OnPropertyChanged("txtBulkLoad_Progress");
				}
			}
			
			public System.String txtBulkLoad_RedownloadAllTiles
			{
				get
				{
					return _txtBulkLoad_RedownloadAllTiles;
				}
				
				set
				{
					_txtBulkLoad_RedownloadAllTiles = value;
					OnPropertyChanged("txtBulkLoad_RedownloadAllTiles");
				}
			}
			
			public System.String txtBulkLoad_Region
			{
				get
				{
					return _txtBulkLoad_Region;
				}
				
				set
				{
					_txtBulkLoad_Region = value;
					OnPropertyChanged("txtBulkLoad_Region");
				}
			}
			
			public System.String txtBulkLoad_ReportText
			{
				get
				{
					return _txtBulkLoad_ReportText;
				}
				
				set
				{
					_txtBulkLoad_ReportText = value;
					OnPropertyChanged("txtBulkLoad_ReportText");
				}
			}
			
			public System.String txtBulkLoad_ShowPreview
			{
				get
				{
					return _txtBulkLoad_ShowPreview;
				}
				
				set
				{
					_txtBulkLoad_ShowPreview = value;
					OnPropertyChanged("txtBulkLoad_ShowPreview");
				}
			}
			
			public System.String txtBulkLoad_ShowProgress
			{
				get
				{
					return _txtBulkLoad_ShowProgress;
				}
				
				set
				{
					_txtBulkLoad_ShowProgress = value;
					OnPropertyChanged("txtBulkLoad_ShowProgress");
				}
			}
			
			public System.String txtBulkLoad_StopDownloading
			{
				get
				{
					return _txtBulkLoad_StopDownloading;
				}
				
				set
				{
					_txtBulkLoad_StopDownloading = value;
					OnPropertyChanged("txtBulkLoad_StopDownloading");
				}
			}
			
			public System.String txtBulkLoad_Title
			{
				get
				{
					return _txtBulkLoad_Title;
				}
				
				set
				{
					_txtBulkLoad_Title = value;
					OnPropertyChanged("txtBulkLoad_Title");
				}
			}
			
			public System.String txtBulkLoad_Zoom
			{
				get
				{
					return _txtBulkLoad_Zoom;
				}
				
				set
				{
					_txtBulkLoad_Zoom = value;
					OnPropertyChanged("txtBulkLoad_Zoom");
				}
			}
			
			public System.String txtDownloadProcessAlreadyRunning
			{
				get
				{
					return _txtDownloadProcessAlreadyRunning;
				}
				
				set
				{
					_txtDownloadProcessAlreadyRunning = value;
					OnPropertyChanged("txtDownloadProcessAlreadyRunning");
				}
			}
			
			public System.String txtOfflineMapDoesNotSupportDownloading
			{
				get
				{
					return _txtOfflineMapDoesNotSupportDownloading;
				}
				
				set
				{
					_txtOfflineMapDoesNotSupportDownloading = value;
					OnPropertyChanged("txtOfflineMapDoesNotSupportDownloading");
				}
			}
			
			public System.String txtIllegalSymbilsInFolderName_VVV
			{
				get
				{
					return _txtIllegalSymbilsInFolderName_VVV;
				}
				
				set
				{
					_txtIllegalSymbilsInFolderName_VVV = value;
					OnPropertyChanged("txtIllegalSymbilsInFolderName_VVV");
				}
			}
			
			public System.String txtTooLongDirectoryName
			{
				get
				{
					return _txtTooLongDirectoryName;
				}
				
				set
				{
					_txtTooLongDirectoryName = value;
					OnPropertyChanged("txtTooLongDirectoryName");
				}
			}
			
			public System.String txtCannotCreateDirectory
			{
				get
				{
					return _txtCannotCreateDirectory;
				}
				
				set
				{
					_txtCannotCreateDirectory = value;
					OnPropertyChanged("txtCannotCreateDirectory");
				}
			}
			
			public System.String txtBulkLoad_Failed
			{
				get
				{
					return _txtBulkLoad_Failed;
				}
				
				set
				{
					_txtBulkLoad_Failed = value;
					OnPropertyChanged("txtBulkLoad_Failed");
				}
			}
			
			public System.String txtBulkLoad_InLocalCache
			{
				get
				{
					return _txtBulkLoad_InLocalCache;
				}
				
				set
				{
					_txtBulkLoad_InLocalCache = value;
					OnPropertyChanged("txtBulkLoad_InLocalCache");
				}
			}
			
			public System.String txtBulkLoad_LoadedFromWeb
			{
				get
				{
					return _txtBulkLoad_LoadedFromWeb;
				}
				
				set
				{
					_txtBulkLoad_LoadedFromWeb = value;
					OnPropertyChanged("txtBulkLoad_LoadedFromWeb");
				}
			}
			
			public System.String txtBulkLoad_LoadedLevel
			{
				get
				{
					return _txtBulkLoad_LoadedLevel;
				}
				
				set
				{
					_txtBulkLoad_LoadedLevel = value;
					OnPropertyChanged("txtBulkLoad_LoadedLevel");
				}
			}
			
			public System.String txtBulkLoad_Status
			{
				get
				{
					return _txtBulkLoad_Status;
				}
				
				set
				{
					_txtBulkLoad_Status = value;
					OnPropertyChanged("txtBulkLoad_Status");
				}
			}
			
			public System.String txtBulkLoad_TilesToDownload
			{
				get
				{
					return _txtBulkLoad_TilesToDownload;
				}
				
				set
				{
					_txtBulkLoad_TilesToDownload = value;
					OnPropertyChanged("txtBulkLoad_TilesToDownload");
				}
			}
			
			public System.String txtBulkLoad_UpdatedFromWeb
			{
				get
				{
					return _txtBulkLoad_UpdatedFromWeb;
				}
				
				set
				{
					_txtBulkLoad_UpdatedFromWeb = value;
					OnPropertyChanged("txtBulkLoad_UpdatedFromWeb");
				}
			}
			
			public System.String txtBulkLoad_ZoomLevel
			{
				get
				{
					return _txtBulkLoad_ZoomLevel;
				}
				
				set
				{
					_txtBulkLoad_ZoomLevel = value;
					OnPropertyChanged("txtBulkLoad_ZoomLevel");
				}
			}
			
			public System.String txtVR_CallTypes
			{
				get
				{
					return _txtVR_CallTypes;
				}
				
				set
				{
					_txtVR_CallTypes = value;
					OnPropertyChanged("txtVR_CallTypes");
				}
			}
			
			public System.String txtVR_COLUMN_Date
			{
				get
				{
					return _txtVR_COLUMN_Date;
				}
				
				set
				{
					_txtVR_COLUMN_Date = value;
					OnPropertyChanged("txtVR_COLUMN_Date");
				}
			}
			
			public System.String txtVR_COLUMN_Details
			{
				get
				{
					return _txtVR_COLUMN_Details;
				}
				
				set
				{
					_txtVR_COLUMN_Details = value;
					OnPropertyChanged("txtVR_COLUMN_Details");
				}
			}
			
			public System.String txtVR_COLUMN_Dispatchers
			{
				get
				{
					return _txtVR_COLUMN_Dispatchers;
				}
				
				set
				{
					_txtVR_COLUMN_Dispatchers = value;
					OnPropertyChanged("txtVR_COLUMN_Dispatchers");
				}
			}
			
			public System.String txtVR_COLUMN_GroupName
			{
				get
				{
					return _txtVR_COLUMN_GroupName;
				}
				
				set
				{
					_txtVR_COLUMN_GroupName = value;
					OnPropertyChanged("txtVR_COLUMN_GroupName");
				}
			}
			
			public System.String txtVR_COLUMN_LogicalGroupName
			{
				get
				{
					return _txtVR_COLUMN_LogicalGroupName;
				}
				
				set
				{
					_txtVR_COLUMN_LogicalGroupName = value;
					OnPropertyChanged("txtVR_COLUMN_LogicalGroupName");
				}
			}
			
			public System.String txtVR_COLUMN_Members
			{
				get
				{
					return _txtVR_COLUMN_Members;
				}
				
				set
				{
					_txtVR_COLUMN_Members = value;
					OnPropertyChanged("txtVR_COLUMN_Members");
				}
			}
			
			public System.String txtVR_COLUMN_Message
			{
				get
				{
					return _txtVR_COLUMN_Message;
				}
				
				set
				{
					_txtVR_COLUMN_Message = value;
					OnPropertyChanged("txtVR_COLUMN_Message");
				}
			}
			
			public System.String txtVR_COLUMN_Note
			{
				get
				{
					return _txtVR_COLUMN_Note;
				}
				
				set
				{
					_txtVR_COLUMN_Note = value;
					OnPropertyChanged("txtVR_COLUMN_Note");
				}
			}
			
			public System.String txtVR_COLUMN_RadioSystem
			{
				get
				{
					return _txtVR_COLUMN_RadioSystem;
				}
				
				set
				{
					_txtVR_COLUMN_RadioSystem = value;
					OnPropertyChanged("txtVR_COLUMN_RadioSystem");
				}
			}
			
			public System.String txtVR_COLUMN_Recipient
			{
				get
				{
					return _txtVR_COLUMN_Recipient;
				}
				
				set
				{
					_txtVR_COLUMN_Recipient = value;
					OnPropertyChanged("txtVR_COLUMN_Recipient");
				}
			}
			
			public System.String txtVR_COLUMN_Sender
			{
				get
				{
					return _txtVR_COLUMN_Sender;
				}
				
				set
				{
					_txtVR_COLUMN_Sender = value;
					OnPropertyChanged("txtVR_COLUMN_Sender");
				}
			}
			
			public System.String txtVR_COLUMN_System
			{
				get
				{
					return _txtVR_COLUMN_System;
				}
				
				set
				{
					_txtVR_COLUMN_System = value;
					OnPropertyChanged("txtVR_COLUMN_System");
				}
			}
			
			public System.String txtVR_COLUMN_Type
			{
				get
				{
					return _txtVR_COLUMN_Type;
				}
				
				set
				{
					_txtVR_COLUMN_Type = value;
					OnPropertyChanged("txtVR_COLUMN_Type");
				}
			}
			
			public System.String txtVR_DataNotAvailable
			{
				get
				{
					return _txtVR_DataNotAvailable;
				}
				
				set
				{
					_txtVR_DataNotAvailable = value;
					OnPropertyChanged("txtVR_DataNotAvailable");
				}
			}
			
			public System.String txtVR_ENUM_BroadcastCall
			{
				get
				{
					return _txtVR_ENUM_BroadcastCall;
				}
				
				set
				{
					_txtVR_ENUM_BroadcastCall = value;
					OnPropertyChanged("txtVR_ENUM_BroadcastCall");
				}
			}
			
			public System.String txtVR_ENUM_EmergencyCall
			{
				get
				{
					return _txtVR_ENUM_EmergencyCall;
				}
				
				set
				{
					_txtVR_ENUM_EmergencyCall = value;
					OnPropertyChanged("txtVR_ENUM_EmergencyCall");
				}
			}
			
			public System.String txtVR_ENUM_FixedInterval
			{
				get
				{
					return _txtVR_ENUM_FixedInterval;
				}
				
				set
				{
					_txtVR_ENUM_FixedInterval = value;
					OnPropertyChanged("txtVR_ENUM_FixedInterval");
				}
			}
			
			public System.String txtVR_ENUM_GroupCall
			{
				get
				{
					return _txtVR_ENUM_GroupCall;
				}
				
				set
				{
					_txtVR_ENUM_GroupCall = value;
					OnPropertyChanged("txtVR_ENUM_GroupCall");
				}
			}
			
			public System.String txtVR_ENUM_IntercomCall
			{
				get
				{
					return _txtVR_ENUM_IntercomCall;
				}
				
				set
				{
					_txtVR_ENUM_IntercomCall = value;
					OnPropertyChanged("txtVR_ENUM_IntercomCall");
				}
			}
			
			public System.String txtVR_ENUM_Last24Hours
			{
				get
				{
					return _txtVR_ENUM_Last24Hours;
				}
				
				set
				{
					_txtVR_ENUM_Last24Hours = value;
					OnPropertyChanged("txtVR_ENUM_Last24Hours");
				}
			}
			
			public System.String txtVR_ENUM_Last30Days
			{
				get
				{
					return _txtVR_ENUM_Last30Days;
				}
				
				set
				{
					_txtVR_ENUM_Last30Days = value;
					OnPropertyChanged("txtVR_ENUM_Last30Days");
				}
			}
			
			public System.String txtVR_ENUM_Last4Hours
			{
				get
				{
					return _txtVR_ENUM_Last4Hours;
				}
				
				set
				{
					_txtVR_ENUM_Last4Hours = value;
					OnPropertyChanged("txtVR_ENUM_Last4Hours");
				}
			}
			
			public System.String txtVR_ENUM_Last7Days
			{
				get
				{
					return _txtVR_ENUM_Last7Days;
				}
				
				set
				{
					_txtVR_ENUM_Last7Days = value;
					OnPropertyChanged("txtVR_ENUM_Last7Days");
				}
			}
			
			public System.String txtVR_ENUM_LastHour
			{
				get
				{
					return _txtVR_ENUM_LastHour;
				}
				
				set
				{
					_txtVR_ENUM_LastHour = value;
					OnPropertyChanged("txtVR_ENUM_LastHour");
				}
			}
			
			public System.String txtVR_ENUM_PhoneCall
			{
				get
				{
					return _txtVR_ENUM_PhoneCall;
				}
				
				set
				{
					_txtVR_ENUM_PhoneCall = value;
					OnPropertyChanged("txtVR_ENUM_PhoneCall");
				}
			}
			
			public System.String txtVR_ENUM_PredefinedValues
			{
				get
				{
					return _txtVR_ENUM_PredefinedValues;
				}
				
				set
				{
					_txtVR_ENUM_PredefinedValues = value;
					OnPropertyChanged("txtVR_ENUM_PredefinedValues");
				}
			}
			
			public System.String txtVR_ENUM_PreviousMounth
			{
				get
				{
					return _txtVR_ENUM_PreviousMounth;
				}
				
				set
				{
					_txtVR_ENUM_PreviousMounth = value;
					OnPropertyChanged("txtVR_ENUM_PreviousMounth");
				}
			}
			
			public System.String txtVR_ENUM_PreviousWeek
			{
				get
				{
					return _txtVR_ENUM_PreviousWeek;
				}
				
				set
				{
					_txtVR_ENUM_PreviousWeek = value;
					OnPropertyChanged("txtVR_ENUM_PreviousWeek");
				}
			}
			
			public System.String txtVR_ENUM_PreviousYear
			{
				get
				{
					return _txtVR_ENUM_PreviousYear;
				}
				
				set
				{
					_txtVR_ENUM_PreviousYear = value;
					OnPropertyChanged("txtVR_ENUM_PreviousYear");
				}
			}
			
			public System.String txtVR_ENUM_PrivateCall
			{
				get
				{
					return _txtVR_ENUM_PrivateCall;
				}
				
				set
				{
					_txtVR_ENUM_PrivateCall = value;
					OnPropertyChanged("txtVR_ENUM_PrivateCall");
				}
			}
			
			public System.String txtVR_ENUM_RemoteMonitor
			{
				get
				{
					return _txtVR_ENUM_RemoteMonitor;
				}
				
				set
				{
					_txtVR_ENUM_RemoteMonitor = value;
					OnPropertyChanged("txtVR_ENUM_RemoteMonitor");
				}
			}
			
			public System.String txtVR_ENUM_Since
			{
				get
				{
					return _txtVR_ENUM_Since;
				}
				
				set
				{
					_txtVR_ENUM_Since = value;
					OnPropertyChanged("txtVR_ENUM_Since");
				}
			}
			
			public System.String txtVR_ENUM_ThisMounth
			{
				get
				{
					return _txtVR_ENUM_ThisMounth;
				}
				
				set
				{
					_txtVR_ENUM_ThisMounth = value;
					OnPropertyChanged("txtVR_ENUM_ThisMounth");
				}
			}
			
			public System.String txtVR_ENUM_ThisWeek
			{
				get
				{
					return _txtVR_ENUM_ThisWeek;
				}
				
				set
				{
					_txtVR_ENUM_ThisWeek = value;
					OnPropertyChanged("txtVR_ENUM_ThisWeek");
				}
			}
			
			public System.String txtVR_ENUM_ThisYear
			{
				get
				{
					return _txtVR_ENUM_ThisYear;
				}
				
				set
				{
					_txtVR_ENUM_ThisYear = value;
					OnPropertyChanged("txtVR_ENUM_ThisYear");
				}
			}
			
			public System.String txtVR_ENUM_Today
			{
				get
				{
					return _txtVR_ENUM_Today;
				}
				
				set
				{
					_txtVR_ENUM_Today = value;
					OnPropertyChanged("txtVR_ENUM_Today");
				}
			}
			
			public System.String txtVR_ENUM_Yesterday
			{
				get
				{
					return _txtVR_ENUM_Yesterday;
				}
				
				set
				{
					_txtVR_ENUM_Yesterday = value;
					OnPropertyChanged("txtVR_ENUM_Yesterday");
				}
			}
			
			public System.String txtVR_FilterByDateHigh
			{
				get
				{
					return _txtVR_FilterByDateHigh;
				}
				
				set
				{
					_txtVR_FilterByDateHigh = value;
					OnPropertyChanged("txtVR_FilterByDateHigh");
				}
			}
			
			public System.String txtVR_FilterByObjectsHigh
			{
				get
				{
					return _txtVR_FilterByObjectsHigh;
				}
				
				set
				{
					_txtVR_FilterByObjectsHigh = value;
					OnPropertyChanged("txtVR_FilterByObjectsHigh");
				}
			}
			
			public System.String txtVR_From
			{
				get
				{
					return _txtVR_From;
				}
				
				set
				{
					_txtVR_From = value;
					OnPropertyChanged("txtVR_From");
				}
			}
			
			public System.String txtVR_Groups
			{
				get
				{
					return _txtVR_Groups;
				}
				
				set
				{
					_txtVR_Groups = value;
					OnPropertyChanged("txtVR_Groups");
				}
			}
			
			public System.String txtVR_HideEmptyAudio
			{
				get
				{
					return _txtVR_HideEmptyAudio;
				}
				
				set
				{
					_txtVR_HideEmptyAudio = value;
					OnPropertyChanged("txtVR_HideEmptyAudio");
				}
			}
			
			public System.String txtVR_Information
			{
				get
				{
					return _txtVR_Information;
				}
				
				set
				{
					_txtVR_Information = value;
					OnPropertyChanged("txtVR_Information");
				}
			}
			
			public System.String txtVR_INFO_DownloadCanceled
			{
				get
				{
					return _txtVR_INFO_DownloadCanceled;
				}
				
				set
				{
					_txtVR_INFO_DownloadCanceled = value;
					OnPropertyChanged("txtVR_INFO_DownloadCanceled");
				}
			}
			
			public System.String txtVR_INFO_DownloadFileResult
			{
				get
				{
					return _txtVR_INFO_DownloadFileResult;
				}
				
				set
				{
					_txtVR_INFO_DownloadFileResult = value;
					OnPropertyChanged("txtVR_INFO_DownloadFileResult");
				}
			}
			
			public System.String txtVR_INFO_DownloadFinishedError
			{
				get
				{
					return _txtVR_INFO_DownloadFinishedError;
				}
				
				set
				{
					_txtVR_INFO_DownloadFinishedError = value;
					OnPropertyChanged("txtVR_INFO_DownloadFinishedError");
				}
			}
			
			public System.String txtVR_INFO_DownloadFinishedSuccess
			{
				get
				{
					return _txtVR_INFO_DownloadFinishedSuccess;
				}
				
				set
				{
					_txtVR_INFO_DownloadFinishedSuccess = value;
					OnPropertyChanged("txtVR_INFO_DownloadFinishedSuccess");
				}
			}
			
			public System.String txtVR_INFO_TaskDownloadFiles
			{
				get
				{
					return _txtVR_INFO_TaskDownloadFiles;
				}
				
				set
				{
					_txtVR_INFO_TaskDownloadFiles = value;
					OnPropertyChanged("txtVR_INFO_TaskDownloadFiles");
				}
			}
			
			public System.String txtVR_Members
			{
				get
				{
					return _txtVR_Members;
				}
				
				set
				{
					_txtVR_Members = value;
					OnPropertyChanged("txtVR_Members");
				}
			}
			
			public System.String txtVR_MembersColon
			{
				get
				{
					return _txtVR_MembersColon;
				}
				
				set
				{
					_txtVR_MembersColon = value;
					OnPropertyChanged("txtVR_MembersColon");
				}
			}
			
			public System.String txtVR_MENU_Save
			{
				get
				{
					return _txtVR_MENU_Save;
				}
				
				set
				{
					_txtVR_MENU_Save = value;
					OnPropertyChanged("txtVR_MENU_Save");
				}
			}
			
			public System.String txtVR_MENU_SaveInOneFile
			{
				get
				{
					return _txtVR_MENU_SaveInOneFile;
				}
				
				set
				{
					_txtVR_MENU_SaveInOneFile = value;
					OnPropertyChanged("txtVR_MENU_SaveInOneFile");
				}
			}
			
			public System.String txtVR_MESS_NoDataAvailableForReport
			{
				get
				{
					return _txtVR_MESS_NoDataAvailableForReport;
				}
				
				set
				{
					_txtVR_MESS_NoDataAvailableForReport = value;
					OnPropertyChanged("txtVR_MESS_NoDataAvailableForReport");
				}
			}
			
			public System.String txtVR_MESS_NoDataForDisplayDot
			{
				get
				{
					return _txtVR_MESS_NoDataForDisplayDot;
				}
				
				set
				{
					_txtVR_MESS_NoDataForDisplayDot = value;
					OnPropertyChanged("txtVR_MESS_NoDataForDisplayDot");
				}
			}
			
			public System.String txtVR_Reset
			{
				get
				{
					return _txtVR_Reset;
				}
				
				set
				{
					_txtVR_Reset = value;
					OnPropertyChanged("txtVR_Reset");
				}
			}
			
			public System.String txt_Search
			{
				get
				{
					return _txt_Search;
				}
				
				set
				{
					_txt_Search = value;
					OnPropertyChanged("txt_Search");
				}
			}
			
			public System.String txtVR_Systems
			{
				get
				{
					return _txtVR_Systems;
				}
				
				set
				{
					_txtVR_Systems = value;
					OnPropertyChanged("txtVR_Systems");
				}
			}
			
			public System.String txtVR_To
			{
				get
				{
					return _txtVR_To;
				}
				
				set
				{
					_txtVR_To = value;
					OnPropertyChanged("txtVR_To");
				}
			}
			
			public System.String txtVR_TT_AllowGrouping
			{
				get
				{
					return _txtVR_TT_AllowGrouping;
				}
				
				set
				{
					_txtVR_TT_AllowGrouping = value;
					OnPropertyChanged("txtVR_TT_AllowGrouping");
				}
			}
			
			public System.String txtVR_TT_DefaultView
			{
				get
				{
					return _txtVR_TT_DefaultView;
				}
				
				set
				{
					_txtVR_TT_DefaultView = value;
					OnPropertyChanged("txtVR_TT_DefaultView");
				}
			}
			
			public System.String txtVR_TT_Play
			{
				get
				{
					return _txtVR_TT_Play;
				}
				
				set
				{
					_txtVR_TT_Play = value;
					OnPropertyChanged("txtVR_TT_Play");
				}
			}
			
			public System.String txtVR_TT_Print
			{
				get
				{
					return _txtVR_TT_Print;
				}
				
				set
				{
					_txtVR_TT_Print = value;
					OnPropertyChanged("txtVR_TT_Print");
				}
			}
			
			public System.String txtVR_TT_Save
			{
				get
				{
					return _txtVR_TT_Save;
				}
				
				set
				{
					_txtVR_TT_Save = value;
					OnPropertyChanged("txtVR_TT_Save");
				}
			}
			
			public System.String txt_TT_Calendar
			{
				get
				{
					return _txt_TT_Calendar;
				}
				
				set
				{
					_txt_TT_Calendar = value;
					OnPropertyChanged("txt_TT_Calendar");
				}
			}
			
			public System.String txtVR_All
			{
				get
				{
					return _txtVR_All;
				}
				
				set
				{
					_txtVR_All = value;
					OnPropertyChanged("txtVR_All");
				}
			}
			
			public System.String txtVR_Administrator
			{
				get
				{
					return _txtVR_Administrator;
				}
				
				set
				{
					_txtVR_Administrator = value;
					OnPropertyChanged("txtVR_Administrator");
				}
			}
			
			public System.String txtVR_DropColumns
			{
				get
				{
					return _txtVR_DropColumns;
				}
				
				set
				{
					_txtVR_DropColumns = value;
					OnPropertyChanged("txtVR_DropColumns");
				}
			}
			
			public System.String txtStop
			{
				get
				{
					return _txtStop;
				}
				
				set
				{
					_txtStop = value;
					OnPropertyChanged("txtStop");
				}
			}
			
			public System.String txtTryReconnect
			{
				get
				{
					return _txtTryReconnect;
				}
				
				set
				{
					_txtTryReconnect = value;
					OnPropertyChanged("txtTryReconnect");
				}
			}
			
			public System.String txtVR_Error_InvalidDate
			{
				get
				{
					return _txtVR_Error_InvalidDate;
				}
				
				set
				{
					_txtVR_Error_InvalidDate = value;
					OnPropertyChanged("txtVR_Error_InvalidDate");
				}
			}
			
			public System.String txtVR_RowsCount
			{
				get
				{
					return _txtVR_RowsCount;
				}
				
				set
				{
					_txtVR_RowsCount = value;
					OnPropertyChanged("txtVR_RowsCount");
				}
			}
			
			public System.String txtEx_DownloadingError
			{
				get
				{
					return _txtEx_DownloadingError;
				}
				
				set
				{
					_txtEx_DownloadingError = value;
					OnPropertyChanged("txtEx_DownloadingError");
				}
			}
			
			public System.String txtEx_ErrorTit
			{
				get
				{
					return _txtEx_ErrorTit;
				}
				
				set
				{
					_txtEx_ErrorTit = value;
					OnPropertyChanged("txtEx_ErrorTit");
				}
			}
			
			public System.String txtEx_InformationTit
			{
				get
				{
					return _txtEx_InformationTit;
				}
				
				set
				{
					_txtEx_InformationTit = value;
					OnPropertyChanged("txtEx_InformationTit");
				}
			}
			
			public System.String txtEx_InvalidQuery
			{
				get
				{
					return _txtEx_InvalidQuery;
				}
				
				set
				{
					_txtEx_InvalidQuery = value;
					OnPropertyChanged("txtEx_InvalidQuery");
				}
			}
			
			public System.String txtEx_PlayingFileError
			{
				get
				{
					return _txtEx_PlayingFileError;
				}
				
				set
				{
					_txtEx_PlayingFileError = value;
					OnPropertyChanged("txtEx_PlayingFileError");
				}
			}
			
			public System.String txtEx_QuestionTit
			{
				get
				{
					return _txtEx_QuestionTit;
				}
				
				set
				{
					_txtEx_QuestionTit = value;
					OnPropertyChanged("txtEx_QuestionTit");
				}
			}
			
			public System.String txtEx_RecconnectCanceling
			{
				get
				{
					return _txtEx_RecconnectCanceling;
				}
				
				set
				{
					_txtEx_RecconnectCanceling = value;
					OnPropertyChanged("txtEx_RecconnectCanceling");
				}
			}
			
			public System.String txtEx_SavingFileError
			{
				get
				{
					return _txtEx_SavingFileError;
				}
				
				set
				{
					_txtEx_SavingFileError = value;
					OnPropertyChanged("txtEx_SavingFileError");
				}
			}
			
			public System.String txtEx_WarningTit
			{
				get
				{
					return _txtEx_WarningTit;
				}
				
				set
				{
					_txtEx_WarningTit = value;
					OnPropertyChanged("txtEx_WarningTit");
				}
			}
			
			public System.String txtBut_Cancel
			{
				get
				{
					return _txtBut_Cancel;
				}
				
				set
				{
					_txtBut_Cancel = value;
					OnPropertyChanged("txtBut_Cancel");
				}
			}
			
			public System.String txtCSV_ERROR_CallsignEmpty
			{
				get
				{
					return _txtCSV_ERROR_CallsignEmpty;
				}
				
				set
				{
					_txtCSV_ERROR_CallsignEmpty = value;
					OnPropertyChanged("txtCSV_ERROR_CallsignEmpty");
				}
			}
			
			public System.String txtCSV_ERROR_GroupId0
			{
				get
				{
					return _txtCSV_ERROR_GroupId0;
				}
				
				set
				{
					_txtCSV_ERROR_GroupId0 = value;
					OnPropertyChanged("txtCSV_ERROR_GroupId0");
				}
			}
			
			public System.String txtCSV_ERROR_GroupIdDuplicated
			{
				get
				{
					return _txtCSV_ERROR_GroupIdDuplicated;
				}
				
				set
				{
					_txtCSV_ERROR_GroupIdDuplicated = value;
					OnPropertyChanged("txtCSV_ERROR_GroupIdDuplicated");
				}
			}
			
			public System.String txtCSV_ERROR_GroupIdMinus
			{
				get
				{
					return _txtCSV_ERROR_GroupIdMinus;
				}
				
				set
				{
					_txtCSV_ERROR_GroupIdMinus = value;
					OnPropertyChanged("txtCSV_ERROR_GroupIdMinus");
				}
			}
			
			public System.String txtCSV_ERROR_GroupNameEmpty
			{
				get
				{
					return _txtCSV_ERROR_GroupNameEmpty;
				}
				
				set
				{
					_txtCSV_ERROR_GroupNameEmpty = value;
					OnPropertyChanged("txtCSV_ERROR_GroupNameEmpty");
				}
			}
			
			public System.String txtCSV_ERROR_IncorrenctFormat
			{
				get
				{
					return _txtCSV_ERROR_IncorrenctFormat;
				}
				
				set
				{
					_txtCSV_ERROR_IncorrenctFormat = value;
					OnPropertyChanged("txtCSV_ERROR_IncorrenctFormat");
				}
			}
			
			public System.String txtCSV_ERROR_MdcIdMinus
			{
				get
				{
					return _txtCSV_ERROR_MdcIdMinus;
				}
				
				set
				{
					_txtCSV_ERROR_MdcIdMinus = value;
					OnPropertyChanged("txtCSV_ERROR_MdcIdMinus");
				}
			}
		}
    }
}
