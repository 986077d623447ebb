/*
 * Holds a set of text values as a private nested object of Resources. Each value is published
 * through a public string property whose getter returns a private backing field and whose setter
 * overwrites that field and then calls OnPropertyChanged with the property's own name. Because the
 * class implements INotifyPropertyChanged, a listener such as a WPF binding is told which single
 * property changed and re-reads only that one, so replacing a text at run time refreshes whatever
 * is bound to it. Each property owns exactly one field and one notification name, and every
 * property in the class repeats this same getter and setter shape.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace GALVETIX.Map.Wpf.Properties {
    public partial class Resources {

        //класс для нотификации на изменение ресурсного свойства
        private partial class Resources_DO : IResources_DO, System.ComponentModel.INotifyPropertyChanged
        {
            public string txtInfo_Import_TagNotFound
            {
                // Returns only what was last stored in the backing field, with no lookup, caching
                // or fallback text, so a value that was never assigned is whatever the field was
                // initialised to.
                get { return _txtInfo_Import_TagNotFound; }
                // The field is written before OnPropertyChanged runs because handlers respond by
                // reading the property again; swapping the two steps would hand them the previous
                // text. No comparison with the old value is made, so assigning the same string
                // again still raises a notification, and null is stored and announced like any
                // other value.
                set { _txtInfo_Import_TagNotFound = value; OnPropertyChanged("txtInfo_Import_TagNotFound"); }
            }
            /// <summary>
            /// Worked trace: assigning a new string to txt_Zoom stores it in _txt_Zoom and then
            /// raises the change under the name txt_Zoom; a binding whose path is txt_Zoom
            /// refreshes, while bindings on every other property here stay as they are.
            /// </summary>
            public string txt_Zoom
            {
                get { return _txt_Zoom; }
                set { _txt_Zoom = value; OnPropertyChanged("txt_Zoom"); }
            }
            /// <summary>
            /// txtWgt_None is separate from txtMap_None and txtMapNone further down: each has its
            /// own field and its own notification name, so setting one never refreshes a display
            /// bound to another.
            /// </summary>
            public string txtWgt_None
            {
                get { return _txtWgt_None; }
                set { _txtWgt_None = value; OnPropertyChanged("txtWgt_None"); }
            }
            /// <summary>
            /// The two txtWgt_Turnback properties are independent of each other; changing one
            /// raises only its own name, so code that wants both refreshed has to assign both.
            /// </summary>
            public string txtWgt_Turnbackafter
            {
                get { return _txtWgt_Turnbackafter; }
                set { _txtWgt_Turnbackafter = value; OnPropertyChanged("txtWgt_Turnbackafter"); }
            }
            public string txtWgt_Turnbackselection
            {
                get { return _txtWgt_Turnbackselection; }
                set { _txtWgt_Turnbackselection = value; OnPropertyChanged("txtWgt_Turnbackselection"); }
            }
            /// <summary>
            /// The name passed to OnPropertyChanged is a hand-written string, not taken from the
            /// property itself, so renaming this property or its neighbour without editing the
            /// matching literal leaves bindings on the new name without updates, and the compiler
            /// reports nothing.
            /// </summary>
            public string txtGrid_CustomAudioSettings
            {
                get { return _txtGrid_CustomAudioSettings; }
                set { _txtGrid_CustomAudioSettings = value; OnPropertyChanged("txtGrid_CustomAudioSettings"); }
            }
            public string txtGrid_NameAudioSettings
            {
                get { return _txtGrid_NameAudioSettings; }
                set { _txtGrid_NameAudioSettings = value; OnPropertyChanged("txtGrid_NameAudioSettings"); }
            }
            /// <summary>
            /// txtVR_Error_NameNotUnique and txtBM_Error_NameNotUnique lower down are distinct
            /// texts; notifications carry the full property name, so each refreshes only what is
            /// bound to that exact name.
            /// </summary>
            public string txtVR_Error_NameNotUnique
            {
                get { return _txtVR_Error_NameNotUnique; }
                set { _txtVR_Error_NameNotUnique = value; OnPropertyChanged("txtVR_Error_NameNotUnique"); }
            }
            /// <summary>
            /// A listener subscribed to PropertyChanged receives one event per assignment, so
            /// setting all four txtAbout_ properties in a row produces four separate events, one
            /// per name, in the order the setters run.
            /// </summary>
            public string txtAbout_License
            {
                get { return _txtAbout_License; }
                set { _txtAbout_License = value; OnPropertyChanged("txtAbout_License"); }
            }
            public string txtAbout_que
            {
                get { return _txtAbout_que; }
                set { _txtAbout_que = value; OnPropertyChanged("txtAbout_que"); }
            }
            public string txtAbout_sup
            {
                get { return _txtAbout_sup; }
                set { _txtAbout_sup = value; OnPropertyChanged("txtAbout_sup"); }
            }
            public string txtAbout_Version
            {
                get { return _txtAbout_Version; }
                set { _txtAbout_Version = value; OnPropertyChanged("txtAbout_Version"); }
            }
            /// <summary>
            /// txt_Copy, txt_Cut and txt_Paste each store and announce independently; because there
            /// is no batching, a listener that refreshes on every event does so three times when
            /// all three texts are replaced.
            /// </summary>
            public string txt_Copy
            {
                get { return _txt_Copy; }
                set { _txt_Copy = value; OnPropertyChanged("txt_Copy"); }
            }
            public string txt_Cut
            {
                get { return _txt_Cut; }
                set { _txt_Cut = value; OnPropertyChanged("txt_Cut"); }
            }
            public string txt_Paste
            {
                get { return _txt_Paste; }
                set { _txt_Paste = value; OnPropertyChanged("txt_Paste"); }
            }
            /// <summary>
            /// The txt_TEL_ properties accept any string, including null; the getter performs no
            /// check, so whatever was last assigned is passed straight through to the reader.
            /// </summary>
            public string txt_TEL_ScadaErr
            {
                get { return _txt_TEL_ScadaErr; }
                set { _txt_TEL_ScadaErr = value; OnPropertyChanged("txt_TEL_ScadaErr"); }
            }
            public string txt_TEL_ScadaSourceCode
            {
                get { return _txt_TEL_ScadaSourceCode; }
                set { _txt_TEL_ScadaSourceCode = value; OnPropertyChanged("txt_TEL_ScadaSourceCode"); }
            }
            public string txt_TEL_ScadaVars
            {
                get { return _txt_TEL_ScadaVars; }
                set { _txt_TEL_ScadaVars = value; OnPropertyChanged("txt_TEL_ScadaVars"); }
            }
            /// <summary>
            /// Adding another property to this group means adding a backing field, a getter and a
            /// setter in this same shape, plus a literal that matches the new property name
            /// character for character.
            /// </summary>
            public string txtSETT_MapCache
            {
                get { return _txtSETT_MapCache; }
                set { _txtSETT_MapCache = value; OnPropertyChanged("txtSETT_MapCache"); }
            }
            public string txtSETT_MapCustomURL
            {
                get { return _txtSETT_MapCustomURL; }
                set { _txtSETT_MapCustomURL = value; OnPropertyChanged("txtSETT_MapCustomURL"); }
            }
            /// <summary>
            /// This property begins with a capital T, unlike its neighbours, and the literal in its
            /// setter uses the same spelling; property names are matched with case, so a binding
            /// must name TxtSETT_MapDays exactly, and changing only one of the two spellings stops
            /// updates reaching it.
            /// </summary>
            public string TxtSETT_MapDays
            {
                get { return _TxtSETT_MapDays; }
                set { _TxtSETT_MapDays = value; OnPropertyChanged("TxtSETT_MapDays"); }
            }
            public string txtSETT_MapExpireTiles
            {
                get { return _txtSETT_MapExpireTiles; }
                set { _txtSETT_MapExpireTiles = value; OnPropertyChanged("txtSETT_MapExpireTiles"); }
            }
            public string txtSETT_MapGroupIcons
            {
                get { return _txtSETT_MapGroupIcons; }
                set { _txtSETT_MapGroupIcons = value; OnPropertyChanged("txtSETT_MapGroupIcons"); }
            }
            public string txtSETT_MapHideNames
            {
                get { return _txtSETT_MapHideNames; }
                set { _txtSETT_MapHideNames = value; OnPropertyChanged("txtSETT_MapHideNames"); }
            }
            /// <summary>
            /// Like every other text here, this one is stored and announced as given, with no
            /// trimming, conversion or validation of the assigned value.
            /// </summary>
            public string txtSETT_MapKey
            {
                get { return _txtSETT_MapKey; }
                set { _txtSETT_MapKey = value; OnPropertyChanged("txtSETT_MapKey"); }
            }
            public string txtSETT_MapOfflineName
            {
                get { return _txtSETT_MapOfflineName; }
                set { _txtSETT_MapOfflineName = value; OnPropertyChanged("txtSETT_MapOfflineName"); }
            }
            public string txtSETT_MapShowObject
            {
                get { return _txtSETT_MapShowObject; }
                set { _txtSETT_MapShowObject = value; OnPropertyChanged("txtSETT_MapShowObject"); }
            }
            public string txtSETT_MapShowRadio
            {
                get { return _txtSETT_MapShowRadio; }
                set { _txtSETT_MapShowRadio = value; OnPropertyChanged("txtSETT_MapShowRadio"); }
            }
            public string txtSETT_MapTileSource
            {
                get { return _txtSETT_MapTileSource; }
                set { _txtSETT_MapTileSource = value; OnPropertyChanged("txtSETT_MapTileSource"); }
            }
            public string txtSETT_MapOnce
            {
                get { return _txtSETT_MapOnce; }
                set { _txtSETT_MapOnce = value; OnPropertyChanged("txtSETT_MapOnce"); }
            }
            /// <summary>
            /// The txtMap_ properties start here; however many there are, each assignment raises
            /// exactly one event carrying one name, and listeners bound to other names ignore it.
            /// </summary>
            public string txtMap_Advanced
            {
                get { return _txtMap_Advanced; }
                set { _txtMap_Advanced = value; OnPropertyChanged("txtMap_Advanced"); }
            }
            public string txtMap_DisableRadio
            {
                get { return _txtMap_DisableRadio; }
                set { _txtMap_DisableRadio = value; OnPropertyChanged("txtMap_DisableRadio"); }
            }
            public string txtMap_EnableRadio
            {
                get { return _txtMap_EnableRadio; }
                set { _txtMap_EnableRadio = value; OnPropertyChanged("txtMap_EnableRadio"); }
            }
            /// <summary>
            /// txtMap_FindGoogleEarth and txtMap_FindOnMap share a prefix but no state; replacing
            /// one leaves the other's stored text and bound display unchanged.
            /// </summary>
            public string txtMap_FindGoogleEarth
            {
                get { return _txtMap_FindGoogleEarth; }
                set { _txtMap_FindGoogleEarth = value; OnPropertyChanged("txtMap_FindGoogleEarth"); }
            }
            public string txtMap_FindOnMap
            {
                get { return _txtMap_FindOnMap; }
                set { _txtMap_FindOnMap = value; OnPropertyChanged("txtMap_FindOnMap"); }
            }
            /// <summary>
            /// txtMap_HotKeyPrivateCall and txtMap_PrivateCall below use separate fields, so
            /// updating one text does not refresh the other, even when both are shown together.
            /// </summary>
            public string txtMap_HotKeyPrivateCall
            {
                get { return _txtMap_HotKeyPrivateCall; }
                set { _txtMap_HotKeyPrivateCall = value; OnPropertyChanged("txtMap_HotKeyPrivateCall"); }
            }
            public string txtMap_InNetwork
            {
                get { return _txtMap_InNetwork; }
                set { _txtMap_InNetwork = value; OnPropertyChanged("txtMap_InNetwork"); }
            }
            public string txtMap_Monitoring
            {
                get { return _txtMap_Monitoring; }
                set { _txtMap_Monitoring = value; OnPropertyChanged("txtMap_Monitoring"); }
            }
            public string txtMap_MonitoringOnOff
            {
                get { return _txtMap_MonitoringOnOff; }
                set { _txtMap_MonitoringOnOff = value; OnPropertyChanged("txtMap_MonitoringOnOff"); }
            }
            public string txtMap_PrivateCall
            {
                get { return _txtMap_PrivateCall; }
                set { _txtMap_PrivateCall = value; OnPropertyChanged("txtMap_PrivateCall"); }
            }
            public string txtMap_RemoteMonitor
            {
                get { return _txtMap_RemoteMonitor; }
                set { _txtMap_RemoteMonitor = value; OnPropertyChanged("txtMap_RemoteMonitor"); }
            }
            public string txtMap_RequestLocation
            {
                get { return _txtMap_RequestLocation; }
                set { _txtMap_RequestLocation = value; OnPropertyChanged("txtMap_RequestLocation"); }
            }
            public string txtMap_RequestToTalk
            {
                get { return _txtMap_RequestToTalk; }
                set { _txtMap_RequestToTalk = value; OnPropertyChanged("txtMap_RequestToTalk"); }
            }
            /// <summary>
            /// Worked trace: assigning a value to txtMap_ResetGPSTrigger writes
            /// _txtMap_ResetGPSTrigger and then fires one PropertyChanged named
            /// txtMap_ResetGPSTrigger; reading the property right afterwards, inside or outside a
            /// handler, returns the value just assigned.
            /// </summary>
            public string txtMap_ResetGPSTrigger
            {
                get { return _txtMap_ResetGPSTrigger; }
                set { _txtMap_ResetGPSTrigger = value; OnPropertyChanged("txtMap_ResetGPSTrigger"); }
            }
            public string txtMap_SendAudioRecord
            {
                get { return _txtMap_SendAudioRecord; }
                set { _txtMap_SendAudioRecord = value; OnPropertyChanged("txtMap_SendAudioRecord"); }
            }
            public string txtMap_SendCoordinatesTo
            {
                get { return _txtMap_SendCoordinatesTo; }
                set { _txtMap_SendCoordinatesTo = value; OnPropertyChanged("txtMap_SendCoordinatesTo"); }
            }
            /// <summary>
            /// txtMap_SendMessage, txtMap_SendAudioRecord and txtMap_SendCoordinatesTo are three
            /// fields with three literals, so an edit to one setter's literal affects only that
            /// property's listeners.
            /// </summary>
            public string txtMap_SendMessage
            {
                get { return _txtMap_SendMessage; }
                set { _txtMap_SendMessage = value; OnPropertyChanged("txtMap_SendMessage"); }
            }
            public string txtMap_SetLocation
            {
                get { return _txtMap_SetLocation; }
                set { _txtMap_SetLocation = value; OnPropertyChanged("txtMap_SetLocation"); }
            }
            public string txtMap_ShowRoute
            {
                get { return _txtMap_ShowRoute; }
                set { _txtMap_ShowRoute = value; OnPropertyChanged("txtMap_ShowRoute"); }
            }
            /// <summary>
            /// txtMap_ShowRouteGoogleEarth and txtMap_ShowRoute are different names even though
            /// they start alike; notification names are compared whole, so this setter does not
            /// refresh a binding to txtMap_ShowRoute.
            /// </summary>
            public string txtMap_ShowRouteGoogleEarth
            {
                get { return _txtMap_ShowRouteGoogleEarth; }
                set { _txtMap_ShowRouteGoogleEarth = value; OnPropertyChanged("txtMap_ShowRouteGoogleEarth"); }
            }
            public string txtMap_PropertiesObject
            {
                get { return _txtMap_PropertiesObject; }
                set { _txtMap_PropertiesObject = value; OnPropertyChanged("txtMap_PropertiesObject"); }
            }
            /// <summary>
            /// txtMap_SetCoordLocationObject, txtMap_SetLocationObject and
            /// txtMap_SetMapLocationObject are three independent texts, and an assignment to any
            /// one of them raises exactly one event with exactly that name.
            /// </summary>
            public string txtMap_SetCoordLocationObject
            {
                get { return _txtMap_SetCoordLocationObject; }
                set { _txtMap_SetCoordLocationObject = value; OnPropertyChanged("txtMap_SetCoordLocationObject"); }
            }
            public string txtMap_SetLocationObject
            {
                get { return _txtMap_SetLocationObject; }
                set { _txtMap_SetLocationObject = value; OnPropertyChanged("txtMap_SetLocationObject"); }
            }
            public string txtMap_SetMapLocationObject
            {
                get { return _txtMap_SetMapLocationObject; }
                set { _txtMap_SetMapLocationObject = value; OnPropertyChanged("txtMap_SetMapLocationObject"); }
            }
            /// <summary>
            /// The txtTree_ group needs no special handling: each setter stores and then notifies,
            /// and no getter consults another, so these properties can be assigned in any order.
            /// </summary>
            public string txtTree_Beacons
            {
                get { return _txtTree_Beacons; }
                set { _txtTree_Beacons = value; OnPropertyChanged("txtTree_Beacons"); }
            }
            public string txtTree_IntercomGroups
            {
                get { return _txtTree_IntercomGroups; }
                set { _txtTree_IntercomGroups = value; OnPropertyChanged("txtTree_IntercomGroups"); }
            }
            public string txtTree_LogicalGroups
            {
                get { return _txtTree_LogicalGroups; }
                set { _txtTree_LogicalGroups = value; OnPropertyChanged("txtTree_LogicalGroups"); }
            }
            public string txtTree_MapObjects
            {
                get { return _txtTree_MapObjects; }
                set { _txtTree_MapObjects = value; OnPropertyChanged("txtTree_MapObjects"); }
            }
            public string txtTree_MapRegions
            {
                get { return _txtTree_MapRegions; }
                set { _txtTree_MapRegions = value; OnPropertyChanged("txtTree_MapRegions"); }
            }
            public string txtTree_MapRoutes
            {
                get { return _txtTree_MapRoutes; }
                set { _txtTree_MapRoutes = value; OnPropertyChanged("txtTree_MapRoutes"); }
            }
            /// <summary>
            /// txtTree_Offline and the txtTree_Online properties that follow are unrelated fields;
            /// no shared state keeps them consistent, so any relation between their texts is up to
            /// whoever assigns them.
            /// </summary>
            public string txtTree_Offline
            {
                get { return _txtTree_Offline; }
                set { _txtTree_Offline = value; OnPropertyChanged("txtTree_Offline"); }
            }
            public string txtTree_OnlineDispatchers
            {
                get { return _txtTree_OnlineDispatchers; }
                set { _txtTree_OnlineDispatchers = value; OnPropertyChanged("txtTree_OnlineDispatchers"); }
            }
            public string txtTree_OnlineGPSFixed
            {
                get { return _txtTree_OnlineGPSFixed; }
                set { _txtTree_OnlineGPSFixed = value; OnPropertyChanged("txtTree_OnlineGPSFixed"); }
            }
            public string txtTree_OnlineIndoor
            {
                get { return _txtTree_OnlineIndoor; }
                set { _txtTree_OnlineIndoor = value; OnPropertyChanged("txtTree_OnlineIndoor"); }
            }
            public string txtTree_OnlineNoGPS
            {
                get { return _txtTree_OnlineNoGPS; }
                set { _txtTree_OnlineNoGPS = value; OnPropertyChanged("txtTree_OnlineNoGPS"); }
            }
            public string txtTree_RadioGroups
            {
                get { return _txtTree_RadioGroups; }
                set { _txtTree_RadioGroups = value; OnPropertyChanged("txtTree_RadioGroups"); }
            }
            /// <summary>
            /// A property copied from a neighbour must have its setter literal changed to its own
            /// name; otherwise it announces the neighbour's name, which refreshes the wrong binding
            /// and leaves its own display stale.
            /// </summary>
            public string txtTree_IndoorLayerContainers
            {
                get { return _txtTree_IndoorLayerContainers; }
                set { _txtTree_IndoorLayerContainers = value; OnPropertyChanged("txtTree_IndoorLayerContainers"); }
            }
            /// <summary>
            /// txtMap_DeleteMapObject and the dispatcher and beacon texts below it behave no
            /// differently: each is read and written directly, without locking, conversion or
            /// checks on the assigned text.
            /// </summary>
            public string txtMap_DeleteMapObject
            {
                get { return _txtMap_DeleteMapObject; }
                set { _txtMap_DeleteMapObject = value; OnPropertyChanged("txtMap_DeleteMapObject"); }
            }
            public string txtMap_DisconnectDispatcher
            {
                get { return _txtMap_DisconnectDispatcher; }
                set { _txtMap_DisconnectDispatcher = value; OnPropertyChanged("txtMap_DisconnectDispatcher"); }
            }
            public string txtMap_MuteDispatcher
            {
                get { return _txtMap_MuteDispatcher; }
                set { _txtMap_MuteDispatcher = value; OnPropertyChanged("txtMap_MuteDispatcher"); }
            }
            public string txtMap_PropertiesBeacon
            {
                get { return _txtMap_PropertiesBeacon; }
                set { _txtMap_PropertiesBeacon = value; OnPropertyChanged("txtMap_PropertiesBeacon"); }
            }
            public string txtMap_RemoveBeaconFromMap
            {
                get { return _txtMap_RemoveBeaconFromMap; }
                set { _txtMap_RemoveBeaconFromMap = value; OnPropertyChanged("txtMap_RemoveBeaconFromMap"); }
            }
            public string txtMap_DeviceonMap
            {
                get { return _txtMap_DeviceonMap; }
                set { _txtMap_DeviceonMap = value; OnPropertyChanged("txtMap_DeviceonMap"); }
            }
            public string txtMap_ObjectonMap
            {
                get { return _txtMap_ObjectonMap; }
                set { _txtMap_ObjectonMap = value; OnPropertyChanged("txtMap_ObjectonMap"); }
            }
            /// <summary>
            /// The four txtMap_Bookmark texts can be replaced one at a time; replacing all four
            /// yields four separate events, never a single combined notification.
            /// </summary>
            public string txtMap_BookmarkDeleteAllBookmarks
            {
                get { return _txtMap_BookmarkDeleteAllBookmarks; }
                set { _txtMap_BookmarkDeleteAllBookmarks = value; OnPropertyChanged("txtMap_BookmarkDeleteAllBookmarks"); }
            }
            public string txtMap_BookmarkDeleteBookmark
            {
                get { return _txtMap_BookmarkDeleteBookmark; }
                set { _txtMap_BookmarkDeleteBookmark = value; OnPropertyChanged("txtMap_BookmarkDeleteBookmark"); }
            }
            public string txtMap_BookmarkHome
            {
                get { return _txtMap_BookmarkHome; }
                set { _txtMap_BookmarkHome = value; OnPropertyChanged("txtMap_BookmarkHome"); }
            }
            public string txtMap_BookmarkSave
            {
                get { return _txtMap_BookmarkSave; }
                set { _txtMap_BookmarkSave = value; OnPropertyChanged("txtMap_BookmarkSave"); }
            }
            /// <summary>
            /// The txtMap_Profile properties form the longest run with a shared prefix, yet each
            /// still raises its own single name, so a view showing many of them refreshes one
            /// property at a time as they are assigned.
            /// </summary>
            public string txtMap_ProfileShowAllTiles
            {
                get { return _txtMap_ProfileShowAllTiles; }
                set { _txtMap_ProfileShowAllTiles = value; OnPropertyChanged("txtMap_ProfileShowAllTiles"); }
            }
            public string txtMap_ProfileShowBeacon
            {
                get { return _txtMap_ProfileShowBeacon; }
                set { _txtMap_ProfileShowBeacon = value; OnPropertyChanged("txtMap_ProfileShowBeacon"); }
            }
            public string txtMap_ProfileShowMapObj
            {
                get { return _txtMap_ProfileShowMapObj; }
                set { _txtMap_ProfileShowMapObj = value; OnPropertyChanged("txtMap_ProfileShowMapObj"); }
            }
            public string txtMap_ProfileShowRadio
            {
                get { return _txtMap_ProfileShowRadio; }
                set { _txtMap_ProfileShowRadio = value; OnPropertyChanged("txtMap_ProfileShowRadio"); }
            }
            public string txtMap_ProfileCursorLocationPosition
            {
                get { return _txtMap_ProfileCursorLocationPosition; }
                set { _txtMap_ProfileCursorLocationPosition = value; OnPropertyChanged("txtMap_ProfileCursorLocationPosition"); }
            }
            public string txtMap_ProfileMainMapSettings
            {
                get { return _txtMap_ProfileMainMapSettings; }
                set { _txtMap_ProfileMainMapSettings = value; OnPropertyChanged("txtMap_ProfileMainMapSettings"); }
            }
            public string txtMap_ProfileMainSettingsMapObj
            {
                get { return _txtMap_ProfileMainSettingsMapObj; }
                set { _txtMap_ProfileMainSettingsMapObj = value; OnPropertyChanged("txtMap_ProfileMainSettingsMapObj"); }
            }
            public string txtMap_ProfileMeasurementSystem
            {
                get { return _txtMap_ProfileMeasurementSystem; }
                set { _txtMap_ProfileMeasurementSystem = value; OnPropertyChanged("txtMap_ProfileMeasurementSystem"); }
            }
            public string txtMap_ProfileShowBorders
            {
                get { return _txtMap_ProfileShowBorders; }
                set { _txtMap_ProfileShowBorders = value; OnPropertyChanged("txtMap_ProfileShowBorders"); }
            }
            public string txtMap_ProfileShowGlobeGrid
            {
                get { return _txtMap_ProfileShowGlobeGrid; }
                set { _txtMap_ProfileShowGlobeGrid = value; OnPropertyChanged("txtMap_ProfileShowGlobeGrid"); }
            }
            public string txtMap_ProfileShowRuler
            {
                get { return _txtMap_ProfileShowRuler; }
                set { _txtMap_ProfileShowRuler = value; OnPropertyChanged("txtMap_ProfileShowRuler"); }
            }
            public string txtMap_ProfileShowZoomLevel
            {
                get { return _txtMap_ProfileShowZoomLevel; }
                set { _txtMap_ProfileShowZoomLevel = value; OnPropertyChanged("txtMap_ProfileShowZoomLevel"); }
            }
            public string txtBM_Error_NameNotUnique
            {
                get { return _txtBM_Error_NameNotUnique; }
                set { _txtBM_Error_NameNotUnique = value; OnPropertyChanged("txtBM_Error_NameNotUnique"); }
            }
            /// <summary>
            /// This long name is stored and announced exactly like the shorter ones; the length of
            /// a property name makes no difference as long as the literal repeats it exactly.
            /// </summary>
            public string txtSETT_MESS_Error_BookmarkRegistering
            {
                get { return _txtSETT_MESS_Error_BookmarkRegistering; }
                set { _txtSETT_MESS_Error_BookmarkRegistering = value; OnPropertyChanged("txtSETT_MESS_Error_BookmarkRegistering"); }
            }
            /// <summary>
            /// txtMap_CacheAnalyzer through txtMap_Import are plain texts with no link between
            /// them; assigning txtMap_Export, for example, raises one event named txtMap_Export and
            /// touches no other field.
            /// </summary>
            public string txtMap_CacheAnalyzer
            {
                get { return _txtMap_CacheAnalyzer; }
                set { _txtMap_CacheAnalyzer = value; OnPropertyChanged("txtMap_CacheAnalyzer"); }
            }
            public string txtMap_Cancel
            {
                get { return _txtMap_Cancel; }
                set { _txtMap_Cancel = value; OnPropertyChanged("txtMap_Cancel"); }
            }
            public string txtMap_Export
            {
                get { return _txtMap_Export; }
                set { _txtMap_Export = value; OnPropertyChanged("txtMap_Export"); }
            }
            public string txtMap_Import
            {
                get { return _txtMap_Import; }
                set { _txtMap_Import = value; OnPropertyChanged("txtMap_Import"); }
            }
            /// <summary>
            /// The three GroupInvisible properties are independent; changing
            /// txtMap_RadioGroupInvisible notifies only that name, so a display bound to
            /// txtMap_LogicalGroupInvisible keeps its current text.
            /// </summary>
            public string txtMap_LogicalGroupInvisible
            {
                get { return _txtMap_LogicalGroupInvisible; }
                set { _txtMap_LogicalGroupInvisible = value; OnPropertyChanged("txtMap_LogicalGroupInvisible"); }
            }
            public string txtMap_RadioFilter
            {
                get { return _txtMap_RadioFilter; }
                set { _txtMap_RadioFilter = value; OnPropertyChanged("txtMap_RadioFilter"); }
            }
            public string txtMap_RadioGroupInvisible
            {
                get { return _txtMap_RadioGroupInvisible; }
                set { _txtMap_RadioGroupInvisible = value; OnPropertyChanged("txtMap_RadioGroupInvisible"); }
            }
            public string txtMap_RegionsGroupInvisible
            {
                get { return _txtMap_RegionsGroupInvisible; }
                set { _txtMap_RegionsGroupInvisible = value; OnPropertyChanged("txtMap_RegionsGroupInvisible"); }
            }
            public string txtMap_ShowDownloadCounter
            {
                get { return _txtMap_ShowDownloadCounter; }
                set { _txtMap_ShowDownloadCounter = value; OnPropertyChanged("txtMap_ShowDownloadCounter"); }
            }
            /// <summary>
            /// txtMapNone, without the underscore, is a different property from txtMap_None further
            /// down, so a binding path must name the exact one it wants.
            /// </summary>
            public string txtMapNone
            {
                get { return _txtMapNone; }
                set { _txtMapNone = value; OnPropertyChanged("txtMapNone"); }
            }
            public string txtMap_Active
            {
                get { return _txtMap_Active; }
                set { _txtMap_Active = value; OnPropertyChanged("txtMap_Active"); }
            }
            public string txtMap_ActiveGps
            {
                get { return _txtMap_ActiveGps; }
                set { _txtMap_ActiveGps = value; OnPropertyChanged("txtMap_ActiveGps"); }
            }
            public string txtMap_Alarmed
            {
                get { return _txtMap_Alarmed; }
                set { _txtMap_Alarmed = value; OnPropertyChanged("txtMap_Alarmed"); }
            }
            public string txtMap_All
            {
                get { return _txtMap_All; }
                set { _txtMap_All = value; OnPropertyChanged("txtMap_All"); }
            }
            /// <summary>
            /// txtMap_Bookmarks is a separate text from the txtMap_Bookmark properties above;
            /// replacing it raises only txtMap_Bookmarks and leaves their values and listeners
            /// alone.
            /// </summary>
            public string txtMap_Bookmarks
            {
                get { return _txtMap_Bookmarks; }
                set { _txtMap_Bookmarks = value; OnPropertyChanged("txtMap_Bookmarks"); }
            }
            public string txtMap_CreateMapObj
            {
                get { return _txtMap_CreateMapObj; }
                set { _txtMap_CreateMapObj = value; OnPropertyChanged("txtMap_CreateMapObj"); }
            }
            public string txtMap_CreateRegion
            {
                get { return _txtMap_CreateRegion; }
                set { _txtMap_CreateRegion = value; OnPropertyChanged("txtMap_CreateRegion"); }
            }
            public string txtMap_CreateRoute
            {
                get { return _txtMap_CreateRoute; }
                set { _txtMap_CreateRoute = value; OnPropertyChanged("txtMap_CreateRoute"); }
            }
            public string txtMap_Description
            {
                get { return _txtMap_Description; }
                set { _txtMap_Description = value; OnPropertyChanged("txtMap_Description"); }
            }
            /// <summary>
            /// Assigning txtMap_Disabled does not touch txtMap_Active or txtMap_ActiveGps; each is
            /// written and announced only through its own setter.
            /// </summary>
            public string txtMap_Disabled
            {
                get { return _txtMap_Disabled; }
                set { _txtMap_Disabled = value; OnPropertyChanged("txtMap_Disabled"); }
            }
            public string txtMap_Filter
            {
                get { return _txtMap_Filter; }
                set { _txtMap_Filter = value; OnPropertyChanged("txtMap_Filter"); }
            }
            public string txtMap_Layers
            {
                get { return _txtMap_Layers; }
                set { _txtMap_Layers = value; OnPropertyChanged("txtMap_Layers"); }
            }
            public string txtMap_Left
            {
                get { return _txtMap_Left; }
                set { _txtMap_Left = value; OnPropertyChanged("txtMap_Left"); }
            }
            public string txtMap_Metric
            {
                get { return _txtMap_Metric; }
                set { _txtMap_Metric = value; OnPropertyChanged("txtMap_Metric"); }
            }
            public string txtMap_Name
            {
                get { return _txtMap_Name; }
                set { _txtMap_Name = value; OnPropertyChanged("txtMap_Name"); }
            }
            /// <summary>
            /// Worked trace: if txtMap_None is assigned and then txtMapNone, a listener gets two
            /// events, first txtMap_None and then txtMapNone, and afterwards each property returns
            /// only the value assigned to it.
            /// </summary>
            public string txtMap_None
            {
                get { return _txtMap_None; }
                set { _txtMap_None = value; OnPropertyChanged("txtMap_None"); }
            }
            /// <summary>
            /// Bindings must use the name txtMap_Overwiew exactly as written, since that is the
            /// name both the property and its notification carry.
            /// </summary>
            public string txtMap_Overwiew
            {
                get { return _txtMap_Overwiew; }
                set { _txtMap_Overwiew = value; OnPropertyChanged("txtMap_Overwiew"); }
            }
            public string txtMap_PrintMap
            {
                get { return _txtMap_PrintMap; }
                set { _txtMap_PrintMap = value; OnPropertyChanged("txtMap_PrintMap"); }
            }
            public string txtMap_ReloadTiles
            {
                get { return _txtMap_ReloadTiles; }
                set { _txtMap_ReloadTiles = value; OnPropertyChanged("txtMap_ReloadTiles"); }
            }
            public string txtMap_Right
            {
                get { return _txtMap_Right; }
                set { _txtMap_Right = value; OnPropertyChanged("txtMap_Right"); }
            }
            public string txtMap_Ruler
            {
                get { return _txtMap_Ruler; }
                set { _txtMap_Ruler = value; OnPropertyChanged("txtMap_Ruler"); }
            }
            /// <summary>
            /// txtMap_ShowBeacon and txtMap_ProfileShowBeacon above are separate properties, so
            /// refreshing one text leaves the other as it was.
            /// </summary>
            public string txtMap_ShowBeacon
            {
                get { return _txtMap_ShowBeacon; }
                set { _txtMap_ShowBeacon = value; OnPropertyChanged("txtMap_ShowBeacon"); }
            }
            public string txtMap_ShowMapObjects
            {
                get { return _txtMap_ShowMapObjects; }
                set { _txtMap_ShowMapObjects = value; OnPropertyChanged("txtMap_ShowMapObjects"); }
            }
            public string txtMap_ShowPolygons
            {
                get { return _txtMap_ShowPolygons; }
                set { _txtMap_ShowPolygons = value; OnPropertyChanged("txtMap_ShowPolygons"); }
            }
            public string txtMap_ShowRadio
            {
                get { return _txtMap_ShowRadio; }
                set { _txtMap_ShowRadio = value; OnPropertyChanged("txtMap_ShowRadio"); }
            }
            public string txtMap_ShowWays
            {
                get { return _txtMap_ShowWays; }
                set { _txtMap_ShowWays = value; OnPropertyChanged("txtMap_ShowWays"); }
            }
            public string txtMap_SystemDefault
            {
                get { return _txtMap_SystemDefault; }
                set { _txtMap_SystemDefault = value; OnPropertyChanged("txtMap_SystemDefault"); }
            }
            public string txtMap_Title
            {
                get { return _txtMap_Title; }
                set { _txtMap_Title = value; OnPropertyChanged("txtMap_Title"); }
            }
            /// <summary>
            /// txtMap_US and txtMap_Metric are separate stored texts; nothing here switches between
            /// them or pairs them, so each must be assigned on its own.
            /// </summary>
            public string txtMap_US
            {
                get { return _txtMap_US; }
                set { _txtMap_US = value; OnPropertyChanged("txtMap_US"); }
            }
            public string txtMap_WithoutRadios
            {
                get { return _txtMap_WithoutRadios; }
                set { _txtMap_WithoutRadios = value; OnPropertyChanged("txtMap_WithoutRadios"); }
            }
            public string txtMap_WithRadios
            {
                get { return _txtMap_WithRadios; }
                set { _txtMap_WithRadios = value; OnPropertyChanged("txtMap_WithRadios"); }
            }
            /// <summary>
            /// txtMap_AlwaysDownload, txtMap_Eternity and txtMap_Period follow the same contract as
            /// all the others: the getter returns the stored text, and the setter stores it and
            /// raises one notification with the matching name.
            /// </summary>
            public string txtMap_AlwaysDownload
            {
                get { return _txtMap_AlwaysDownload; }
                set { _txtMap_AlwaysDownload = value; OnPropertyChanged("txtMap_AlwaysDownload"); }
            }
            public string txtMap_Eternity
            {
                get { return _txtMap_Eternity; }
                set { _txtMap_Eternity = value; OnPropertyChanged("txtMap_Eternity"); }
            }
            /// <summary>
            /// Worked trace: setting txtMap_Period twice to the same text stores it twice and
            /// raises two events named txtMap_Period, because the setter never compares the new
            /// value with the field.
            /// </summary>
            public string txtMap_Period
            {
                get { return _txtMap_Period; }
                set { _txtMap_Period = value; OnPropertyChanged("txtMap_Period"); }
            }
        }


    }
}
