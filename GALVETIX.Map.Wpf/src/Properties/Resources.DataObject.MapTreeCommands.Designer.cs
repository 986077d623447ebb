namespace GALVETIX.Map.Wpf.Properties {
    using System.ComponentModel;    
    using System.Runtime.CompilerServices;
    
    public partial class Resources {
        private partial class Resources_DO :  IResources_DO, INotifyPropertyChanged {
            public string txtMap_Address
            {
               get { return _txtMap_Address; }
               set { _txtMap_Address = value; OnPropertyChanged("txtMap_Address"); }
            }
               public string txtMap_DeleteSearch
            {
               get { return _txtMap_DeleteSearch; }
               set { _txtMap_DeleteSearch = value; OnPropertyChanged("txtMap_DeleteSearch"); }
            }
               public string txtMap_Radio
            {
               get { return _txtMap_Radio; }
               set { _txtMap_Radio = value; OnPropertyChanged("txtMap_Radio"); }
            }
               public string txtMap_AddNew
            {
               get { return _txtMap_AddNew; }
               set { _txtMap_AddNew = value; OnPropertyChanged("txtMap_AddNew"); }
            }
               public string txtMap_DeleteBookmarkHome
            {
               get { return _txtMap_DeleteBookmarkHome; }
               set { _txtMap_DeleteBookmarkHome = value; OnPropertyChanged("txtMap_DeleteBookmarkHome"); }
            }
               public string txtSETT_MAP_DeleteQuestion
            {
               get { return _txtSETT_MAP_DeleteQuestion; }
               set { _txtSETT_MAP_DeleteQuestion = value; OnPropertyChanged("txtSETT_MAP_DeleteQuestion"); }
            }
               public string txtSETT_MAP_DeleteQuestion1
            {
               get { return _txtSETT_MAP_DeleteQuestion1; }
               set { _txtSETT_MAP_DeleteQuestion1 = value; OnPropertyChanged("txtSETT_MAP_DeleteQuestion1"); }
            }
               public string txtSETT_MAP_DeleteQuestion2
            {
               get { return _txtSETT_MAP_DeleteQuestion2; }
               set { _txtSETT_MAP_DeleteQuestion2 = value; OnPropertyChanged("txtSETT_MAP_DeleteQuestion2"); }
            }
               public string txtSETT_TitAddNewMap
            {
               get { return _txtSETT_TitAddNewMap; }
               set { _txtSETT_TitAddNewMap = value; OnPropertyChanged("txtSETT_TitAddNewMap"); }
            }
               public string txtSETT_TtAddNewMap
            {
               get { return _txtSETT_TtAddNewMap; }
               set { _txtSETT_TtAddNewMap = value; OnPropertyChanged("txtSETT_TtAddNewMap"); }
            }
               public string txtSETT_TtDeleteMap
            {
               get { return _txtSETT_TtDeleteMap; }
               set { _txtSETT_TtDeleteMap = value; OnPropertyChanged("txtSETT_TtDeleteMap"); }
            }
               public string txtSETT_TtEditMap
            {
               get { return _txtSETT_TtEditMap; }
               set { _txtSETT_TtEditMap = value; OnPropertyChanged("txtSETT_TtEditMap"); }
            }
               public string txtMap_IconsSizes
            {
               get { return _txtMap_IconsSizes; }
               set { _txtMap_IconsSizes = value; OnPropertyChanged("txtMap_IconsSizes"); }
            }
               public string txtMap_ShowNavigation
            {
               get { return _txtMap_ShowNavigation; }
               set { _txtMap_ShowNavigation = value; OnPropertyChanged("txtMap_ShowNavigation"); }
            }
               public string txtMap_ShowObjectPointer
            {
               get { return _txtMap_ShowObjectPointer; }
               set { _txtMap_ShowObjectPointer = value; OnPropertyChanged("txtMap_ShowObjectPointer"); }
            }
               public string txtMap_Home
            {
               get { return _txtMap_Home; }
               set { _txtMap_Home = value; OnPropertyChanged("txtMap_Home"); }
            }
               public string txtMap_GoogleStreetView
            {
               get { return _txtMap_GoogleStreetView; }
               set { _txtMap_GoogleStreetView = value; OnPropertyChanged("txtMap_GoogleStreetView"); }
            }
               public string txtApplication_ClosedByAdministrator
            {
               get { return _txtApplication_ClosedByAdministrator; }
               set { _txtApplication_ClosedByAdministrator = value; OnPropertyChanged("txtApplication_ClosedByAdministrator"); }
            }
               public string txtTree_BtnCollapseAll
            {
               get { return _txtTree_BtnCollapseAll; }
               set { _txtTree_BtnCollapseAll = value; OnPropertyChanged("txtTree_BtnCollapseAll"); }
            }
               public string txtTree_BtnExpandAll
            {
               get { return _txtTree_BtnExpandAll; }
               set { _txtTree_BtnExpandAll = value; OnPropertyChanged("txtTree_BtnExpandAll"); }
            }
               public string txtTree_BtnShowHideCommands
            {
               get { return _txtTree_BtnShowHideCommands; }
               set { _txtTree_BtnShowHideCommands = value; OnPropertyChanged("txtTree_BtnShowHideCommands"); }
            }
               public string txtTree_ModelList
            {
               get { return _txtTree_ModelList; }
               set { _txtTree_ModelList = value; OnPropertyChanged("txtTree_ModelList"); }
            }
               public string txtTree_ModelLogicalGroups
            {
               get { return _txtTree_ModelLogicalGroups; }
               set { _txtTree_ModelLogicalGroups = value; OnPropertyChanged("txtTree_ModelLogicalGroups"); }
            }
               public string txtTree_ModelRadioGroups
            {
               get { return _txtTree_ModelRadioGroups; }
               set { _txtTree_ModelRadioGroups = value; OnPropertyChanged("txtTree_ModelRadioGroups"); }
            }
               public string txtTree_ModelActiveGroups
            {
               get { return _txtTree_ModelActiveGroups; }
               set { _txtTree_ModelActiveGroups = value; OnPropertyChanged("txtTree_ModelActiveGroups"); }
            }
               public string txtTree_ModelStatuses
            {
               get { return _txtTree_ModelStatuses; }
               set { _txtTree_ModelStatuses = value; OnPropertyChanged("txtTree_ModelStatuses"); }
            }
               public string txtTree_ModelUsers
            {
               get { return _txtTree_ModelUsers; }
               set { _txtTree_ModelUsers = value; OnPropertyChanged("txtTree_ModelUsers"); }
            }
               public string txtTree_SortID
            {
               get { return _txtTree_SortID; }
               set { _txtTree_SortID = value; OnPropertyChanged("txtTree_SortID"); }
            }
               public string txtTree_SortName
            {
               get { return _txtTree_SortName; }
               set { _txtTree_SortName = value; OnPropertyChanged("txtTree_SortName"); }
            }
               public string txtTree_SortStatus
            {
               get { return _txtTree_SortStatus; }
               set { _txtTree_SortStatus = value; OnPropertyChanged("txtTree_SortStatus"); }
            }
               public string txt_SearchWatermark
            {
               get { return _txt_SearchWatermark; }
               set { _txt_SearchWatermark = value; OnPropertyChanged("txt_SearchWatermark"); }
            }
               public string txtMap_RadioStatusColor
            {
               get { return _txtMap_RadioStatusColor; }
               set { _txtMap_RadioStatusColor = value; OnPropertyChanged("txtMap_RadioStatusColor"); }
            }
               public string txtSETT_TtCreateCopyMap
            {
               get { return _txtSETT_TtCreateCopyMap; }
               set { _txtSETT_TtCreateCopyMap = value; OnPropertyChanged("txtSETT_TtCreateCopyMap"); }
            }
               public string txtWgt_GeographicMap
            {
               get { return _txtWgt_GeographicMap; }
               set { _txtWgt_GeographicMap = value; OnPropertyChanged("txtWgt_GeographicMap"); }
            }
               public string txtMap_SettingsProfile
            {
               get { return _txtMap_SettingsProfile; }
               set { _txtMap_SettingsProfile = value; OnPropertyChanged("txtMap_SettingsProfile"); }
            }
               public string txtMap_RemoveBeacon
            {
               get { return _txtMap_RemoveBeacon; }
               set { _txtMap_RemoveBeacon = value; OnPropertyChanged("txtMap_RemoveBeacon"); }
            }
               public string txtMap_ActiveArea
            {
               get { return _txtMap_ActiveArea; }
               set { _txtMap_ActiveArea = value; OnPropertyChanged("txtMap_ActiveArea"); }
            }
               public string txtMap_AddCustomObj
            {
               get { return _txtMap_AddCustomObj; }
               set { _txtMap_AddCustomObj = value; OnPropertyChanged("txtMap_AddCustomObj"); }
            }
               public string txtMap_AdvancedMode
            {
               get { return _txtMap_AdvancedMode; }
               set { _txtMap_AdvancedMode = value; OnPropertyChanged("txtMap_AdvancedMode"); }
            }
               public string txtMap_BasicMode
            {
               get { return _txtMap_BasicMode; }
               set { _txtMap_BasicMode = value; OnPropertyChanged("txtMap_BasicMode"); }
            }
               public string txtMap_Bookmark
            {
               get { return _txtMap_Bookmark; }
               set { _txtMap_Bookmark = value; OnPropertyChanged("txtMap_Bookmark"); }
            }
               public string txtMap_Caption
            {
               get { return _txtMap_Caption; }
               set { _txtMap_Caption = value; OnPropertyChanged("txtMap_Caption"); }
            }
               public string txtMap_ClearSearchResult
            {
               get { return _txtMap_ClearSearchResult; }
               set { _txtMap_ClearSearchResult = value; OnPropertyChanged("txtMap_ClearSearchResult"); }
            }
               public string txtMap_Color
            {
               get { return _txtMap_Color; }
               set { _txtMap_Color = value; OnPropertyChanged("txtMap_Color"); }
            }
               public string txtMap_CoordinatesOnMap
            {
               get { return _txtMap_CoordinatesOnMap; }
               set { _txtMap_CoordinatesOnMap = value; OnPropertyChanged("txtMap_CoordinatesOnMap"); }
            }
               public string txtMap_DeleteCustomObj
            {
               get { return _txtMap_DeleteCustomObj; }
               set { _txtMap_DeleteCustomObj = value; OnPropertyChanged("txtMap_DeleteCustomObj"); }
            }
               public string txtMap_FillArea
            {
               get { return _txtMap_FillArea; }
               set { _txtMap_FillArea = value; OnPropertyChanged("txtMap_FillArea"); }
            }
               public string txtMap_IsInAlarm
            {
               get { return _txtMap_IsInAlarm; }
               set { _txtMap_IsInAlarm = value; OnPropertyChanged("txtMap_IsInAlarm"); }
            }
               public string txtMap_LastDetection
            {
               get { return _txtMap_LastDetection; }
               set { _txtMap_LastDetection = value; OnPropertyChanged("txtMap_LastDetection"); }
            }
               public string txtMap_Latitude
            {
               get { return _txtMap_Latitude; }
               set { _txtMap_Latitude = value; OnPropertyChanged("txtMap_Latitude"); }
            }
               public string txtMap_Longitude
            {
               get { return _txtMap_Longitude; }
               set { _txtMap_Longitude = value; OnPropertyChanged("txtMap_Longitude"); }
            }
               public string txtMap_NoImageData
            {
               get { return _txtMap_NoImageData; }
               set { _txtMap_NoImageData = value; OnPropertyChanged("txtMap_NoImageData"); }
            }
               public string txtMap_Preview
            {
               get { return _txtMap_Preview; }
               set { _txtMap_Preview = value; OnPropertyChanged("txtMap_Preview"); }
            }
               public string txtMap_QuestionDeleteBeacon
            {
               get { return _txtMap_QuestionDeleteBeacon; }
               set { _txtMap_QuestionDeleteBeacon = value; OnPropertyChanged("txtMap_QuestionDeleteBeacon"); }
            }
               public string txtMap_QuestionDeleteBeaconFromMap
            {
               get { return _txtMap_QuestionDeleteBeaconFromMap; }
               set { _txtMap_QuestionDeleteBeaconFromMap = value; OnPropertyChanged("txtMap_QuestionDeleteBeaconFromMap"); }
            }
               public string txtMap_QuestionDeleteDevice
            {
               get { return _txtMap_QuestionDeleteDevice; }
               set { _txtMap_QuestionDeleteDevice = value; OnPropertyChanged("txtMap_QuestionDeleteDevice"); }
            }
               public string txtMap_QuestionDeleteMapObject
            {
               get { return _txtMap_QuestionDeleteMapObject; }
               set { _txtMap_QuestionDeleteMapObject = value; OnPropertyChanged("txtMap_QuestionDeleteMapObject"); }
            }
               public string txtMap_RecommendForIcons
            {
               get { return _txtMap_RecommendForIcons; }
               set { _txtMap_RecommendForIcons = value; OnPropertyChanged("txtMap_RecommendForIcons"); }
            }
               public string txtMap_Region
            {
               get { return _txtMap_Region; }
               set { _txtMap_Region = value; OnPropertyChanged("txtMap_Region"); }
            }
               public string txtMap_RegisteringError
            {
               get { return _txtMap_RegisteringError; }
               set { _txtMap_RegisteringError = value; OnPropertyChanged("txtMap_RegisteringError"); }
            }
               public string txtMap_Route
            {
               get { return _txtMap_Route; }
               set { _txtMap_Route = value; OnPropertyChanged("txtMap_Route"); }
            }
               public string txtMap_Save
            {
               get { return _txtMap_Save; }
               set { _txtMap_Save = value; OnPropertyChanged("txtMap_Save"); }
            }
               public string txtMap_SearchByAddress
            {
               get { return _txtMap_SearchByAddress; }
               set { _txtMap_SearchByAddress = value; OnPropertyChanged("txtMap_SearchByAddress"); }
            }
               public string txtMap_SearchRadioOnMap
            {
               get { return _txtMap_SearchRadioOnMap; }
               set { _txtMap_SearchRadioOnMap = value; OnPropertyChanged("txtMap_SearchRadioOnMap"); }
            }
               public string txtMap_SelectImage
            {
               get { return _txtMap_SelectImage; }
               set { _txtMap_SelectImage = value; OnPropertyChanged("txtMap_SelectImage"); }
            }
               public string txtMap_Speed
            {
               get { return _txtMap_Speed; }
               set { _txtMap_Speed = value; OnPropertyChanged("txtMap_Speed"); }
            }
               public string txtMap_State
            {
               get { return _txtMap_State; }
               set { _txtMap_State = value; OnPropertyChanged("txtMap_State"); }
            }
               public string txtMap_Transparency
            {
               get { return _txtMap_Transparency; }
               set { _txtMap_Transparency = value; OnPropertyChanged("txtMap_Transparency"); }
            }
               public string txtMap_MessageAddMapObject
            {
               get { return _txtMap_MessageAddMapObject; }
               set { _txtMap_MessageAddMapObject = value; OnPropertyChanged("txtMap_MessageAddMapObject"); }
            }
               public string txtMap_MessageAddMapPolygon
            {
               get { return _txtMap_MessageAddMapPolygon; }
               set { _txtMap_MessageAddMapPolygon = value; OnPropertyChanged("txtMap_MessageAddMapPolygon"); }
            }
               public string txtMap_MessageAddMapWay
            {
               get { return _txtMap_MessageAddMapWay; }
               set { _txtMap_MessageAddMapWay = value; OnPropertyChanged("txtMap_MessageAddMapWay"); }
            }
               public string txtCommand_SpecifyStatusColors
            {
               get { return _txtCommand_SpecifyStatusColors; }
               set { _txtCommand_SpecifyStatusColors = value; OnPropertyChanged("txtCommand_SpecifyStatusColors"); }
            }
               public string txtCommands_ConfigureGeofencing
            {
               get { return _txtCommands_ConfigureGeofencing; }
               set { _txtCommands_ConfigureGeofencing = value; OnPropertyChanged("txtCommands_ConfigureGeofencing"); }
            }
               public string txtCommands_DeleteObject
            {
               get { return _txtCommands_DeleteObject; }
               set { _txtCommands_DeleteObject = value; OnPropertyChanged("txtCommands_DeleteObject"); }
            }
               public string txtCommands_Edit
            {
               get { return _txtCommands_Edit; }
               set { _txtCommands_Edit = value; OnPropertyChanged("txtCommands_Edit"); }
            }
               public string txtCommands_HideAllObjects
            {
               get { return _txtCommands_HideAllObjects; }
               set { _txtCommands_HideAllObjects = value; OnPropertyChanged("txtCommands_HideAllObjects"); }
            }
               public string txtCommands_ShowAllObjects
            {
               get { return _txtCommands_ShowAllObjects; }
               set { _txtCommands_ShowAllObjects = value; OnPropertyChanged("txtCommands_ShowAllObjects"); }
            }
               public string txtMap_CreateBeacon
            {
               get { return _txtMap_CreateBeacon; }
               set { _txtMap_CreateBeacon = value; OnPropertyChanged("txtMap_CreateBeacon"); }
            }
               public string txtMap_MapRegError
            {
               get { return _txtMap_MapRegError; }
               set { _txtMap_MapRegError = value; OnPropertyChanged("txtMap_MapRegError"); }
            }
               public string txtMap_NotUniqueName
            {
               get { return _txtMap_NotUniqueName; }
               set { _txtMap_NotUniqueName = value; OnPropertyChanged("txtMap_NotUniqueName"); }
            }
               public string txtHelp_NotAdminLogError
            {
               get { return _txtHelp_NotAdminLogError; }
               set { _txtHelp_NotAdminLogError = value; OnPropertyChanged("txtHelp_NotAdminLogError"); }
            }
               public string txtChangeGPSInterval
            {
               get { return _txtChangeGPSInterval; }
               set { _txtChangeGPSInterval = value; OnPropertyChanged("txtChangeGPSInterval"); }
            }
               public string txtCommand_BlockingOnOff
            {
               get { return _txtCommand_BlockingOnOff; }
               set { _txtCommand_BlockingOnOff = value; OnPropertyChanged("txtCommand_BlockingOnOff"); }
            }
               public string txtCommand_FindOnGE
            {
               get { return _txtCommand_FindOnGE; }
               set { _txtCommand_FindOnGE = value; OnPropertyChanged("txtCommand_FindOnGE"); }
            }
               public string txtCommand_FindOnMap
            {
               get { return _txtCommand_FindOnMap; }
               set { _txtCommand_FindOnMap = value; OnPropertyChanged("txtCommand_FindOnMap"); }
            }
               public string txtCommand_GoogleSV
            {
               get { return _txtCommand_GoogleSV; }
               set { _txtCommand_GoogleSV = value; OnPropertyChanged("txtCommand_GoogleSV"); }
            }
               public string txtCommand_Monitoring
            {
               get { return _txtCommand_Monitoring; }
               set { _txtCommand_Monitoring = value; OnPropertyChanged("txtCommand_Monitoring"); }
            }
               public string txtCommand_OnOffGPSTrigger
            {
               get { return _txtCommand_OnOffGPSTrigger; }
               set { _txtCommand_OnOffGPSTrigger = value; OnPropertyChanged("txtCommand_OnOffGPSTrigger"); }
            }
               public string txtCommand_PresenceInNetwork
            {
               get { return _txtCommand_PresenceInNetwork; }
               set { _txtCommand_PresenceInNetwork = value; OnPropertyChanged("txtCommand_PresenceInNetwork"); }
            }
               public string txtCommand_PrivateCall
            {
               get { return _txtCommand_PrivateCall; }
               set { _txtCommand_PrivateCall = value; OnPropertyChanged("txtCommand_PrivateCall"); }
            }
               public string txtCommand_ShowRoute
            {
               get { return _txtCommand_ShowRoute; }
               set { _txtCommand_ShowRoute = value; OnPropertyChanged("txtCommand_ShowRoute"); }
            }
               public string txtCommand_ShowRouteGE
            {
               get { return _txtCommand_ShowRouteGE; }
               set { _txtCommand_ShowRouteGE = value; OnPropertyChanged("txtCommand_ShowRouteGE"); }
            }
               public string txtHideShowCommands
            {
               get { return _txtHideShowCommands; }
               set { _txtHideShowCommands = value; OnPropertyChanged("txtHideShowCommands"); }
            }
               public string txtIntervalGPS
            {
               get { return _txtIntervalGPS; }
               set { _txtIntervalGPS = value; OnPropertyChanged("txtIntervalGPS"); }
            }
               public string txtResetGPS
            {
               get { return _txtResetGPS; }
               set { _txtResetGPS = value; OnPropertyChanged("txtResetGPS"); }
            }
               public string txtResetTrigger
            {
               get { return _txtResetTrigger; }
               set { _txtResetTrigger = value; OnPropertyChanged("txtResetTrigger"); }
            }
               public string txtStartGPS
            {
               get { return _txtStartGPS; }
               set { _txtStartGPS = value; OnPropertyChanged("txtStartGPS"); }
            }
               public string txtStopGPS
            {
               get { return _txtStopGPS; }
               set { _txtStopGPS = value; OnPropertyChanged("txtStopGPS"); }
            }
               public string txtBtnTt_BridgingOnOff
            {
               get { return _txtBtnTt_BridgingOnOff; }
               set { _txtBtnTt_BridgingOnOff = value; OnPropertyChanged("txtBtnTt_BridgingOnOff"); }
            }
               public string txtCSV_ERROR_ImportConflicts
            {
               get { return _txtCSV_ERROR_ImportConflicts; }
               set { _txtCSV_ERROR_ImportConflicts = value; OnPropertyChanged("txtCSV_ERROR_ImportConflicts"); }
            }
               public string txtCSV_ERROR_ImportErrors
            {
               get { return _txtCSV_ERROR_ImportErrors; }
               set { _txtCSV_ERROR_ImportErrors = value; OnPropertyChanged("txtCSV_ERROR_ImportErrors"); }
            }
               public string txtCSV_ERROR_ImportPLCCollations
            {
               get { return _txtCSV_ERROR_ImportPLCCollations; }
               set { _txtCSV_ERROR_ImportPLCCollations = value; OnPropertyChanged("txtCSV_ERROR_ImportPLCCollations"); }
            }
               public string txtExBtn_SETT_NewButton
            {
               get { return _txtExBtn_SETT_NewButton; }
               set { _txtExBtn_SETT_NewButton = value; OnPropertyChanged("txtExBtn_SETT_NewButton"); }
            }
               public string txtExDevices_SETT_KeyboardDevice
            {
               get { return _txtExDevices_SETT_KeyboardDevice; }
               set { _txtExDevices_SETT_KeyboardDevice = value; OnPropertyChanged("txtExDevices_SETT_KeyboardDevice"); }
            }
               public string txtExDevices_SETT_NewDevice
            {
               get { return _txtExDevices_SETT_NewDevice; }
               set { _txtExDevices_SETT_NewDevice = value; OnPropertyChanged("txtExDevices_SETT_NewDevice"); }
            }
               public string txtFilesMin
            {
               get { return _txtFilesMin; }
               set { _txtFilesMin = value; OnPropertyChanged("txtFilesMin"); }
            }
               public string txtSETT_MapProfiles
            {
               get { return _txtSETT_MapProfiles; }
               set { _txtSETT_MapProfiles = value; OnPropertyChanged("txtSETT_MapProfiles"); }
            }
               public string txtTit_Help
            {
               get { return _txtTit_Help; }
               set { _txtTit_Help = value; OnPropertyChanged("txtTit_Help"); }
            }
               public string txtTit_Map
            {
               get { return _txtTit_Map; }
               set { _txtTit_Map = value; OnPropertyChanged("txtTit_Map"); }
            }
               public string txtMap_MapProfileTitle
            {
               get { return _txtMap_MapProfileTitle; }
               set { _txtMap_MapProfileTitle = value; OnPropertyChanged("txtMap_MapProfileTitle"); }
            }
               public string txtMap_DeleteAllBookmarks
            {
               get { return _txtMap_DeleteAllBookmarks; }
               set { _txtMap_DeleteAllBookmarks = value; OnPropertyChanged("txtMap_DeleteAllBookmarks"); }
            }
               public string txtMap_DeleteHomeBookmark
            {
               get { return _txtMap_DeleteHomeBookmark; }
               set { _txtMap_DeleteHomeBookmark = value; OnPropertyChanged("txtMap_DeleteHomeBookmark"); }
            }
               public string txtMap_MapProfileTitle2
            {
               get { return _txtMap_MapProfileTitle2; }
               set { _txtMap_MapProfileTitle2 = value; OnPropertyChanged("txtMap_MapProfileTitle2"); }
            }
               public string txtMap_RegisteringRegionError
            {
               get { return _txtMap_RegisteringRegionError; }
               set { _txtMap_RegisteringRegionError = value; OnPropertyChanged("txtMap_RegisteringRegionError"); }
            }
               public string txtSETT_AllTags
            {
               get { return _txtSETT_AllTags; }
               set { _txtSETT_AllTags = value; OnPropertyChanged("txtSETT_AllTags"); }
            }
               public string txtMap_DeleteBookmark
            {
               get { return _txtMap_DeleteBookmark; }
               set { _txtMap_DeleteBookmark = value; OnPropertyChanged("txtMap_DeleteBookmark"); }
            }
               public string txtMap_AddCamera
            {
               get { return _txtMap_AddCamera; }
               set { _txtMap_AddCamera = value; OnPropertyChanged("txtMap_AddCamera"); }
            }
               public string txtMap_AddCustomPoint
            {
               get { return _txtMap_AddCustomPoint; }
               set { _txtMap_AddCustomPoint = value; OnPropertyChanged("txtMap_AddCustomPoint"); }
            }
               public string txtMap_AddEmergency
            {
               get { return _txtMap_AddEmergency; }
               set { _txtMap_AddEmergency = value; OnPropertyChanged("txtMap_AddEmergency"); }
            }
               public string txtMap_AddFire
            {
               get { return _txtMap_AddFire; }
               set { _txtMap_AddFire = value; OnPropertyChanged("txtMap_AddFire"); }
            }
               public string txtMap_AddHouse
            {
               get { return _txtMap_AddHouse; }
               set { _txtMap_AddHouse = value; OnPropertyChanged("txtMap_AddHouse"); }
            }
               public string txtMap_AddInterestPoint
            {
               get { return _txtMap_AddInterestPoint; }
               set { _txtMap_AddInterestPoint = value; OnPropertyChanged("txtMap_AddInterestPoint"); }
            }
               public string txtMap_AddPolice
            {
               get { return _txtMap_AddPolice; }
               set { _txtMap_AddPolice = value; OnPropertyChanged("txtMap_AddPolice"); }
            }
               public string txtMap_AddWarning
            {
               get { return _txtMap_AddWarning; }
               set { _txtMap_AddWarning = value; OnPropertyChanged("txtMap_AddWarning"); }
            }
               public string txtMap_NavigationDefZoom
            {
               get { return _txtMap_NavigationDefZoom; }
               set { _txtMap_NavigationDefZoom = value; OnPropertyChanged("txtMap_NavigationDefZoom"); }
            }
               public string txtMap_NavigationDown
            {
               get { return _txtMap_NavigationDown; }
               set { _txtMap_NavigationDown = value; OnPropertyChanged("txtMap_NavigationDown"); }
            }
               public string txtMap_NavigationLeft
            {
               get { return _txtMap_NavigationLeft; }
               set { _txtMap_NavigationLeft = value; OnPropertyChanged("txtMap_NavigationLeft"); }
            }
               public string txtMap_NavigationRight
            {
               get { return _txtMap_NavigationRight; }
               set { _txtMap_NavigationRight = value; OnPropertyChanged("txtMap_NavigationRight"); }
            }
               public string txtMap_NavigationUp
            {
               get { return _txtMap_NavigationUp; }
               set { _txtMap_NavigationUp = value; OnPropertyChanged("txtMap_NavigationUp"); }
            }
               public string txtMap_NavigationZoomIn
            {
               get { return _txtMap_NavigationZoomIn; }
               set { _txtMap_NavigationZoomIn = value; OnPropertyChanged("txtMap_NavigationZoomIn"); }
            }
               public string txtMap_NavigationZoomOut
            {
               get { return _txtMap_NavigationZoomOut; }
               set { _txtMap_NavigationZoomOut = value; OnPropertyChanged("txtMap_NavigationZoomOut"); }
            }
               public string txtMap_DeleteCustomMapObject
            {
               get { return _txtMap_DeleteCustomMapObject; }
               set { _txtMap_DeleteCustomMapObject = value; OnPropertyChanged("txtMap_DeleteCustomMapObject"); }
            }
               public string txtMap_ErrorEmptyImage48
            {
               get { return _txtMap_ErrorEmptyImage48; }
               set { _txtMap_ErrorEmptyImage48 = value; OnPropertyChanged("txtMap_ErrorEmptyImage48"); }
            }
               public string txtMap_NotUniqueID
            {
               get { return _txtMap_NotUniqueID; }
               set { _txtMap_NotUniqueID = value; OnPropertyChanged("txtMap_NotUniqueID"); }
            }
          }
    }
}
