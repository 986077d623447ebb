/*
 * Declares one small class per localized text key. Each class is a parameterless subclass of
 * ResourcesBindingExtension, and its constructor only stores a fixed key string in the inherited
 * ResourceKey. In every class the key is spelled exactly like the class name, so choosing a type
 * where one of these classes is used also chooses the key. No class adds fields, properties or
 * behaviour of its own. Turning the key into text, and handling a key that resolves to nothing, is
 * left to ResourcesBindingExtension. The base constructor runs before each assignment, so anything
 * it does sees ResourceKey as it was before the key is set.
 */
using System.Runtime.CompilerServices;
using System.Xaml;

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    #region localization.

    /// <summary>
    /// Every class in this region follows one pattern: derive from ResourcesBindingExtension,
    /// declare only a parameterless constructor, and assign a string literal equal to the class
    /// name. To add a text, copy one class and change the class name and the literal together,
    /// because nothing in the code ties one to the other.
    /// </summary>
    public class txtCommand_SpecifyStatusColors : ResourcesBindingExtension
    {
        /// <summary>
        /// This is the only constructor, and it takes no arguments, so every instance of this class
        /// carries the same key. Showing a different text means using a different class, not
        /// passing a value in.
        /// </summary>
        public txtCommand_SpecifyStatusColors()
        {
            // The key is a plain literal, not nameof, so renaming the class leaves this string
            // unchanged. Keep the two identical, casing and underscores included, so the class
            // name still tells a reader which key is used.
            ResourceKey = "txtCommand_SpecifyStatusColors";
        }
    }

    /// <summary>
    /// This prefix is txtCommands_ with an s, while the class above uses txtCommand_. Each key
    /// keeps its own class's prefix exactly, so making the two prefixes the same changes the key
    /// that one of the classes passes on.
    /// </summary>
    public class txtCommands_ConfigureGeofencing : ResourcesBindingExtension
    {
        public txtCommands_ConfigureGeofencing()
        {
            ResourceKey = "txtCommands_ConfigureGeofencing";
        }
    }

    public class txtCommands_DeleteObject : ResourcesBindingExtension
    {
        public txtCommands_DeleteObject()
        {
            ResourceKey = "txtCommands_DeleteObject";
        }
    }

    public class txtCommands_Edit : ResourcesBindingExtension
    {
        public txtCommands_Edit()
        {
            ResourceKey = "txtCommands_Edit";
        }
    }

    public class txtCommands_HideAllObjects : ResourcesBindingExtension
    {
        public txtCommands_HideAllObjects()
        {
            ResourceKey = "txtCommands_HideAllObjects";
        }
    }

    public class txtCommands_ShowAllObjects : ResourcesBindingExtension
    {
        public txtCommands_ShowAllObjects()
        {
            ResourceKey = "txtCommands_ShowAllObjects";
        }
    }

    public class txtMap_CreateBeacon : ResourcesBindingExtension
    {
        public txtMap_CreateBeacon()
        {
            ResourceKey = "txtMap_CreateBeacon";
        }
    }

    public class txtMap_MapRegError : ResourcesBindingExtension
    {
        public txtMap_MapRegError()
        {
            ResourceKey = "txtMap_MapRegError";
        }
    }

    /// <summary>
    /// This key and txtMap_NotUniqueID further down are separate strings. Each class supplies only
    /// its own literal, so this code never shares one text between two classes.
    /// </summary>
    public class txtMap_NotUniqueName : ResourcesBindingExtension
    {
        public txtMap_NotUniqueName()
        {
            ResourceKey = "txtMap_NotUniqueName";
        }
    }

    public class txtHelp_NotAdminLogError : ResourcesBindingExtension
    {
        public txtHelp_NotAdminLogError()
        {
            ResourceKey = "txtHelp_NotAdminLogError";
        }
    }

    /// <summary>
    /// txtChangeGPSInterval and txtIntervalGPS below use different words in a different order. They
    /// are two unrelated keys, and neither class refers to the other.
    /// </summary>
    public class txtChangeGPSInterval : ResourcesBindingExtension
    {
        public txtChangeGPSInterval()
        {
            ResourceKey = "txtChangeGPSInterval";
        }
    }

    public class txtCommand_BlockingOnOff : ResourcesBindingExtension
    {
        public txtCommand_BlockingOnOff()
        {
            ResourceKey = "txtCommand_BlockingOnOff";
        }
    }

    /// <summary>
    /// FindOnGE and FindOnMap differ only in the part after the prefix. That suffix is part of the
    /// key as written and is not parsed or split anywhere here.
    /// </summary>
    public class txtCommand_FindOnGE : ResourcesBindingExtension
    {
        public txtCommand_FindOnGE()
        {
            ResourceKey = "txtCommand_FindOnGE";
        }
    }

    public class txtCommand_FindOnMap : ResourcesBindingExtension
    {
        public txtCommand_FindOnMap()
        {
            ResourceKey = "txtCommand_FindOnMap";
        }
    }

    public class txtCommand_GoogleSV : ResourcesBindingExtension
    {
        public txtCommand_GoogleSV()
        {
            ResourceKey = "txtCommand_GoogleSV";
        }
    }

    public class txtCommand_Monitoring : ResourcesBindingExtension
    {
        public txtCommand_Monitoring()
        {
            ResourceKey = "txtCommand_Monitoring";
        }
    }

    public class txtCommand_OnOffGPSTrigger : ResourcesBindingExtension
    {
        public txtCommand_OnOffGPSTrigger()
        {
            ResourceKey = "txtCommand_OnOffGPSTrigger";
        }
    }

    public class txtCommand_PresenceInNetwork : ResourcesBindingExtension
    {
        public txtCommand_PresenceInNetwork()
        {
            ResourceKey = "txtCommand_PresenceInNetwork";
        }
    }

    public class txtCommand_PrivateCall : ResourcesBindingExtension
    {
        public txtCommand_PrivateCall()
        {
            ResourceKey = "txtCommand_PrivateCall";
        }
    }

    public class txtCommand_ShowRoute : ResourcesBindingExtension
    {
        public txtCommand_ShowRoute()
        {
            ResourceKey = "txtCommand_ShowRoute";
        }
    }

    /// <summary>
    /// This class derives directly from ResourcesBindingExtension, not from txtCommand_ShowRoute.
    /// The two keys are independent, and editing one literal leaves the other untouched.
    /// </summary>
    public class txtCommand_ShowRouteGE : ResourcesBindingExtension
    {
        public txtCommand_ShowRouteGE()
        {
            ResourceKey = "txtCommand_ShowRouteGE";
        }
    }

    public class txtHideShowCommands : ResourcesBindingExtension
    {
        public txtHideShowCommands()
        {
            ResourceKey = "txtHideShowCommands";
        }
    }

    /// <summary>
    /// The word order here is the reverse of txtChangeGPSInterval. Only the exact literal counts as
    /// the key.
    /// </summary>
    public class txtIntervalGPS : ResourcesBindingExtension
    {
        public txtIntervalGPS()
        {
            ResourceKey = "txtIntervalGPS";
        }
    }

    public class txtResetGPS : ResourcesBindingExtension
    {
        public txtResetGPS()
        {
            ResourceKey = "txtResetGPS";
        }
    }

    public class txtResetTrigger : ResourcesBindingExtension
    {
        public txtResetTrigger()
        {
            ResourceKey = "txtResetTrigger";
        }
    }

    /// <summary>
    /// txtStartGPS and txtStopGPS are separate classes with separate keys. Neither depends on the
    /// other being used or created first.
    /// </summary>
    public class txtStartGPS : ResourcesBindingExtension
    {
        public txtStartGPS()
        {
            ResourceKey = "txtStartGPS";
        }
    }

    public class txtStopGPS : ResourcesBindingExtension
    {
        public txtStopGPS()
        {
            ResourceKey = "txtStopGPS";
        }
    }

    public class txtBtnTt_BridgingOnOff : ResourcesBindingExtension
    {
        public txtBtnTt_BridgingOnOff()
        {
            ResourceKey = "txtBtnTt_BridgingOnOff";
        }
    }

    /// <summary>
    /// The three txtCSV_ERROR_ classes share a prefix, but nothing groups them: each still sets one
    /// literal, and the prefix is simply part of that string.
    /// </summary>
    public class txtCSV_ERROR_ImportConflicts : ResourcesBindingExtension
    {
        public txtCSV_ERROR_ImportConflicts()
        {
            ResourceKey = "txtCSV_ERROR_ImportConflicts";
        }
    }

    public class txtCSV_ERROR_ImportErrors : ResourcesBindingExtension
    {
        public txtCSV_ERROR_ImportErrors()
        {
            ResourceKey = "txtCSV_ERROR_ImportErrors";
        }
    }

    public class txtCSV_ERROR_ImportPLCCollations : ResourcesBindingExtension
    {
        public txtCSV_ERROR_ImportPLCCollations()
        {
            ResourceKey = "txtCSV_ERROR_ImportPLCCollations";
        }
    }

    /// <summary>
    /// Keys may contain several underscore-separated segments, as in this one. The whole string,
    /// segments included, is assigned unchanged.
    /// </summary>
    public class txtExBtn_SETT_NewButton : ResourcesBindingExtension
    {
        public txtExBtn_SETT_NewButton()
        {
            ResourceKey = "txtExBtn_SETT_NewButton";
        }
    }

    public class txtExDevices_SETT_KeyboardDevice : ResourcesBindingExtension
    {
        public txtExDevices_SETT_KeyboardDevice()
        {
            ResourceKey = "txtExDevices_SETT_KeyboardDevice";
        }
    }

    public class txtExDevices_SETT_NewDevice : ResourcesBindingExtension
    {
        public txtExDevices_SETT_NewDevice()
        {
            ResourceKey = "txtExDevices_SETT_NewDevice";
        }
    }

    public class txtFilesMin : ResourcesBindingExtension
    {
        public txtFilesMin()
        {
            ResourceKey = "txtFilesMin";
        }
    }

    public class txtSETT_MapProfiles : ResourcesBindingExtension
    {
        public txtSETT_MapProfiles()
        {
            ResourceKey = "txtSETT_MapProfiles";
        }
    }

    public class txtTit_Help : ResourcesBindingExtension
    {
        public txtTit_Help()
        {
            ResourceKey = "txtTit_Help";
        }
    }

    public class txtTit_Map : ResourcesBindingExtension
    {
        public txtTit_Map()
        {
            ResourceKey = "txtTit_Map";
        }
    }

    /// <summary>
    /// This key and txtMap_MapProfileTitle2 further down are distinct. The trailing 2 there is part
    /// of its literal and does not index, extend or fall back to this class.
    /// </summary>
    public class txtMap_MapProfileTitle : ResourcesBindingExtension
    {
        public txtMap_MapProfileTitle()
        {
            ResourceKey = "txtMap_MapProfileTitle";
        }
    }

    public class txtMap_DeleteAllBookmarks : ResourcesBindingExtension
    {
        public txtMap_DeleteAllBookmarks()
        {
            ResourceKey = "txtMap_DeleteAllBookmarks";
        }
    }

    public class txtMap_DeleteHomeBookmark : ResourcesBindingExtension
    {
        public txtMap_DeleteHomeBookmark()
        {
            ResourceKey = "txtMap_DeleteHomeBookmark";
        }
    }

    /// <summary>
    /// This class does not inherit from txtMap_MapProfileTitle. Its key differs from that class's
    /// key only by the final character, and the two are handled as fully separate strings.
    /// </summary>
    public class txtMap_MapProfileTitle2 : ResourcesBindingExtension
    {
        public txtMap_MapProfileTitle2()
        {
            ResourceKey = "txtMap_MapProfileTitle2";
        }
    }

    /// <summary>
    /// This key and txtMap_MapRegError near the top are different literals. Changing either class
    /// affects only the text bound through that class.
    /// </summary>
    public class txtMap_RegisteringRegionError : ResourcesBindingExtension
    {
        public txtMap_RegisteringRegionError()
        {
            ResourceKey = "txtMap_RegisteringRegionError";
        }
    }

    public class txtSETT_AllTags : ResourcesBindingExtension
    {
        public txtSETT_AllTags()
        {
            ResourceKey = "txtSETT_AllTags";
        }
    }

    public class txtMap_DeleteBookmark : ResourcesBindingExtension
    {
        public txtMap_DeleteBookmark()
        {
            ResourceKey = "txtMap_DeleteBookmark";
        }
    }

    public class txtMap_AddCamera : ResourcesBindingExtension
    {
        public txtMap_AddCamera()
        {
            ResourceKey = "txtMap_AddCamera";
        }
    }

    public class txtMap_AddCustomPoint : ResourcesBindingExtension
    {
        public txtMap_AddCustomPoint()
        {
            ResourceKey = "txtMap_AddCustomPoint";
        }
    }

    public class txtMap_AddEmergency : ResourcesBindingExtension
    {
        public txtMap_AddEmergency()
        {
            ResourceKey = "txtMap_AddEmergency";
        }
    }

    public class txtMap_AddFire : ResourcesBindingExtension
    {
        public txtMap_AddFire()
        {
            ResourceKey = "txtMap_AddFire";
        }
    }

    public class txtMap_AddHouse : ResourcesBindingExtension
    {
        public txtMap_AddHouse()
        {
            ResourceKey = "txtMap_AddHouse";
        }
    }

    public class txtMap_AddInterestPoint : ResourcesBindingExtension
    {
        public txtMap_AddInterestPoint()
        {
            ResourceKey = "txtMap_AddInterestPoint";
        }
    }

    public class txtMap_AddPolice : ResourcesBindingExtension
    {
        public txtMap_AddPolice()
        {
            ResourceKey = "txtMap_AddPolice";
        }
    }

    public class txtMap_AddWarning : ResourcesBindingExtension
    {
        public txtMap_AddWarning()
        {
            ResourceKey = "txtMap_AddWarning";
        }
    }

    public class txtMap_NavigationDefZoom : ResourcesBindingExtension
    {
        public txtMap_NavigationDefZoom()
        {
            ResourceKey = "txtMap_NavigationDefZoom";
        }
    }

    public class txtMap_NavigationDown : ResourcesBindingExtension
    {
        public txtMap_NavigationDown()
        {
            ResourceKey = "txtMap_NavigationDown";
        }
    }

    public class txtMap_NavigationLeft : ResourcesBindingExtension
    {
        public txtMap_NavigationLeft()
        {
            ResourceKey = "txtMap_NavigationLeft";
        }
    }

    public class txtMap_NavigationRight : ResourcesBindingExtension
    {
        public txtMap_NavigationRight()
        {
            ResourceKey = "txtMap_NavigationRight";
        }
    }

    public class txtMap_NavigationUp : ResourcesBindingExtension
    {
        public txtMap_NavigationUp()
        {
            ResourceKey = "txtMap_NavigationUp";
        }
    }

    public class txtMap_NavigationZoomIn : ResourcesBindingExtension
    {
        public txtMap_NavigationZoomIn()
        {
            ResourceKey = "txtMap_NavigationZoomIn";
        }
    }

    public class txtMap_NavigationZoomOut : ResourcesBindingExtension
    {
        public txtMap_NavigationZoomOut()
        {
            ResourceKey = "txtMap_NavigationZoomOut";
        }
    }

    public class txtMap_DeleteCustomMapObject : ResourcesBindingExtension
    {
        public txtMap_DeleteCustomMapObject()
        {
            ResourceKey = "txtMap_DeleteCustomMapObject";
        }
    }

    /// <summary>
    /// The trailing 48 has no meaning in this code beyond being part of the key text.
    /// txtMap_ErrorEmptyImage further down is a separate key with its own class.
    /// </summary>
    public class txtMap_ErrorEmptyImage48 : ResourcesBindingExtension
    {
        public txtMap_ErrorEmptyImage48()
        {
            ResourceKey = "txtMap_ErrorEmptyImage48";
        }
    }

    public class txtMap_NotUniqueID : ResourcesBindingExtension
    {
        public txtMap_NotUniqueID()
        {
            ResourceKey = "txtMap_NotUniqueID";
        }
    }

    /// <summary>
    /// This key and txtfilter_UnregisteredBeacons below share their ending but differ in prefix, so
    /// they are two independent keys.
    /// </summary>
    public class txtTree_UnregisteredBeacons : ResourcesBindingExtension
    {
        public txtTree_UnregisteredBeacons()
        {
            ResourceKey = "txtTree_UnregisteredBeacons";
        }
    }

    public class txtFilter_ShowDispatcherGroups : ResourcesBindingExtension
    {
        public txtFilter_ShowDispatcherGroups()
        {
            ResourceKey = "txtFilter_ShowDispatcherGroups";
        }
    }

    public class txtFilter_ShowDispatchers : ResourcesBindingExtension
    {
        public txtFilter_ShowDispatchers()
        {
            ResourceKey = "txtFilter_ShowDispatchers";
        }
    }

    public class txtFilter_ShowLogicalGroups : ResourcesBindingExtension
    {
        public txtFilter_ShowLogicalGroups()
        {
            ResourceKey = "txtFilter_ShowLogicalGroups";
        }
    }

    public class txtFilter_ShowRadioGroups : ResourcesBindingExtension
    {
        public txtFilter_ShowRadioGroups()
        {
            ResourceKey = "txtFilter_ShowRadioGroups";
        }
    }

    public class txtFilter_ShowIndoorLayerContainers : ResourcesBindingExtension
    {
        public txtFilter_ShowIndoorLayerContainers()
        {
            ResourceKey = "txtFilter_ShowIndoorLayerContainers";
        }
    }

    public class txtFilter_ShowIndoorLayers : ResourcesBindingExtension
    {
        public txtFilter_ShowIndoorLayers()
        {
            ResourceKey = "txtFilter_ShowIndoorLayers";
        }
    }

    /// <summary>
    /// The lowercase f here differs from the txtFilter_ classes just above. Class name and literal
    /// both keep that lowercase, and changing the case of either one alone breaks their match.
    /// </summary>
    public class txtfilter_UnregisteredBeacons : ResourcesBindingExtension
    {
        public txtfilter_UnregisteredBeacons()
        {
            ResourceKey = "txtfilter_UnregisteredBeacons";
        }
    }

    public class txtMap_BookmarkCreateDefault : ResourcesBindingExtension
    {
        public txtMap_BookmarkCreateDefault()
        {
            ResourceKey = "txtMap_BookmarkCreateDefault";
        }
    }

    public class txtMap_BookmarkWatermark : ResourcesBindingExtension
    {
        public txtMap_BookmarkWatermark()
        {
            ResourceKey = "txtMap_BookmarkWatermark";
        }
    }

    public class txtMap_DeletingMapProfilesErr : ResourcesBindingExtension
    {
        public txtMap_DeletingMapProfilesErr()
        {
            ResourceKey = "txtMap_DeletingMapProfilesErr";
        }
    }

    public class txtMap_RegionFrom : ResourcesBindingExtension
    {
        public txtMap_RegionFrom()
        {
            ResourceKey = "txtMap_RegionFrom";
        }
    }

    public class txtMap_RegionTo : ResourcesBindingExtension
    {
        public txtMap_RegionTo()
        {
            ResourceKey = "txtMap_RegionTo";
        }
    }

    public class txtMap_SelectLayerErr : ResourcesBindingExtension
    {
        public txtMap_SelectLayerErr()
        {
            ResourceKey = "txtMap_SelectLayerErr";
        }
    }

    public class txtMap_SetOnMapBeacon : ResourcesBindingExtension
    {
        public txtMap_SetOnMapBeacon()
        {
            ResourceKey = "txtMap_SetOnMapBeacon";
        }
    }

    public class txtMap_SetOnMapObj : ResourcesBindingExtension
    {
        public txtMap_SetOnMapObj()
        {
            ResourceKey = "txtMap_SetOnMapObj";
        }
    }

    public class txtSETT_DeletingErr : ResourcesBindingExtension
    {
        public txtSETT_DeletingErr()
        {
            ResourceKey = "txtSETT_DeletingErr";
        }
    }

    public class txtSETT_FolderAccessErr : ResourcesBindingExtension
    {
        public txtSETT_FolderAccessErr()
        {
            ResourceKey = "txtSETT_FolderAccessErr";
        }
    }

    public class txtSETT_SaveWithRenameQuestion : ResourcesBindingExtension
    {
        public txtSETT_SaveWithRenameQuestion()
        {
            ResourceKey = "txtSETT_SaveWithRenameQuestion";
        }
    }

    /// <summary>
    /// Keys here use several prefix styles (txt_, txtMap_, txtSETT_, txtCommand_ and others). No
    /// code in these classes builds a key from a category, so the prefix exists only inside each
    /// literal.
    /// </summary>
    public class txt_NothingFound : ResourcesBindingExtension
    {
        public txt_NothingFound()
        {
            ResourceKey = "txt_NothingFound";
        }
    }

    public class txtSETT_Name : ResourcesBindingExtension
    {
        public txtSETT_Name()
        {
            ResourceKey = "txtSETT_Name";
        }
    }

    public class txtSETT_Description : ResourcesBindingExtension
    {
        public txtSETT_Description()
        {
            ResourceKey = "txtSETT_Description";
        }
    }

    public class txtSETT_TileSource : ResourcesBindingExtension
    {
        public txtSETT_TileSource()
        {
            ResourceKey = "txtSETT_TileSource";
        }
    }

    public class txtMap_RegisteringRouteError : ResourcesBindingExtension
    {
        public txtMap_RegisteringRouteError()
        {
            ResourceKey = "txtMap_RegisteringRouteError";
        }
    }

    /// <summary>
    /// This key lacks the 48 ending of txtMap_ErrorEmptyImage48. Both exist side by side, and each
    /// class always supplies only its own literal.
    /// </summary>
    public class txtMap_ErrorEmptyImage : ResourcesBindingExtension
    {
        public txtMap_ErrorEmptyImage()
        {
            ResourceKey = "txtMap_ErrorEmptyImage";
        }
    }

    /// <summary>
    /// The literal must stay exactly as the class name spells it. Correcting or altering either one
    /// alone means the class name no longer shows the key it passes on.
    /// </summary>
    public class txtSETT_EnebleStickyPTT : ResourcesBindingExtension
    {
        public txtSETT_EnebleStickyPTT()
        {
            ResourceKey = "txtSETT_EnebleStickyPTT";
        }
    }

    public class txtError_UnableExecuteOperation : ResourcesBindingExtension
    {
        public txtError_UnableExecuteOperation()
        {
            ResourceKey = "txtError_UnableExecuteOperation";
        }
    }

    public class txtLabel_Error : ResourcesBindingExtension
    {
        public txtLabel_Error()
        {
            ResourceKey = "txtLabel_Error";
        }
    }

    public class txtMap_BtnTip_ImportExportProfiles : ResourcesBindingExtension
    {
        public txtMap_BtnTip_ImportExportProfiles()
        {
            ResourceKey = "txtMap_BtnTip_ImportExportProfiles";
        }
    }

    public class txtMap_MessageAddMapDevice : ResourcesBindingExtension
    {
        public txtMap_MessageAddMapDevice()
        {
            ResourceKey = "txtMap_MessageAddMapDevice";
        }
    }

    public class txtFind : ResourcesBindingExtension
    {
        public txtFind()
        {
            ResourceKey = "txtFind";
        }
    }

    public class txtMeters : ResourcesBindingExtension
    {
        public txtMeters()
        {
            ResourceKey = "txtMeters";
        }
    }

    /// <summary>
    /// This class and txtBtnOff2 further down form a pair of distinct keys. The same holds for
    /// txtBtnOn and txtBtnOn2.
    /// </summary>
    public class txtBtnOff : ResourcesBindingExtension
    {
        public txtBtnOff()
        {
            ResourceKey = "txtBtnOff";
        }
    }

    public class txtBtnOn : ResourcesBindingExtension
    {
        public txtBtnOn()
        {
            ResourceKey = "txtBtnOn";
        }
    }

    public class txtPTT_ActiveLevel : ResourcesBindingExtension
    {
        public txtPTT_ActiveLevel()
        {
            ResourceKey = "txtPTT_ActiveLevel";
        }
    }

    public class txtPTT_AddButton : ResourcesBindingExtension
    {
        public txtPTT_AddButton()
        {
            ResourceKey = "txtPTT_AddButton";
        }
    }

    public class txtPTT_AddElement : ResourcesBindingExtension
    {
        public txtPTT_AddElement()
        {
            ResourceKey = "txtPTT_AddElement";
        }
    }

    public class txtPTT_AddIndicator : ResourcesBindingExtension
    {
        public txtPTT_AddIndicator()
        {
            ResourceKey = "txtPTT_AddIndicator";
        }
    }

    public class txtPTT_LEDIndicator : ResourcesBindingExtension
    {
        public txtPTT_LEDIndicator()
        {
            ResourceKey = "txtPTT_LEDIndicator";
        }
    }

    public class txtPTT_Pin : ResourcesBindingExtension
    {
        public txtPTT_Pin()
        {
            ResourceKey = "txtPTT_Pin";
        }
    }

    public class txtSETT_Remove : ResourcesBindingExtension
    {
        public txtSETT_Remove()
        {
            ResourceKey = "txtSETT_Remove";
        }
    }

    /// <summary>
    /// The 2 is part of the key string. This class is not derived from txtBtnOff and takes nothing
    /// from it.
    /// </summary>
    public class txtBtnOff2 : ResourcesBindingExtension
    {
        public txtBtnOff2()
        {
            ResourceKey = "txtBtnOff2";
        }
    }

    /// <summary>
    /// This class is independent of txtBtnOn: a separate class, a separate literal, and no shared
    /// state.
    /// </summary>
    public class txtBtnOn2 : ResourcesBindingExtension
    {
        public txtBtnOn2()
        {
            ResourceKey = "txtBtnOn2";
        }
    }

    public class txtVR_BoxClickAction : ResourcesBindingExtension
    {
        public txtVR_BoxClickAction()
        {
            ResourceKey = "txtVR_BoxClickAction";
        }
    }

    public class txtMap_RedownloadAllTiles : ResourcesBindingExtension
    {
        public txtMap_RedownloadAllTiles()
        {
            ResourceKey = "txtMap_RedownloadAllTiles";
        }
    }

    public class txtBulkLoad_ManyTiles : ResourcesBindingExtension
    {
        public txtBulkLoad_ManyTiles()
        {
            ResourceKey = "txtBulkLoad_ManyTiles";
        }
    }

    public class txtCall : ResourcesBindingExtension
    {
        public txtCall()
        {
            ResourceKey = "txtCall";
        }
    }

    /// <summary>
    /// The singular txtMap_Abonent and the plural txtMap_Abonents below are two keys. Each class
    /// yields its own text, and nothing here picks between singular and plural by count.
    /// </summary>
    public class txtMap_Abonent : ResourcesBindingExtension
    {
        public txtMap_Abonent()
        {
            ResourceKey = "txtMap_Abonent";
        }
    }

    /// <summary>
    /// This key differs from txtMap_Abonent only by its final s. It must stay distinct for the two
    /// classes to keep resolving separately.
    /// </summary>
    public class txtMap_Abonents : ResourcesBindingExtension
    {
        public txtMap_Abonents()
        {
            ResourceKey = "txtMap_Abonents";
        }
    }

    public class txtMap_Coordinates : ResourcesBindingExtension
    {
        public txtMap_Coordinates()
        {
            ResourceKey = "txtMap_Coordinates";
        }
    }

    public class txtMap_Events : ResourcesBindingExtension
    {
        public txtMap_Events()
        {
            ResourceKey = "txtMap_Events";
        }
    }

    public class txtMap_GroupPoints : ResourcesBindingExtension
    {
        public txtMap_GroupPoints()
        {
            ResourceKey = "txtMap_GroupPoints";
        }
    }

    public class txtMap_MaxSpeed : ResourcesBindingExtension
    {
        public txtMap_MaxSpeed()
        {
            ResourceKey = "txtMap_MaxSpeed";
        }
    }

    public class txtMap_Routes : ResourcesBindingExtension
    {
        public txtMap_Routes()
        {
            ResourceKey = "txtMap_Routes";
        }
    }

    public class txtMap_ShowCanLogEvents : ResourcesBindingExtension
    {
        public txtMap_ShowCanLogEvents()
        {
            ResourceKey = "txtMap_ShowCanLogEvents";
        }
    }

    public class txtMap_ShowEvents : ResourcesBindingExtension
    {
        public txtMap_ShowEvents()
        {
            ResourceKey = "txtMap_ShowEvents";
        }
    }

    /// <summary>
    /// txtMap_ShowFrom, txtMap_ShowLast and txtMap_ShowTo each carry their own key. txt_From,
    /// txt_Last, txtMap_From and txtMap_To later in the region are yet other keys, with no reuse
    /// between them.
    /// </summary>
    public class txtMap_ShowFrom : ResourcesBindingExtension
    {
        public txtMap_ShowFrom()
        {
            ResourceKey = "txtMap_ShowFrom";
        }
    }

    public class txtMap_ShowLast : ResourcesBindingExtension
    {
        public txtMap_ShowLast()
        {
            ResourceKey = "txtMap_ShowLast";
        }
    }

    public class txtMap_ShowTo : ResourcesBindingExtension
    {
        public txtMap_ShowTo()
        {
            ResourceKey = "txtMap_ShowTo";
        }
    }

    public class txtMap_SolveErrors : ResourcesBindingExtension
    {
        public txtMap_SolveErrors()
        {
            ResourceKey = "txtMap_SolveErrors";
        }
    }

    public class txtMap_SpeedValue : ResourcesBindingExtension
    {
        public txtMap_SpeedValue()
        {
            ResourceKey = "txtMap_SpeedValue";
        }
    }

    public class txtMap_StaticRoute : ResourcesBindingExtension
    {
        public txtMap_StaticRoute()
        {
            ResourceKey = "txtMap_StaticRoute";
        }
    }

    /// <summary>
    /// The txtMW_ classes follow the same pattern as the rest. Their prefix is just more characters
    /// in each literal.
    /// </summary>
    public class txtMW_NewChat : ResourcesBindingExtension
    {
        public txtMW_NewChat()
        {
            ResourceKey = "txtMW_NewChat";
        }
    }

    public class txtMW_RecentChats : ResourcesBindingExtension
    {
        public txtMW_RecentChats()
        {
            ResourceKey = "txtMW_RecentChats";
        }
    }

    public class txtMW_SelectChatWarning : ResourcesBindingExtension
    {
        public txtMW_SelectChatWarning()
        {
            ResourceKey = "txtMW_SelectChatWarning";
        }
    }

    public class txt_Color : ResourcesBindingExtension
    {
        public txt_Color()
        {
            ResourceKey = "txt_Color";
        }
    }

    public class txt_DateandTime : ResourcesBindingExtension
    {
        public txt_DateandTime()
        {
            ResourceKey = "txt_DateandTime";
        }
    }

    /// <summary>
    /// This key is separate from txtMap_From and txtMap_ShowFrom. Binding through one of these
    /// classes never supplies another class's key.
    /// </summary>
    public class txt_From : ResourcesBindingExtension
    {
        public txt_From()
        {
            ResourceKey = "txt_From";
        }
    }

    public class txt_Show : ResourcesBindingExtension
    {
        public txt_Show()
        {
            ResourceKey = "txt_Show";
        }
    }

    /// <summary>
    /// This key and txtMap_SpeedValue and txtMap_MaxSpeed above are three independent keys, each
    /// defined only by its literal.
    /// </summary>
    public class txtMap_SpeedS : ResourcesBindingExtension
    {
        public txtMap_SpeedS()
        {
            ResourceKey = "txtMap_SpeedS";
        }
    }

    public class txtMap_CustomInterval : ResourcesBindingExtension
    {
        public txtMap_CustomInterval()
        {
            ResourceKey = "txtMap_CustomInterval";
        }
    }

    public class txt_Hours : ResourcesBindingExtension
    {
        public txt_Hours()
        {
            ResourceKey = "txt_Hours";
        }
    }

    /// <summary>
    /// The key here has the txt_ prefix and differs from txtMap_ShowLast. Each class stays tied to
    /// exactly one string.
    /// </summary>
    public class txt_Last : ResourcesBindingExtension
    {
        public txt_Last()
        {
            ResourceKey = "txt_Last";
        }
    }

    public class txt_Minutes : ResourcesBindingExtension
    {
        public txt_Minutes()
        {
            ResourceKey = "txt_Minutes";
        }
    }

    public class txt_TimePeriod : ResourcesBindingExtension
    {
        public txt_TimePeriod()
        {
            ResourceKey = "txt_TimePeriod";
        }
    }

    public class txtMap_BackToFilter : ResourcesBindingExtension
    {
        public txtMap_BackToFilter()
        {
            ResourceKey = "txtMap_BackToFilter";
        }
    }

    public class txtMap_ChoseAbonents : ResourcesBindingExtension
    {
        public txtMap_ChoseAbonents()
        {
            ResourceKey = "txtMap_ChoseAbonents";
        }
    }

    public class txtMap_DefineDisplayOptions : ResourcesBindingExtension
    {
        public txtMap_DefineDisplayOptions()
        {
            ResourceKey = "txtMap_DefineDisplayOptions";
        }
    }

    /// <summary>
    /// txtMap_From and txtMap_To (further down) are distinct from txt_From and from txtMap_ShowFrom
    /// and txtMap_ShowTo. Five classes carry five keys that contain From or To, and none falls back
    /// to another.
    /// </summary>
    public class txtMap_From : ResourcesBindingExtension
    {
        public txtMap_From()
        {
            ResourceKey = "txtMap_From";
        }
    }

    /// <summary>
    /// This class and txtMap_GeneratePlaylist2, txtMap_GeneratePlaylistError and
    /// txtMap_GenerateNewPlaylist further down each set a different literal. A shared beginning of
    /// the name links them in no way.
    /// </summary>
    public class txtMap_GeneratePlaylist : ResourcesBindingExtension
    {
        public txtMap_GeneratePlaylist()
        {
            ResourceKey = "txtMap_GeneratePlaylist";
        }
    }

    public class txtMap_ImportExportRoutes : ResourcesBindingExtension
    {
        public txtMap_ImportExportRoutes()
        {
            ResourceKey = "txtMap_ImportExportRoutes";
        }
    }

    public class txtMap_NextPath : ResourcesBindingExtension
    {
        public txtMap_NextPath()
        {
            ResourceKey = "txtMap_NextPath";
        }
    }

    public class txtMap_PlayPathes : ResourcesBindingExtension
    {
        public txtMap_PlayPathes()
        {
            ResourceKey = "txtMap_PlayPathes";
        }
    }

    public class txtMap_PreviewRoutes : ResourcesBindingExtension
    {
        public txtMap_PreviewRoutes()
        {
            ResourceKey = "txtMap_PreviewRoutes";
        }
    }

    public class txtMap_PreviousPath : ResourcesBindingExtension
    {
        public txtMap_PreviousPath()
        {
            ResourceKey = "txtMap_PreviousPath";
        }
    }

    public class txtMap_SelectAll : ResourcesBindingExtension
    {
        public txtMap_SelectAll()
        {
            ResourceKey = "txtMap_SelectAll";
        }
    }

    public class txtMap_Selected : ResourcesBindingExtension
    {
        public txtMap_Selected()
        {
            ResourceKey = "txtMap_Selected";
        }
    }

    public class txtMap_StopPathes : ResourcesBindingExtension
    {
        public txtMap_StopPathes()
        {
            ResourceKey = "txtMap_StopPathes";
        }
    }

    public class txtMap_TimeIntervalDefine : ResourcesBindingExtension
    {
        public txtMap_TimeIntervalDefine()
        {
            ResourceKey = "txtMap_TimeIntervalDefine";
        }
    }

    public class txtMap_To : ResourcesBindingExtension
    {
        public txtMap_To()
        {
            ResourceKey = "txtMap_To";
        }
    }

    public class txtMap_RouteSelectedDevicesError : ResourcesBindingExtension
    {
        public txtMap_RouteSelectedDevicesError()
        {
            ResourceKey = "txtMap_RouteSelectedDevicesError";
        }
    }

    /// <summary>
    /// The Error ending is part of the key. This class is unrelated by inheritance to
    /// txtMap_GeneratePlaylist and sets only its own string.
    /// </summary>
    public class txtMap_GeneratePlaylistError : ResourcesBindingExtension
    {
        public txtMap_GeneratePlaylistError()
        {
            ResourceKey = "txtMap_GeneratePlaylistError";
        }
    }

    public class txtMap_GetHistoryError : ResourcesBindingExtension
    {
        public txtMap_GetHistoryError()
        {
            ResourceKey = "txtMap_GetHistoryError";
        }
    }

    /// <summary>
    /// This key adds Text to the end of txtMap_GetHistoryError. They are two separate keys from two
    /// separate classes, so either may be used without the other.
    /// </summary>
    public class txtMap_GetHistoryErrorText : ResourcesBindingExtension
    {
        public txtMap_GetHistoryErrorText()
        {
            ResourceKey = "txtMap_GetHistoryErrorText";
        }
    }

    public class txtMap_SelectDevices : ResourcesBindingExtension
    {
        public txtMap_SelectDevices()
        {
            ResourceKey = "txtMap_SelectDevices";
        }
    }

    public class txtMap_UnselectAll : ResourcesBindingExtension
    {
        public txtMap_UnselectAll()
        {
            ResourceKey = "txtMap_UnselectAll";
        }
    }

    public class txtDefaultConfigFolder : ResourcesBindingExtension
    {
        public txtDefaultConfigFolder()
        {
            ResourceKey = "txtDefaultConfigFolder";
        }
    }

    /// <summary>
    /// This key and txtMap_CopyCoordinates at the end of the region are different strings because
    /// their prefixes differ. Which one applies depends only on which class is used.
    /// </summary>
    public class txtDevice_CopyCoordinates : ResourcesBindingExtension
    {
        public txtDevice_CopyCoordinates()
        {
            ResourceKey = "txtDevice_CopyCoordinates";
        }
    }

    public class txtDevice_FindOnBeacon : ResourcesBindingExtension
    {
        public txtDevice_FindOnBeacon()
        {
            ResourceKey = "txtDevice_FindOnBeacon";
        }
    }

    public class txtDevice_FindOnGps : ResourcesBindingExtension
    {
        public txtDevice_FindOnGps()
        {
            ResourceKey = "txtDevice_FindOnGps";
        }
    }

    /// <summary>
    /// Like every class here, this one adds nothing beyond the key. Any behaviour particular to a
    /// watermark would come from ResourcesBindingExtension or from the place that uses it, not from
    /// this constructor.
    /// </summary>
    public class txtCancelationNoteWatermark : ResourcesBindingExtension
    {
        public txtCancelationNoteWatermark()
        {
            ResourceKey = "txtCancelationNoteWatermark";
        }
    }

    public class txtMap_Generate : ResourcesBindingExtension
    {
        public txtMap_Generate()
        {
            ResourceKey = "txtMap_Generate";
        }
    }

    public class txtMap_RadiosCount : ResourcesBindingExtension
    {
        public txtMap_RadiosCount()
        {
            ResourceKey = "txtMap_RadiosCount";
        }
    }

    public class txtMap_ShowEventsRoute : ResourcesBindingExtension
    {
        public txtMap_ShowEventsRoute()
        {
            ResourceKey = "txtMap_ShowEventsRoute";
        }
    }

    public class txtMap_EmptyPlaylist : ResourcesBindingExtension
    {
        public txtMap_EmptyPlaylist()
        {
            ResourceKey = "txtMap_EmptyPlaylist";
        }
    }

    public class txtMap_GenerateNewPlaylist : ResourcesBindingExtension
    {
        public txtMap_GenerateNewPlaylist()
        {
            ResourceKey = "txtMap_GenerateNewPlaylist";
        }
    }

    public class txtMap_RoutesStyle : ResourcesBindingExtension
    {
        public txtMap_RoutesStyle()
        {
            ResourceKey = "txtMap_RoutesStyle";
        }
    }

    public class txtMap_ShowAll : ResourcesBindingExtension
    {
        public txtMap_ShowAll()
        {
            ResourceKey = "txtMap_ShowAll";
        }
    }

    /// <summary>
    /// The three txtMap_ShowOnly classes and txtMap_ShowAll just above are four separate keys.
    /// Nothing in this code makes them exclusive or connects them to txtMap_RoutesStyle.
    /// </summary>
    public class txtMap_ShowOnlyDots : ResourcesBindingExtension
    {
        public txtMap_ShowOnlyDots()
        {
            ResourceKey = "txtMap_ShowOnlyDots";
        }
    }

    public class txtMap_ShowOnlyLineArrows : ResourcesBindingExtension
    {
        public txtMap_ShowOnlyLineArrows()
        {
            ResourceKey = "txtMap_ShowOnlyLineArrows";
        }
    }

    public class txtMap_ShowOnlyLines : ResourcesBindingExtension
    {
        public txtMap_ShowOnlyLines()
        {
            ResourceKey = "txtMap_ShowOnlyLines";
        }
    }

    /// <summary>
    /// The trailing 2 makes this a separate key from txtMap_GeneratePlaylist. Both classes derive
    /// straight from ResourcesBindingExtension.
    /// </summary>
    public class txtMap_GeneratePlaylist2 : ResourcesBindingExtension
    {
        public txtMap_GeneratePlaylist2()
        {
            ResourceKey = "txtMap_GeneratePlaylist2";
        }
    }

    /// <summary>
    /// This class is independent of txtMap_ChoseAbonents and carries its own literal, which differs
    /// from that class's key only by the final 2.
    /// </summary>
    public class txtMap_ChoseAbonents2 : ResourcesBindingExtension
    {
        public txtMap_ChoseAbonents2()
        {
            ResourceKey = "txtMap_ChoseAbonents2";
        }
    }

    /// <summary>
    /// This is the last class and follows the same rule as the others. Its key must keep the
    /// txtMap_ prefix to stay distinct from txtDevice_CopyCoordinates.
    /// </summary>
    public class txtMap_CopyCoordinates : ResourcesBindingExtension
    {
        public txtMap_CopyCoordinates()
        {
            ResourceKey = "txtMap_CopyCoordinates";
        }
    }


    #endregion
}
