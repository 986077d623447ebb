/*
 * Defines a long run of small classes that each derive from ResourcesBindingExtension and each do
 * one thing: their parameterless constructor sets the inherited ResourceKey to a string literal
 * identical to the class's own name. None of them adds fields, properties or other methods, so
 * instances of two different classes differ only in the key they carry. Whatever is done with
 * ResourceKey after construction belongs to the base class. The classes hold no shared state and
 * need no call order: creating one with no arguments yields an object already set to its key.
 * Class names are grouped by prefixes such as txtMap_, txtTree_, txtSETT_, txtBM_,
 * txtApplication_, txtWgt_ and txt_, and the file mixes these groups rather than keeping each in
 * one block.
 */
using System.Windows.Markup;

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    /// <summary>
    /// Every class below follows this shape: public, not sealed, deriving from
    /// ResourcesBindingExtension, with a public constructor that takes no arguments and assigns one
    /// literal to ResourceKey. The literal matches the class name letter for letter, and that match
    /// is the only thing tying a class to its key. When adding an entry, copy the class name into
    /// the string exactly, because a literal that differs in case or in an underscore is a
    /// different key.
    /// </summary>
    public class txtMap_DisableRadio : ResourcesBindingExtension
    {
        public txtMap_DisableRadio()
        {
            // C# runs this body after the base class constructor has finished, so this literal
            // replaces any starting value the base class gave ResourceKey. A class derived from
            // this one would run its own constructor afterwards and could overwrite the key again.
            ResourceKey = "txtMap_DisableRadio";
        }
    }

    /// <summary>
    /// DisableRadio and EnableRadio carry separate keys, so each class always has its own text
    /// rather than one being derived from the other.
    /// </summary>
    public class txtMap_EnableRadio : ResourcesBindingExtension
    {
        public txtMap_EnableRadio()
        {
            ResourceKey = "txtMap_EnableRadio";
        }
    }

    public class txtMap_FindGoogleEarth : ResourcesBindingExtension
    {
        public txtMap_FindGoogleEarth()
        {
            ResourceKey = "txtMap_FindGoogleEarth";
        }
    }

    public class txtMap_FindOnMap : ResourcesBindingExtension
    {
        public txtMap_FindOnMap()
        {
            ResourceKey = "txtMap_FindOnMap";
        }
    }

    /// <summary>
    /// HotKeyPrivateCall and PrivateCall (further down) are separate keys. The shorter name is not
    /// a prefix lookup that would match the longer one.
    /// </summary>
    public class txtMap_HotKeyPrivateCall : ResourcesBindingExtension
    {
        public txtMap_HotKeyPrivateCall()
        {
            ResourceKey = "txtMap_HotKeyPrivateCall";
        }
    }

    public class txtMap_InNetwork : ResourcesBindingExtension
    {
        public txtMap_InNetwork()
        {
            ResourceKey = "txtMap_InNetwork";
        }
    }

    public class txtMap_Monitoring : ResourcesBindingExtension
    {
        public txtMap_Monitoring()
        {
            ResourceKey = "txtMap_Monitoring";
        }
    }

    /// <summary>
    /// Monitoring and MonitoringOnOff are two keys. Changing one class's literal does not affect
    /// the other.
    /// </summary>
    public class txtMap_MonitoringOnOff : ResourcesBindingExtension
    {
        public txtMap_MonitoringOnOff()
        {
            ResourceKey = "txtMap_MonitoringOnOff";
        }
    }

    public class txtMap_PrivateCall : ResourcesBindingExtension
    {
        public txtMap_PrivateCall()
        {
            ResourceKey = "txtMap_PrivateCall";
        }
    }

    public class txtMap_RemoteMonitor : ResourcesBindingExtension
    {
        public txtMap_RemoteMonitor()
        {
            ResourceKey = "txtMap_RemoteMonitor";
        }
    }

    public class txtMap_RequestLocation : ResourcesBindingExtension
    {
        public txtMap_RequestLocation()
        {
            ResourceKey = "txtMap_RequestLocation";
        }
    }

    public class txtMap_RequestToTalk : ResourcesBindingExtension
    {
        public txtMap_RequestToTalk()
        {
            ResourceKey = "txtMap_RequestToTalk";
        }
    }

    public class txtMap_ResetGPSTrigger : ResourcesBindingExtension
    {
        public txtMap_ResetGPSTrigger()
        {
            ResourceKey = "txtMap_ResetGPSTrigger";
        }
    }

    public class txtMap_SendAudioRecord : ResourcesBindingExtension
    {
        public txtMap_SendAudioRecord()
        {
            ResourceKey = "txtMap_SendAudioRecord";
        }
    }

    public class txtMap_SendCoordinatesTo : ResourcesBindingExtension
    {
        public txtMap_SendCoordinatesTo()
        {
            ResourceKey = "txtMap_SendCoordinatesTo";
        }
    }

    public class txtMap_SendMessage : ResourcesBindingExtension
    {
        public txtMap_SendMessage()
        {
            ResourceKey = "txtMap_SendMessage";
        }
    }

    public class txtMap_SetLocation : ResourcesBindingExtension
    {
        public txtMap_SetLocation()
        {
            ResourceKey = "txtMap_SetLocation";
        }
    }

    public class txtMap_ShowRoute : ResourcesBindingExtension
    {
        public txtMap_ShowRoute()
        {
            ResourceKey = "txtMap_ShowRoute";
        }
    }

    /// <summary>
    /// ShowRouteGoogleEarth is its own key, distinct from ShowRoute just above and from
    /// FindGoogleEarth near the top. Each class asks only for its exact literal.
    /// </summary>
    public class txtMap_ShowRouteGoogleEarth : ResourcesBindingExtension
    {
        public txtMap_ShowRouteGoogleEarth()
        {
            ResourceKey = "txtMap_ShowRouteGoogleEarth";
        }
    }

    /// <summary>
    /// This class and the three after it end in "Object". SetLocationObject is a separate key from
    /// SetLocation above, so the two names are not interchangeable.
    /// </summary>
    public class txtMap_PropertiesObject : ResourcesBindingExtension
    {
        public txtMap_PropertiesObject()
        {
            ResourceKey = "txtMap_PropertiesObject";
        }
    }

    public class txtMap_SetCoordLocationObject : ResourcesBindingExtension
    {
        public txtMap_SetCoordLocationObject()
        {
            ResourceKey = "txtMap_SetCoordLocationObject";
        }
    }

    public class txtMap_SetLocationObject : ResourcesBindingExtension
    {
        public txtMap_SetLocationObject()
        {
            ResourceKey = "txtMap_SetLocationObject";
        }
    }

    public class txtMap_SetMapLocationObject : ResourcesBindingExtension
    {
        public txtMap_SetMapLocationObject()
        {
            ResourceKey = "txtMap_SetMapLocationObject";
        }
    }

    /// <summary>
    /// The txtTree_ group starts here and runs to IndoorLayerContainers. It uses the same
    /// constructor pattern, and only the prefix in the name and literal differs.
    /// </summary>
    public class txtTree_Beacons : ResourcesBindingExtension
    {
        public txtTree_Beacons()
        {
            ResourceKey = "txtTree_Beacons";
        }
    }

    public class txtTree_IntercomGroups : ResourcesBindingExtension
    {
        public txtTree_IntercomGroups()
        {
            ResourceKey = "txtTree_IntercomGroups";
        }
    }

    public class txtTree_LogicalGroups : ResourcesBindingExtension
    {
        public txtTree_LogicalGroups()
        {
            ResourceKey = "txtTree_LogicalGroups";
        }
    }

    public class txtTree_MapObjects : ResourcesBindingExtension
    {
        public txtTree_MapObjects()
        {
            ResourceKey = "txtTree_MapObjects";
        }
    }

    public class txtTree_MapRegions : ResourcesBindingExtension
    {
        public txtTree_MapRegions()
        {
            ResourceKey = "txtTree_MapRegions";
        }
    }

    public class txtTree_MapRoutes : ResourcesBindingExtension
    {
        public txtTree_MapRoutes()
        {
            ResourceKey = "txtTree_MapRoutes";
        }
    }

    public class txtTree_Offline : ResourcesBindingExtension
    {
        public txtTree_Offline()
        {
            ResourceKey = "txtTree_Offline";
        }
    }

    public class txtTree_OnlineDispatchers : ResourcesBindingExtension
    {
        public txtTree_OnlineDispatchers()
        {
            ResourceKey = "txtTree_OnlineDispatchers";
        }
    }

    /// <summary>
    /// OnlineGPSFixed, OnlineIndoor and OnlineNoGPS, together with Offline above, are four
    /// independent keys. None is built from another at run time.
    /// </summary>
    public class txtTree_OnlineGPSFixed : ResourcesBindingExtension
    {
        public txtTree_OnlineGPSFixed()
        {
            ResourceKey = "txtTree_OnlineGPSFixed";
        }
    }

    public class txtTree_OnlineIndoor : ResourcesBindingExtension
    {
        public txtTree_OnlineIndoor()
        {
            ResourceKey = "txtTree_OnlineIndoor";
        }
    }

    public class txtTree_OnlineNoGPS : ResourcesBindingExtension
    {
        public txtTree_OnlineNoGPS()
        {
            ResourceKey = "txtTree_OnlineNoGPS";
        }
    }

    public class txtTree_RadioGroups : ResourcesBindingExtension
    {
        public txtTree_RadioGroups()
        {
            ResourceKey = "txtTree_RadioGroups";
        }
    }

    public class txtTree_IndoorLayerContainers : ResourcesBindingExtension
    {
        public txtTree_IndoorLayerContainers()
        {
            ResourceKey = "txtTree_IndoorLayerContainers";
        }
    }

    /// <summary>
    /// The file returns to the txtMap_ prefix here after the tree group. A prefix says nothing
    /// about where a class sits in the file, so search by full name rather than by position.
    /// </summary>
    public class txtMap_DeleteMapObject : ResourcesBindingExtension
    {
        public txtMap_DeleteMapObject()
        {
            ResourceKey = "txtMap_DeleteMapObject";
        }
    }

    public class txtMap_DisconnectDispatcher : ResourcesBindingExtension
    {
        public txtMap_DisconnectDispatcher()
        {
            ResourceKey = "txtMap_DisconnectDispatcher";
        }
    }

    public class txtMap_MuteDispatcher : ResourcesBindingExtension
    {
        public txtMap_MuteDispatcher()
        {
            ResourceKey = "txtMap_MuteDispatcher";
        }
    }

    public class txtMap_PropertiesBeacon : ResourcesBindingExtension
    {
        public txtMap_PropertiesBeacon()
        {
            ResourceKey = "txtMap_PropertiesBeacon";
        }
    }

    public class txtMap_RemoveBeaconFromMap : ResourcesBindingExtension
    {
        public txtMap_RemoveBeaconFromMap()
        {
            ResourceKey = "txtMap_RemoveBeaconFromMap";
        }
    }

    /// <summary>
    /// The lowercase "on" in DeviceonMap, and in ObjectonMap below, is part of both the class name
    /// and the literal. Changing its case in one place only makes the two differ.
    /// </summary>
    public class txtMap_DeviceonMap : ResourcesBindingExtension
    {
        public txtMap_DeviceonMap()
        {
            ResourceKey = "txtMap_DeviceonMap";
        }
    }

    public class txtMap_ObjectonMap : ResourcesBindingExtension
    {
        public txtMap_ObjectonMap()
        {
            ResourceKey = "txtMap_ObjectonMap";
        }
    }

    /// <summary>
    /// The bookmark entries run from here through BookmarkSave. DeleteAllBookmarks and
    /// DeleteBookmark are separate keys, so each has its own text.
    /// </summary>
    public class txtMap_BookmarkDeleteAllBookmarks : ResourcesBindingExtension
    {
        public txtMap_BookmarkDeleteAllBookmarks()
        {
            ResourceKey = "txtMap_BookmarkDeleteAllBookmarks";
        }
    }

    public class txtMap_BookmarkDeleteBookmark : ResourcesBindingExtension
    {
        public txtMap_BookmarkDeleteBookmark()
        {
            ResourceKey = "txtMap_BookmarkDeleteBookmark";
        }
    }

    public class txtMap_BookmarkHome : ResourcesBindingExtension
    {
        public txtMap_BookmarkHome()
        {
            ResourceKey = "txtMap_BookmarkHome";
        }
    }

    public class txtMap_BookmarkSave : ResourcesBindingExtension
    {
        public txtMap_BookmarkSave()
        {
            ResourceKey = "txtMap_BookmarkSave";
        }
    }

    /// <summary>
    /// The Profile entries run from here through ProfileShowZoomLevel. Each is still just a key
    /// assignment with no link to any profile data in this file.
    /// </summary>
    public class txtMap_ProfileShowAllTiles : ResourcesBindingExtension
    {
        public txtMap_ProfileShowAllTiles()
        {
            ResourceKey = "txtMap_ProfileShowAllTiles";
        }
    }

    public class txtMap_ProfileShowBeacon : ResourcesBindingExtension
    {
        public txtMap_ProfileShowBeacon()
        {
            ResourceKey = "txtMap_ProfileShowBeacon";
        }
    }

    public class txtMap_ProfileShowMapObj : ResourcesBindingExtension
    {
        public txtMap_ProfileShowMapObj()
        {
            ResourceKey = "txtMap_ProfileShowMapObj";
        }
    }

    public class txtMap_ProfileShowRadio : ResourcesBindingExtension
    {
        public txtMap_ProfileShowRadio()
        {
            ResourceKey = "txtMap_ProfileShowRadio";
        }
    }

    public class txtMap_ProfileCursorLocationPosition : ResourcesBindingExtension
    {
        public txtMap_ProfileCursorLocationPosition()
        {
            ResourceKey = "txtMap_ProfileCursorLocationPosition";
        }
    }

    public class txtMap_ProfileMainMapSettings : ResourcesBindingExtension
    {
        public txtMap_ProfileMainMapSettings()
        {
            ResourceKey = "txtMap_ProfileMainMapSettings";
        }
    }

    public class txtMap_ProfileMainSettingsMapObj : ResourcesBindingExtension
    {
        public txtMap_ProfileMainSettingsMapObj()
        {
            ResourceKey = "txtMap_ProfileMainSettingsMapObj";
        }
    }

    public class txtMap_ProfileMeasurementSystem : ResourcesBindingExtension
    {
        public txtMap_ProfileMeasurementSystem()
        {
            ResourceKey = "txtMap_ProfileMeasurementSystem";
        }
    }

    public class txtMap_ProfileShowBorders : ResourcesBindingExtension
    {
        public txtMap_ProfileShowBorders()
        {
            ResourceKey = "txtMap_ProfileShowBorders";
        }
    }

    public class txtMap_ProfileShowGlobeGrid : ResourcesBindingExtension
    {
        public txtMap_ProfileShowGlobeGrid()
        {
            ResourceKey = "txtMap_ProfileShowGlobeGrid";
        }
    }

    public class txtMap_ProfileShowRuler : ResourcesBindingExtension
    {
        public txtMap_ProfileShowRuler()
        {
            ResourceKey = "txtMap_ProfileShowRuler";
        }
    }

    public class txtMap_ProfileShowZoomLevel : ResourcesBindingExtension
    {
        public txtMap_ProfileShowZoomLevel()
        {
            ResourceKey = "txtMap_ProfileShowZoomLevel";
        }
    }

    /// <summary>
    /// This class uses the txtBM_ prefix and the next one uses txtSETT_MESS_. Both follow the same
    /// rule that the literal equals the class name.
    /// </summary>
    public class txtBM_Error_NameNotUnique : ResourcesBindingExtension
    {
        public txtBM_Error_NameNotUnique()
        {
            ResourceKey = "txtBM_Error_NameNotUnique";
        }
    }

    public class txtSETT_MESS_Error_BookmarkRegistering : ResourcesBindingExtension
    {
        public txtSETT_MESS_Error_BookmarkRegistering()
        {
            ResourceKey = "txtSETT_MESS_Error_BookmarkRegistering";
        }
    }

    public class txtMap_CacheAnalyzer : ResourcesBindingExtension
    {
        public txtMap_CacheAnalyzer()
        {
            ResourceKey = "txtMap_CacheAnalyzer";
        }
    }

    public class txtMap_Cancel : ResourcesBindingExtension
    {
        public txtMap_Cancel()
        {
            ResourceKey = "txtMap_Cancel";
        }
    }

    public class txtMap_Export : ResourcesBindingExtension
    {
        public txtMap_Export()
        {
            ResourceKey = "txtMap_Export";
        }
    }

    public class txtMap_Import : ResourcesBindingExtension
    {
        public txtMap_Import()
        {
            ResourceKey = "txtMap_Import";
        }
    }

    public class txtMap_LogicalGroupInvisible : ResourcesBindingExtension
    {
        public txtMap_LogicalGroupInvisible()
        {
            ResourceKey = "txtMap_LogicalGroupInvisible";
        }
    }

    public class txtMap_RadioFilter : ResourcesBindingExtension
    {
        public txtMap_RadioFilter()
        {
            ResourceKey = "txtMap_RadioFilter";
        }
    }

    public class txtMap_RadioGroupInvisible : ResourcesBindingExtension
    {
        public txtMap_RadioGroupInvisible()
        {
            ResourceKey = "txtMap_RadioGroupInvisible";
        }
    }

    public class txtMap_RegionsGroupInvisible : ResourcesBindingExtension
    {
        public txtMap_RegionsGroupInvisible()
        {
            ResourceKey = "txtMap_RegionsGroupInvisible";
        }
    }

    public class txtMap_ShowDownloadCounter : ResourcesBindingExtension
    {
        public txtMap_ShowDownloadCounter()
        {
            ResourceKey = "txtMap_ShowDownloadCounter";
        }
    }

    /// <summary>
    /// txtMapNone has no underscore after "Map" and is a different class and key from txtMap_None
    /// further down. Merging or renaming either one changes which key its users get.
    /// </summary>
    public class txtMapNone : ResourcesBindingExtension
    {
        public txtMapNone()
        {
            ResourceKey = "txtMapNone";
        }
    }

    public class txtMap_Active : ResourcesBindingExtension
    {
        public txtMap_Active()
        {
            ResourceKey = "txtMap_Active";
        }
    }

    public class txtMap_ActiveGps : ResourcesBindingExtension
    {
        public txtMap_ActiveGps()
        {
            ResourceKey = "txtMap_ActiveGps";
        }
    }

    public class txtMap_Alarmed : ResourcesBindingExtension
    {
        public txtMap_Alarmed()
        {
            ResourceKey = "txtMap_Alarmed";
        }
    }

    public class txtMap_All : ResourcesBindingExtension
    {
        public txtMap_All()
        {
            ResourceKey = "txtMap_All";
        }
    }

    public class txtMap_Bookmarks : ResourcesBindingExtension
    {
        public txtMap_Bookmarks()
        {
            ResourceKey = "txtMap_Bookmarks";
        }
    }

    public class txtMap_CreateMapObj : ResourcesBindingExtension
    {
        public txtMap_CreateMapObj()
        {
            ResourceKey = "txtMap_CreateMapObj";
        }
    }

    public class txtMap_CreateRegion : ResourcesBindingExtension
    {
        public txtMap_CreateRegion()
        {
            ResourceKey = "txtMap_CreateRegion";
        }
    }

    public class txtMap_CreateRoute : ResourcesBindingExtension
    {
        public txtMap_CreateRoute()
        {
            ResourceKey = "txtMap_CreateRoute";
        }
    }

    public class txtMap_Description : ResourcesBindingExtension
    {
        public txtMap_Description()
        {
            ResourceKey = "txtMap_Description";
        }
    }

    public class txtMap_Disabled : ResourcesBindingExtension
    {
        public txtMap_Disabled()
        {
            ResourceKey = "txtMap_Disabled";
        }
    }

    public class txtMap_Filter : ResourcesBindingExtension
    {
        public txtMap_Filter()
        {
            ResourceKey = "txtMap_Filter";
        }
    }

    public class txtMap_Layers : ResourcesBindingExtension
    {
        public txtMap_Layers()
        {
            ResourceKey = "txtMap_Layers";
        }
    }

    public class txtMap_Left : ResourcesBindingExtension
    {
        public txtMap_Left()
        {
            ResourceKey = "txtMap_Left";
        }
    }

    public class txtMap_Metric : ResourcesBindingExtension
    {
        public txtMap_Metric()
        {
            ResourceKey = "txtMap_Metric";
        }
    }

    public class txtMap_Name : ResourcesBindingExtension
    {
        public txtMap_Name()
        {
            ResourceKey = "txtMap_Name";
        }
    }

    /// <summary>
    /// This is the underscore form. Its literal "txtMap_None" differs from the "txtMapNone" literal
    /// above by one character, and the two keys are kept separate.
    /// </summary>
    public class txtMap_None : ResourcesBindingExtension
    {
        public txtMap_None()
        {
            ResourceKey = "txtMap_None";
        }
    }

    /// <summary>
    /// The class name and its literal are spelled identically. Correcting the spelling in only one
    /// of them would make the key no longer equal the class name.
    /// </summary>
    public class txtMap_Overwiew : ResourcesBindingExtension
    {
        public txtMap_Overwiew()
        {
            ResourceKey = "txtMap_Overwiew";
        }
    }

    public class txtMap_PrintMap : ResourcesBindingExtension
    {
        public txtMap_PrintMap()
        {
            ResourceKey = "txtMap_PrintMap";
        }
    }

    public class txtMap_ReloadTiles : ResourcesBindingExtension
    {
        public txtMap_ReloadTiles()
        {
            ResourceKey = "txtMap_ReloadTiles";
        }
    }

    public class txtMap_Right : ResourcesBindingExtension
    {
        public txtMap_Right()
        {
            ResourceKey = "txtMap_Right";
        }
    }

    public class txtMap_Ruler : ResourcesBindingExtension
    {
        public txtMap_Ruler()
        {
            ResourceKey = "txtMap_Ruler";
        }
    }

    public class txtMap_ShowBeacon : ResourcesBindingExtension
    {
        public txtMap_ShowBeacon()
        {
            ResourceKey = "txtMap_ShowBeacon";
        }
    }

    public class txtMap_ShowMapObjects : ResourcesBindingExtension
    {
        public txtMap_ShowMapObjects()
        {
            ResourceKey = "txtMap_ShowMapObjects";
        }
    }

    public class txtMap_ShowPolygons : ResourcesBindingExtension
    {
        public txtMap_ShowPolygons()
        {
            ResourceKey = "txtMap_ShowPolygons";
        }
    }

    public class txtMap_ShowRadio : ResourcesBindingExtension
    {
        public txtMap_ShowRadio()
        {
            ResourceKey = "txtMap_ShowRadio";
        }
    }

    public class txtMap_ShowWays : ResourcesBindingExtension
    {
        public txtMap_ShowWays()
        {
            ResourceKey = "txtMap_ShowWays";
        }
    }

    public class txtMap_SystemDefault : ResourcesBindingExtension
    {
        public txtMap_SystemDefault()
        {
            ResourceKey = "txtMap_SystemDefault";
        }
    }

    public class txtMap_Title : ResourcesBindingExtension
    {
        public txtMap_Title()
        {
            ResourceKey = "txtMap_Title";
        }
    }

    public class txtMap_US : ResourcesBindingExtension
    {
        public txtMap_US()
        {
            ResourceKey = "txtMap_US";
        }
    }

    public class txtMap_WithoutRadios : ResourcesBindingExtension
    {
        public txtMap_WithoutRadios()
        {
            ResourceKey = "txtMap_WithoutRadios";
        }
    }

    public class txtMap_WithRadios : ResourcesBindingExtension
    {
        public txtMap_WithRadios()
        {
            ResourceKey = "txtMap_WithRadios";
        }
    }

    /// <summary>
    /// AlwaysDownload, Eternity and Period are three separate keys declared together. Nothing here
    /// relates their values to one another.
    /// </summary>
    public class txtMap_AlwaysDownload : ResourcesBindingExtension
    {
        public txtMap_AlwaysDownload()
        {
            ResourceKey = "txtMap_AlwaysDownload";
        }
    }

    public class txtMap_Eternity : ResourcesBindingExtension
    {
        public txtMap_Eternity()
        {
            ResourceKey = "txtMap_Eternity";
        }
    }

    public class txtMap_Period : ResourcesBindingExtension
    {
        public txtMap_Period()
        {
            ResourceKey = "txtMap_Period";
        }
    }

    public class txtMap_Address : ResourcesBindingExtension
    {
        public txtMap_Address()
        {
            ResourceKey = "txtMap_Address";
        }
    }

    public class txtMap_DeleteSearch : ResourcesBindingExtension
    {
        public txtMap_DeleteSearch()
        {
            ResourceKey = "txtMap_DeleteSearch";
        }
    }

    public class txtMap_Radio : ResourcesBindingExtension
    {
        public txtMap_Radio()
        {
            ResourceKey = "txtMap_Radio";
        }
    }

    public class txtMap_AddNew : ResourcesBindingExtension
    {
        public txtMap_AddNew()
        {
            ResourceKey = "txtMap_AddNew";
        }
    }

    /// <summary>
    /// DeleteBookmarkHome is distinct from BookmarkHome above and from Home further down. The three
    /// share words but not keys.
    /// </summary>
    public class txtMap_DeleteBookmarkHome : ResourcesBindingExtension
    {
        public txtMap_DeleteBookmarkHome()
        {
            ResourceKey = "txtMap_DeleteBookmarkHome";
        }
    }

    /// <summary>
    /// DeleteQuestion, DeleteQuestion1 and DeleteQuestion2 are three separate classes whose
    /// literals differ only by the trailing digit. Dropping or changing that digit points a class
    /// at a sibling's key.
    /// </summary>
    public class txtSETT_MAP_DeleteQuestion : ResourcesBindingExtension
    {
        public txtSETT_MAP_DeleteQuestion()
        {
            ResourceKey = "txtSETT_MAP_DeleteQuestion";
        }
    }

    public class txtSETT_MAP_DeleteQuestion1 : ResourcesBindingExtension
    {
        public txtSETT_MAP_DeleteQuestion1()
        {
            ResourceKey = "txtSETT_MAP_DeleteQuestion1";
        }
    }

    public class txtSETT_MAP_DeleteQuestion2 : ResourcesBindingExtension
    {
        public txtSETT_MAP_DeleteQuestion2()
        {
            ResourceKey = "txtSETT_MAP_DeleteQuestion2";
        }
    }

    /// <summary>
    /// TitAddNewMap here and TtAddNewMap next differ by a single letter in both name and literal,
    /// so they are two keys. Check the exact spelling when choosing between them.
    /// </summary>
    public class txtSETT_TitAddNewMap : ResourcesBindingExtension
    {
        public txtSETT_TitAddNewMap()
        {
            ResourceKey = "txtSETT_TitAddNewMap";
        }
    }

    /// <summary>
    /// This is the first of the txtSETT_Tt entries. Another one, TtCreateCopyMap, is declared much
    /// further down, not in this block.
    /// </summary>
    public class txtSETT_TtAddNewMap : ResourcesBindingExtension
    {
        public txtSETT_TtAddNewMap()
        {
            ResourceKey = "txtSETT_TtAddNewMap";
        }
    }

    public class txtSETT_TtDeleteMap : ResourcesBindingExtension
    {
        public txtSETT_TtDeleteMap()
        {
            ResourceKey = "txtSETT_TtDeleteMap";
        }
    }

    public class txtSETT_TtEditMap : ResourcesBindingExtension
    {
        public txtSETT_TtEditMap()
        {
            ResourceKey = "txtSETT_TtEditMap";
        }
    }

    public class txtMap_IconsSizes : ResourcesBindingExtension
    {
        public txtMap_IconsSizes()
        {
            ResourceKey = "txtMap_IconsSizes";
        }
    }

    public class txtMap_ShowNavigation : ResourcesBindingExtension
    {
        public txtMap_ShowNavigation()
        {
            ResourceKey = "txtMap_ShowNavigation";
        }
    }

    public class txtMap_ShowObjectPointer : ResourcesBindingExtension
    {
        public txtMap_ShowObjectPointer()
        {
            ResourceKey = "txtMap_ShowObjectPointer";
        }
    }

    public class txtMap_Home : ResourcesBindingExtension
    {
        public txtMap_Home()
        {
            ResourceKey = "txtMap_Home";
        }
    }

    public class txtMap_GoogleStreetView : ResourcesBindingExtension
    {
        public txtMap_GoogleStreetView()
        {
            ResourceKey = "txtMap_GoogleStreetView";
        }
    }

    /// <summary>
    /// This is the only class with the txtApplication_ prefix. Its literal follows the same
    /// name-equals-key rule as the rest.
    /// </summary>
    public class txtApplication_ClosedByAdministrator : ResourcesBindingExtension
    {
        public txtApplication_ClosedByAdministrator()
        {
            ResourceKey = "txtApplication_ClosedByAdministrator";
        }
    }

    /// <summary>
    /// The three tree button entries follow. Like every other class here, they carry only a key and
    /// no behaviour of their own.
    /// </summary>
    public class txtTree_BtnCollapseAll : ResourcesBindingExtension
    {
        public txtTree_BtnCollapseAll()
        {
            ResourceKey = "txtTree_BtnCollapseAll";
        }
    }

    public class txtTree_BtnExpandAll : ResourcesBindingExtension
    {
        public txtTree_BtnExpandAll()
        {
            ResourceKey = "txtTree_BtnExpandAll";
        }
    }

    public class txtTree_BtnShowHideCommands : ResourcesBindingExtension
    {
        public txtTree_BtnShowHideCommands()
        {
            ResourceKey = "txtTree_BtnShowHideCommands";
        }
    }

    /// <summary>
    /// The Model entries run from here through ModelUsers, and the Sort entries follow them. Each
    /// is an independent key.
    /// </summary>
    public class txtTree_ModelList : ResourcesBindingExtension
    {
        public txtTree_ModelList()
        {
            ResourceKey = "txtTree_ModelList";
        }
    }

    public class txtTree_ModelLogicalGroups : ResourcesBindingExtension
    {
        public txtTree_ModelLogicalGroups()
        {
            ResourceKey = "txtTree_ModelLogicalGroups";
        }
    }

    public class txtTree_ModelRadioGroups : ResourcesBindingExtension
    {
        public txtTree_ModelRadioGroups()
        {
            ResourceKey = "txtTree_ModelRadioGroups";
        }
    }

    public class txtTree_ModelActiveGroups : ResourcesBindingExtension
    {
        public txtTree_ModelActiveGroups()
        {
            ResourceKey = "txtTree_ModelActiveGroups";
        }
    }

    public class txtTree_ModelStatuses : ResourcesBindingExtension
    {
        public txtTree_ModelStatuses()
        {
            ResourceKey = "txtTree_ModelStatuses";
        }
    }

    public class txtTree_ModelUsers : ResourcesBindingExtension
    {
        public txtTree_ModelUsers()
        {
            ResourceKey = "txtTree_ModelUsers";
        }
    }

    public class txtTree_SortID : ResourcesBindingExtension
    {
        public txtTree_SortID()
        {
            ResourceKey = "txtTree_SortID";
        }
    }

    public class txtTree_SortName : ResourcesBindingExtension
    {
        public txtTree_SortName()
        {
            ResourceKey = "txtTree_SortName";
        }
    }

    public class txtTree_SortStatus : ResourcesBindingExtension
    {
        public txtTree_SortStatus()
        {
            ResourceKey = "txtTree_SortStatus";
        }
    }

    /// <summary>
    /// The prefix here is just "txt_" with no group word, and the literal keeps that same form.
    /// </summary>
    public class txt_SearchWatermark : ResourcesBindingExtension
    {
        public txt_SearchWatermark()
        {
            ResourceKey = "txt_SearchWatermark";
        }
    }

    public class txtMap_RadioStatusColor : ResourcesBindingExtension
    {
        public txtMap_RadioStatusColor()
        {
            ResourceKey = "txtMap_RadioStatusColor";
        }
    }

    /// <summary>
    /// This entry shares the txtSETT_Tt prefix with the entries declared earlier near TtDeleteMap
    /// and TtEditMap.
    /// </summary>
    public class txtSETT_TtCreateCopyMap : ResourcesBindingExtension
    {
        public txtSETT_TtCreateCopyMap()
        {
            ResourceKey = "txtSETT_TtCreateCopyMap";
        }
    }

    /// <summary>
    /// This is the only class with the txtWgt_ prefix. It uses the standard constructor with a
    /// single key assignment.
    /// </summary>
    public class txtWgt_GeographicMap : ResourcesBindingExtension
    {
        public txtWgt_GeographicMap()
        {
            ResourceKey = "txtWgt_GeographicMap";
        }
    }

    public class txtMap_SettingsProfile : ResourcesBindingExtension
    {
        public txtMap_SettingsProfile()
        {
            ResourceKey = "txtMap_SettingsProfile";
        }
    }

    /// <summary>
    /// RemoveBeacon is separate from RemoveBeaconFromMap declared earlier. Each class yields only
    /// its own literal.
    /// </summary>
    public class txtMap_RemoveBeacon : ResourcesBindingExtension
    {
        public txtMap_RemoveBeacon()
        {
            ResourceKey = "txtMap_RemoveBeacon";
        }
    }

    public class txtMap_ActiveArea : ResourcesBindingExtension
    {
        public txtMap_ActiveArea()
        {
            ResourceKey = "txtMap_ActiveArea";
        }
    }

    public class txtMap_AddCustomObj : ResourcesBindingExtension
    {
        public txtMap_AddCustomObj()
        {
            ResourceKey = "txtMap_AddCustomObj";
        }
    }

    public class txtMap_AdvancedMode : ResourcesBindingExtension
    {
        public txtMap_AdvancedMode()
        {
            ResourceKey = "txtMap_AdvancedMode";
        }
    }

    public class txtMap_BasicMode : ResourcesBindingExtension
    {
        public txtMap_BasicMode()
        {
            ResourceKey = "txtMap_BasicMode";
        }
    }

    /// <summary>
    /// Bookmark, singular, is a different key from Bookmarks, plural, declared earlier. The
    /// trailing "s" is part of both the name and the literal.
    /// </summary>
    public class txtMap_Bookmark : ResourcesBindingExtension
    {
        public txtMap_Bookmark()
        {
            ResourceKey = "txtMap_Bookmark";
        }
    }

    public class txtMap_Caption : ResourcesBindingExtension
    {
        public txtMap_Caption()
        {
            ResourceKey = "txtMap_Caption";
        }
    }

    public class txtMap_ClearSearchResult : ResourcesBindingExtension
    {
        public txtMap_ClearSearchResult()
        {
            ResourceKey = "txtMap_ClearSearchResult";
        }
    }

    public class txtMap_Color : ResourcesBindingExtension
    {
        public txtMap_Color()
        {
            ResourceKey = "txtMap_Color";
        }
    }

    public class txtMap_CoordinatesOnMap : ResourcesBindingExtension
    {
        public txtMap_CoordinatesOnMap()
        {
            ResourceKey = "txtMap_CoordinatesOnMap";
        }
    }

    public class txtMap_DeleteCustomObj : ResourcesBindingExtension
    {
        public txtMap_DeleteCustomObj()
        {
            ResourceKey = "txtMap_DeleteCustomObj";
        }
    }

    public class txtMap_FillArea : ResourcesBindingExtension
    {
        public txtMap_FillArea()
        {
            ResourceKey = "txtMap_FillArea";
        }
    }

    public class txtMap_IsInAlarm : ResourcesBindingExtension
    {
        public txtMap_IsInAlarm()
        {
            ResourceKey = "txtMap_IsInAlarm";
        }
    }

    public class txtMap_LastDetection : ResourcesBindingExtension
    {
        public txtMap_LastDetection()
        {
            ResourceKey = "txtMap_LastDetection";
        }
    }

    public class txtMap_Latitude : ResourcesBindingExtension
    {
        public txtMap_Latitude()
        {
            ResourceKey = "txtMap_Latitude";
        }
    }

    public class txtMap_Longitude : ResourcesBindingExtension
    {
        public txtMap_Longitude()
        {
            ResourceKey = "txtMap_Longitude";
        }
    }

    public class txtMap_NoImageData : ResourcesBindingExtension
    {
        public txtMap_NoImageData()
        {
            ResourceKey = "txtMap_NoImageData";
        }
    }

    public class txtMap_Preview : ResourcesBindingExtension
    {
        public txtMap_Preview()
        {
            ResourceKey = "txtMap_Preview";
        }
    }

    /// <summary>
    /// The Question entries run to QuestionDeleteMapObject. QuestionDeleteBeacon and
    /// QuestionDeleteBeaconFromMap are two distinct keys.
    /// </summary>
    public class txtMap_QuestionDeleteBeacon : ResourcesBindingExtension
    {
        public txtMap_QuestionDeleteBeacon()
        {
            ResourceKey = "txtMap_QuestionDeleteBeacon";
        }
    }

    public class txtMap_QuestionDeleteBeaconFromMap : ResourcesBindingExtension
    {
        public txtMap_QuestionDeleteBeaconFromMap()
        {
            ResourceKey = "txtMap_QuestionDeleteBeaconFromMap";
        }
    }

    public class txtMap_QuestionDeleteDevice : ResourcesBindingExtension
    {
        public txtMap_QuestionDeleteDevice()
        {
            ResourceKey = "txtMap_QuestionDeleteDevice";
        }
    }

    public class txtMap_QuestionDeleteMapObject : ResourcesBindingExtension
    {
        public txtMap_QuestionDeleteMapObject()
        {
            ResourceKey = "txtMap_QuestionDeleteMapObject";
        }
    }

    public class txtMap_RecommendForIcons : ResourcesBindingExtension
    {
        public txtMap_RecommendForIcons()
        {
            ResourceKey = "txtMap_RecommendForIcons";
        }
    }

    public class txtMap_Region : ResourcesBindingExtension
    {
        public txtMap_Region()
        {
            ResourceKey = "txtMap_Region";
        }
    }

    public class txtMap_RegisteringError : ResourcesBindingExtension
    {
        public txtMap_RegisteringError()
        {
            ResourceKey = "txtMap_RegisteringError";
        }
    }

    public class txtMap_Route : ResourcesBindingExtension
    {
        public txtMap_Route()
        {
            ResourceKey = "txtMap_Route";
        }
    }

    public class txtMap_Save : ResourcesBindingExtension
    {
        public txtMap_Save()
        {
            ResourceKey = "txtMap_Save";
        }
    }

    public class txtMap_SearchByAddress : ResourcesBindingExtension
    {
        public txtMap_SearchByAddress()
        {
            ResourceKey = "txtMap_SearchByAddress";
        }
    }

    public class txtMap_SearchRadioOnMap : ResourcesBindingExtension
    {
        public txtMap_SearchRadioOnMap()
        {
            ResourceKey = "txtMap_SearchRadioOnMap";
        }
    }

    public class txtMap_SelectImage : ResourcesBindingExtension
    {
        public txtMap_SelectImage()
        {
            ResourceKey = "txtMap_SelectImage";
        }
    }

    public class txtMap_Speed : ResourcesBindingExtension
    {
        public txtMap_Speed()
        {
            ResourceKey = "txtMap_Speed";
        }
    }

    public class txtMap_State : ResourcesBindingExtension
    {
        public txtMap_State()
        {
            ResourceKey = "txtMap_State";
        }
    }

    public class txtMap_Transparency : ResourcesBindingExtension
    {
        public txtMap_Transparency()
        {
            ResourceKey = "txtMap_Transparency";
        }
    }

    /// <summary>
    /// The MessageAdd entries end the file. They differ only by their last word: MapObject,
    /// MapPolygon and MapWay.
    /// </summary>
    public class txtMap_MessageAddMapObject : ResourcesBindingExtension
    {
        public txtMap_MessageAddMapObject()
        {
            ResourceKey = "txtMap_MessageAddMapObject";
        }
    }

    public class txtMap_MessageAddMapPolygon : ResourcesBindingExtension
    {
        public txtMap_MessageAddMapPolygon()
        {
            ResourceKey = "txtMap_MessageAddMapPolygon";
        }
    }

    /// <summary>
    /// This is the last class in the file. New entries can go anywhere in the namespace, as long as
    /// the literal matches the new class name exactly and no existing class already has that name.
    /// </summary>
    public class txtMap_MessageAddMapWay : ResourcesBindingExtension
    {
        public txtMap_MessageAddMapWay()
        {
            ResourceKey = "txtMap_MessageAddMapWay";
        }
    }
}
