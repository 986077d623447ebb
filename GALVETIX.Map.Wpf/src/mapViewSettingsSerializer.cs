/*
 * Converts a map view settings object, with its geocoding parameters, selected WMS layers and map
 * options, to and from a tree of child XML elements. The Save overloads each build one element for
 * an object under a given parent node and call one another for nested objects. The Restore methods
 * read the same tag names back into freshly constructed objects, passing each property's
 * constructor value as the fallback. Lists are written as a container element holding one "item"
 * child per entry, or an "is_null" flag when the list itself is null; the Restore side reads that
 * flag to decide whether to build a new list. All tag names come from the constants at the top, so
 * writer and reader share one vocabulary.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using System.Xml;

using GALVETIX.Common.Helpers;
using GALVETIX.Shared.Geocoding;
using GALVETIX.Map.Common.WMS;
using GALVETIX.Map.Common.Options;
using GALVETIX.Map.Wpf.GpsMonitoring;
using GALVETIX.Common.Collections;

using GALVETIX.Map.Wpf.UI.GpsMonitoring.MapObjects;

using ObjectType = GALVETIX.Shared.Common.ObjectType;

/// <summary>
/// Holds no state of its own: every method works only on the nodes and objects passed in, except
/// RestoreBaseGpsMapObject, which reads the shared MapHelper instance.
/// </summary>
static class MapViewSettingsSerializer
{
    #region Наименование тегов для экспортируемых в XML значений. >>>
	/* Наименования тегов конвертируемых в/из XML значений */
	
    const string C_IS_NULL_XML_NAME = "is_null";
    
	/// <summary>
	/// Public so callers can find the element that Save appends under its root; Restore must be
	/// given that element itself, not its parent, because it reads every setting tag as a direct
	/// child.
	/// </summary>
	public const string C_MAP_VIEW_SETTINGS_XML_NAME = "map_view_settings";
    const string C_NAME_XML_NAME = "name";
    const string C_NAME_XML_DESC = "description";
    const string C_SHOW_NOT_INTERSECTED_TEXT_XML_NAME = "show_not_intersected_text";
    const string C_IMAGE_SIZE_XML_NAME = "image_size";
    const string C_IMAGE_SIZE_INDEX_XML_NAME = "image_size_index";
	const string C_GUID_XML_NAME = "uid";
    const string C_GROUP_IMAGES_XML_NAME = "group_images";
    const string C_SHOW_NAMES_XML_NAME = "show_names";
    const string C_BEST_INDOOR_QUALLITY_XML_NAME = "is_best_indoor_quallity";
    const string C_SHOW_RULER_XML_NAME = "show_ruler";
    const string C_SHOW_BORDERS_XML_NAME = "show_borders";
    const string C_SHOW_GLOBE_GRID_XML_NAME = "show_globe_grid";
    const string C_SHOW_ZOOM_LEVEL_XML_NAME = "show_zoom_level";
    const string C_SHOW_DOWNLOAD_COUNTER_XML_NAME = "show_download_counter";
    const string C_SHOW_NAVIGATION_XML_NAME = "show_navigation_panel";
    const string C_SHOW_OBJECT_POINTER_XML_NAME = "show_object_pointer";
    const string C_MESAUREMENT_SYSTEM_XML_NAME = "measurement_system";
    const string C_WMTS_URL_TEXT_XML_NAME = "wmts_url_text";
    const string C_CURSOR_LOCATION_XML_NAME = "cursor_location";
    const string C_HIDDEN_BEACONS_XML_NAME = "hidden_beacons";
    const string C_GEOCODING_URL_PARAMS_XML_NAME = "geocoding_url_params";
    const string C_SELECTED_WMS_LIST_XML_NAME = "selected_wms_list";
    
    const string C_DEVICE_GROUP_NAME_XML_NAME = "selected_device_group_name_list";
	const string C_DEVICE_GROUP_DESC_TITLE_XML_NAME = "selected_device_group_desc_list";
	const string C_DEVICE_GROUP_ID_XML_NAME = "selected_device_group_id_list";
	const string C_LOGICAL_GROUP_NAME_XML_NAME = "selected_logical_group_name_list";
    const string C_LOGICAL_GROUP_ID_XML_NAME = "selected_logical_group_id_list";
	const string C_REGIONS_NAME_XML_NAME = "selected_regions_name_list";
	const string C_REGIONS_ID_XML_NAME = "selected_regions_ID_list";
	const string C_SELECTED_DEVICE_GROUP_LIST_XML_NAME = "selected_device_group_list";
    const string C_SELECTED_LOGICAL_GROUP_LIST_XML_NAME = "selected_logical_group_list";
	const string C_SELECTED_REGIONS_LIST_XML_NAME = "selected_regions_list";
	const string C_INVISIBLE_DEVICES_LIST_XML_NAME	= "invisible_devices_list";
	const string C_INVISIBLE_DEVICES_ID_NAME = "id_invisible_devices";
    
    /// <summary>
    /// Tag of each list entry in every container; the restore loops select children by exactly this
    /// name, so changing it stops existing XML from being read back.
    /// </summary>
    const string C_ITEM_XML_NAME = "item";

    const string C_GEOCODING_PARAM_ENABLED_XML_NAME = "enabled";
    /// <summary>
    /// "name" is reused by several scopes (geocoding, WMS capabilities, layer, style); lookups are
    /// always relative to their own parent element, so the equal strings do not collide.
    /// </summary>
    const string C_GEOCODING_PARAM_NAME_XML_NAME = "name";
    const string C_GEOCODING_PARAM_USE_GET_STREET_NAME_XML_NAME = "use_get_street_name";
    const string C_GEOCODING_PARAM_URL_GET_STREET_NAME_XML_NAME = "url_get_street_name";
    const string C_GEOCODING_PARAM_USE_GET_COORDINATES_XML_NAME = "use_get_coordinates";
    const string C_GEOCODING_PARAM_URL_GET_COORDINATES_XML_NAME = "url_get_coordinates";
    const string C_GEOCODING_PARAM_GEO_PARSER_XML_NAME = "geo_parser";

    const string C_LOAD_GEOCODING_FROM_SERVER_XML_NAME = "load_geocoding_from_server";
    const string C_GOOGLE_CLIENT_ID_XML_NAME = "google_client_id";
    const string C_GOOGLE_SIGNATURE_XML_NAME = "google_signature";

    const string C_MAP_OPTIONS_XML_NAME = "map_options";
    const string C_MAP_OPTIONS_ROOT_CACHE_DIRECTORY_XML_NAME = "root_cache_directory";
    const string C_MAP_OPTIONS_EXPIRE_TILES_DAYS_XML_NAME = "expire_tiles_days";
    const string C_MAP_OPTIONS_IN_SHORT_LIST_XML_NAME = "in_short_list";
    const string C_MAP_OPTIONS_TILE_SOURCE_XML_NAME = "tile_source";
    const string C_MAP_OPTIONS_TITLE_XML_NAME = "title";
    const string C_MAP_OPTIONS_CUSTOM_MAP_U_R_L_XML_NAME = "custom_map_u_r_l";
    const string C_MAP_OPTIONS_CUSTOM_MAP_NAME_XML_NAME = "custom_map_name";
    const string C_MAP_OPTIONS_CUSTOM_MAP_CACHE_DIRECTORY_XML_NAME = "custom_map_cache_directory";
    const string C_MAP_OPTIONS_OFFLINE_MAP_NAME_XML_NAME = "offline_map_name";
    const string C_MAP_OPTIONS_KEY_XML_NAME = "key";
    const string C_MAP_OPTIONS_WORLD_BACKGROUND_MAX_LEVEL_XML_NAME = "world_background_max_level";
    const string C_MAP_OPTIONS_TILE_OPERABILITY_XML_NAME = "tile_operability";
    /// <summary>
    /// Must stay equal to C_WMTS_PARAMETERS_XML_NAME: SaveMapOptions writes the nested element
    /// under that constant, while RestoreMapOptions looks it up under this one.
    /// </summary>
    const string C_MAP_OPTIONS_WMTS_PARAMETERS_XML_NAME = "wmts_parameters";

    const string C_WMTS_PARAMETERS_XML_NAME = "wmts_parameters";
    const string C_MAP_WMTS_PARAMETERS_SERVICE_TITLE_XML_NAME = "service_title";
    const string C_MAP_WMTS_PARAMETERS_SERVICE_URL_XML_NAME = "service_url";
    const string C_MAP_WMTS_PARAMETERS_SELECTED_LAYER_IDENTIFIER_XML_NAME = "selected_layer_identifier";

    /// <summary>
    /// Must stay equal to C_WMS_PARAMETERS_XML_NAME for the same reason: one is used for writing
    /// and this one for reading.
    /// </summary>
    const string C_MAP_OPTIONS_WMS_PARAMETERS_XML_NAME = "wms_parameters";

    const string C_WMS_PARAMETERS_XML_NAME = "wms_parameters";
    const string C_WMS_CAPABILITIES_NAME_XML_NAME = "name";
    const string C_WMS_CAPABILITIES_TITLE_XML_NAME = "title";
    const string C_WMS_CAPABILITIES_ABSTRACT_XML_NAME = "abstract";
    const string C_WMS_CAPABILITIES_VERSION_XML_NAME = "version";
    const string C_WMS_CAPABILITIES_FORMAT_XML_NAME = "format";
    const string C_WMS_CAPABILITIES_CRS_FORMAT_XML_NAME = "crsFormat";
    const string C_WMS_CAPABILITIES_LAYERS_XML_NAME = "layers";

    const string C_WMS_LAYER_NAME_XML_NAME = "name";
    const string C_WMS_LAYER_TITLE_XML_NAME = "title";
    const string C_WMS_LAYER_ABSTRACT_XML_NAME = "abstract";
    const string C_WMS_LAYER_OPAQUE_XML_NAME = "opaque";
    /// <summary>
    /// Reader-side twin of C_BOUNDS_XML_NAME, which the WmsLayer Save uses; the two strings must
    /// match.
    /// </summary>
    const string C_WMS_LAYER_BOUNDS_XML_NAME = "bounds";

    const string C_BOUNDS_XML_NAME = "bounds";
    const string C_MAP_BOUNDING_BOX_LOWER_CORNER_LAT_XML_NAME = "lower_corner_lat";
    const string C_MAP_BOUNDING_BOX_LOWER_CORNER_LON_XML_NAME = "lower_corner_lon";
    const string C_MAP_BOUNDING_BOX_UPPER_CORNER_LAT_XML_NAME = "upper_corner_lat";
    const string C_MAP_BOUNDING_BOX_UPPER_CORNER_LON_XML_NAME = "upper_corner_lon";

    const string C_WMS_LAYER_C_R_S_XML_NAME = "c_r_s";
    const string C_WMS_LAYER_STYLES_XML_NAME = "styles";
    const string C_WMS_LAYER_STYLE_NAME_XML_NAME = "name";
    const string C_WMS_LAYER_STYLE_TITLE_XML_NAME = "title";
    const string C_WMS_LAYER_STYLE_ABSTRACT_XML_NAME = "abstract";
    const string C_WMS_LAYER_SELECTED_STYLE_NAME_XML_NAME = "selected_style_name";

    /// <summary>
    /// Reader-side twin of C_BOUNDING_BOX_XML_NAME; the MapOptions writer and reader use different
    /// constants, so both must hold the same text.
    /// </summary>
    const string C_MAP_OPTIONS_BOUNDING_BOX_XML_NAME = "bounding_box";
    const string C_BOUNDING_BOX_XML_NAME = "bounding_box";
    const string C_MAP_OPTIONS_TILE_MATRIX_LIMITS_SET_XML_NAME = "tile_matrix_limits_set";
    const string C_MAP_TILE_MATRIX_LIMITS_MIN_TILE_ROW_XML_NAME = "min_tile_row";
    const string C_MAP_TILE_MATRIX_LIMITS_MAX_TILE_ROW_XML_NAME = "max_tile_row";
    const string C_MAP_TILE_MATRIX_LIMITS_MIN_TILE_COL_XML_NAME = "min_tile_col";
    const string C_MAP_TILE_MATRIX_LIMITS_MAX_TILE_COL_XML_NAME = "max_tile_col";

    const string C_SHOW_TILES_BACKGROUND_XML_NAME = "show_tiles_background";

    
    #endregion
    
    #region Методы сохранения в XML. >>>

    /// <summary>
    /// Builds a complete map_view_settings element and appends it to root as the last step.
    /// Precondition: root must be a node inside a document, because new nodes come from
    /// root.OwnerDocument, which is null when root is the XmlDocument itself. Each call appends a
    /// new element, so saving twice under the same root leaves two map_view_settings children.
    /// Restore finds children by name and not by position, so the order of the writes below only
    /// affects how the XML looks.
    /// </summary>
    public static void Save(XmlNode root, MapViewSettings obj)
	{
        XmlNode xmlMainNode = root.OwnerDocument.CreateNode(XmlNodeType.Element, C_MAP_VIEW_SETTINGS_XML_NAME, "");

        // Scalar settings go through Xml_Helper, which decides their text form; Restore reads each
        // one back with the getter of the matching type (string, bool, Guid or int).
        Xml_Helper.AddUpdateValue(xmlMainNode, C_NAME_XML_NAME, obj.Name);
        Xml_Helper.AddUpdateValue(xmlMainNode, C_NAME_XML_DESC, obj.Description);
        Xml_Helper.AddUpdateValue(xmlMainNode, C_SHOW_NOT_INTERSECTED_TEXT_XML_NAME, obj.ShowNotIntersectedText);
        Xml_Helper.AddUpdateValue(xmlMainNode, C_GUID_XML_NAME, obj.Uid);
        Xml_Helper.AddUpdateValue(xmlMainNode, C_GROUP_IMAGES_XML_NAME, obj.GroupImages);
        Xml_Helper.AddUpdateValue(xmlMainNode, C_SHOW_NAMES_XML_NAME, obj.ShowNames);
        Xml_Helper.AddUpdateValue(xmlMainNode, C_SHOW_RULER_XML_NAME, obj.ShowRuler);
        Xml_Helper.AddUpdateValue(xmlMainNode, C_SHOW_BORDERS_XML_NAME, obj.ShowBorders);
        Xml_Helper.AddUpdateValue(xmlMainNode, C_SHOW_GLOBE_GRID_XML_NAME, obj.ShowGlobeGrid);
        Xml_Helper.AddUpdateValue(xmlMainNode, C_SHOW_ZOOM_LEVEL_XML_NAME, obj.ShowZoomLevel);
        Xml_Helper.AddUpdateValue(xmlMainNode, C_SHOW_DOWNLOAD_COUNTER_XML_NAME, obj.ShowDownloadCounter);
        Xml_Helper.AddUpdateValue(xmlMainNode, C_SHOW_NAVIGATION_XML_NAME, obj.ShowNavigation);
        Xml_Helper.AddUpdateValue(xmlMainNode, C_SHOW_TILES_BACKGROUND_XML_NAME, obj.ShowBackgroundTiles);

        Xml_Helper.AddUpdateValue(xmlMainNode, C_WMTS_URL_TEXT_XML_NAME, obj.WmtsUrlText);
        // These three are stored as plain integers and read back with GetValueInt, so any change
        // in what the index values mean also changes what older saved XML restores to.
        Xml_Helper.AddUpdateValue(xmlMainNode, C_MESAUREMENT_SYSTEM_XML_NAME, obj.MeasurementIndex);
        Xml_Helper.AddUpdateValue(xmlMainNode, C_IMAGE_SIZE_INDEX_XML_NAME, obj.ImageSizeIndex);
        Xml_Helper.AddUpdateValue(xmlMainNode, C_CURSOR_LOCATION_XML_NAME, obj.CursorLocationIndex);

		// Null list: the container holds only is_null=true. Empty list: the container stays empty.
		// The per-item overload skips null entries, so a list [a, null, b] is written as two items
		// and restores as two.
		XmlNode geocodingUrlParamsNode = root.OwnerDocument.CreateNode(XmlNodeType.Element, C_GEOCODING_URL_PARAMS_XML_NAME, "");
		if (obj.GeocodingUrlParams != null)
		{
			foreach (GeocodingParam geocodingParam in obj.GeocodingUrlParams)
				Save(geocodingUrlParamsNode, geocodingParam, C_ITEM_XML_NAME);
		}
		else
			Xml_Helper.AddUpdateValue(geocodingUrlParamsNode, C_IS_NULL_XML_NAME, true);
		// The container is appended in both branches, so Restore always finds it and can tell a
		// null list from an empty one.
		xmlMainNode.AppendChild(geocodingUrlParamsNode);

        Xml_Helper.AddUpdateValue(xmlMainNode, C_LOAD_GEOCODING_FROM_SERVER_XML_NAME, obj.LoadGeocodingFromServer);
        Xml_Helper.AddUpdateValue(xmlMainNode, C_GOOGLE_CLIENT_ID_XML_NAME, obj.GoogleClientId);
        Xml_Helper.AddUpdateValue(xmlMainNode, C_GOOGLE_SIGNATURE_XML_NAME, obj.GoogleSignature);

        // Selected WMS layers follow the same container pattern; each layer is written with the
        // public WmsLayer overload, including its bounds, CRS list and styles.
        XmlNode selectedWmsListNode = root.OwnerDocument.CreateNode(XmlNodeType.Element, C_SELECTED_WMS_LIST_XML_NAME, "");
        if (obj.SelectedLayersList != null)
        {
            foreach (WmsLayer wmsLayer in obj.SelectedLayersList)
                Save(selectedWmsListNode, wmsLayer, C_ITEM_XML_NAME);
        }
        else
            Xml_Helper.AddUpdateValue(selectedWmsListNode, C_IS_NULL_XML_NAME, true);
        xmlMainNode.AppendChild(selectedWmsListNode);

        // A null MapOptions writes no map_options element at all, and Restore then keeps whatever
        // MapOptions the MapViewSettings constructor set up.
        Save(xmlMainNode, obj.MapOptions, C_MAP_OPTIONS_XML_NAME);

        // Attaching only after all children are built means root never holds a half-filled element
        // if nothing above throws.
        root.AppendChild(xmlMainNode);
	}

    /// <summary>
    /// Writes one element named parmName with the seven geocoding fields; a null obj writes
    /// nothing, which is how null list entries drop out. GeoParser is passed to the helper as an
    /// enum and read back by RestoreGeocodingParam as an integer.
    /// </summary>
    private static void Save(XmlNode root, GeocodingParam obj, String parmName)
    {
        if (obj != null)
        {
            XmlNode xmlMainNode = root.OwnerDocument.CreateNode(XmlNodeType.Element, parmName, "");

            Xml_Helper.AddUpdateValue(xmlMainNode, C_GEOCODING_PARAM_ENABLED_XML_NAME, obj.Enabled);
            Xml_Helper.AddUpdateValue(xmlMainNode, C_GEOCODING_PARAM_NAME_XML_NAME, obj.Name);
            Xml_Helper.AddUpdateValue(xmlMainNode, C_GEOCODING_PARAM_USE_GET_STREET_NAME_XML_NAME, obj.UseGetStreetName);
            Xml_Helper.AddUpdateValue(xmlMainNode, C_GEOCODING_PARAM_URL_GET_STREET_NAME_XML_NAME, obj.UrlGetStreetName);
            Xml_Helper.AddUpdateValue(xmlMainNode, C_GEOCODING_PARAM_USE_GET_COORDINATES_XML_NAME, obj.UseGetCoordinates);
            Xml_Helper.AddUpdateValue(xmlMainNode, C_GEOCODING_PARAM_URL_GET_COORDINATES_XML_NAME, obj.UrlGetCoordinates);
            Xml_Helper.AddUpdateValue(xmlMainNode, C_GEOCODING_PARAM_GEO_PARSER_XML_NAME, obj.GeoParser);

            root.AppendChild(xmlMainNode);
        }
    }

    /// <summary>
    /// Writes service title, URL and selected layer identifier; a null obj writes no element, so
    /// RestoreMapOptions leaves WmtsParameters at its constructor value.
    /// </summary>
    private static void Save(XmlNode root, MapWmtsParameters obj, String parmName)
    {
        if (obj != null)
        {
            XmlNode xmlMainNode = root.OwnerDocument.CreateNode(XmlNodeType.Element, parmName, "");

            Xml_Helper.AddUpdateValue(xmlMainNode, C_MAP_WMTS_PARAMETERS_SERVICE_TITLE_XML_NAME, obj.ServiceTitle);
            Xml_Helper.AddUpdateValue(xmlMainNode, C_MAP_WMTS_PARAMETERS_SERVICE_URL_XML_NAME, obj.ServiceUrl);
            Xml_Helper.AddUpdateValue(xmlMainNode, C_MAP_WMTS_PARAMETERS_SELECTED_LAYER_IDENTIFIER_XML_NAME, obj.SelectedLayerIdentifier);
            root.AppendChild(xmlMainNode);
        }
    }

    /// <summary>
    /// Writes the four corner coordinates as numbers that RestoreMapBoundingBox reads back as
    /// doubles; a null box writes no element.
    /// </summary>
    private static void Save(XmlNode root, MapBoundingBox obj, String parmName)
    {
        if (obj != null)
        {
            XmlNode xmlMainNode = root.OwnerDocument.CreateNode(XmlNodeType.Element, parmName, "");

            Xml_Helper.AddUpdateValue(xmlMainNode, C_MAP_BOUNDING_BOX_LOWER_CORNER_LAT_XML_NAME, obj.LowerCornerLat);
            Xml_Helper.AddUpdateValue(xmlMainNode, C_MAP_BOUNDING_BOX_LOWER_CORNER_LON_XML_NAME, obj.LowerCornerLon);
            Xml_Helper.AddUpdateValue(xmlMainNode, C_MAP_BOUNDING_BOX_UPPER_CORNER_LAT_XML_NAME, obj.UpperCornerLat);
            Xml_Helper.AddUpdateValue(xmlMainNode, C_MAP_BOUNDING_BOX_UPPER_CORNER_LON_XML_NAME, obj.UpperCornerLon);

            root.AppendChild(xmlMainNode);
        }
    }

    /// <summary>
    /// One style element with name, title and abstract; null styles in a layer's list are skipped
    /// this way.
    /// </summary>
    private static void Save(XmlNode root, WmsLayerStyle obj, String parmName)
    {
        if (obj != null)
        {
            XmlNode xmlMainNode = root.OwnerDocument.CreateNode(XmlNodeType.Element, parmName, "");

            Xml_Helper.AddUpdateValue(xmlMainNode, C_WMS_LAYER_STYLE_NAME_XML_NAME, obj.Name);
            Xml_Helper.AddUpdateValue(xmlMainNode, C_WMS_LAYER_STYLE_TITLE_XML_NAME, obj.Title);
            Xml_Helper.AddUpdateValue(xmlMainNode, C_WMS_LAYER_STYLE_ABSTRACT_XML_NAME, obj.Abstract);

            root.AppendChild(xmlMainNode);
        }
    }

    /// <summary>
    /// Public so other code can store a single layer under its own tag. Nested parts are written in
    /// turn: bounds (omitted when null), then the CRS container, then the styles container, then
    /// the selected style name, all inside one element named parmName.
    /// </summary>
    public static void Save(XmlNode root, WmsLayer obj, String parmName)
    {
        if (obj != null)
        {
            XmlNode xmlMainNode = root.OwnerDocument.CreateNode(XmlNodeType.Element, parmName, "");

            Xml_Helper.AddUpdateValue(xmlMainNode, C_WMS_LAYER_NAME_XML_NAME, obj.Name);
            Xml_Helper.AddUpdateValue(xmlMainNode, C_WMS_LAYER_TITLE_XML_NAME, obj.Title);
            Xml_Helper.AddUpdateValue(xmlMainNode, C_WMS_LAYER_ABSTRACT_XML_NAME, obj.Abstract);
            Xml_Helper.AddUpdateValue(xmlMainNode, C_WMS_LAYER_OPAQUE_XML_NAME, obj.Opaque);
            
            Save(xmlMainNode, obj.Bounds, C_BOUNDS_XML_NAME);

            // The container is created from root's document but appended to this layer's element,
            // which is fine since both belong to the same document. Each CRS string becomes an
            // item child via AddValue, and RestoreWmsLayer reads each item's InnerText, so the two
            // must agree on the item tag.
            XmlNode cRSArrayNode = root.OwnerDocument.CreateNode(XmlNodeType.Element, C_WMS_LAYER_C_R_S_XML_NAME, "");
            if (obj.CRS != null)
            {
                foreach (String cRS in obj.CRS)
                    Xml_Helper.AddValue(cRSArrayNode, C_ITEM_XML_NAME, cRS);
            }
            else
                Xml_Helper.AddUpdateValue(cRSArrayNode, C_IS_NULL_XML_NAME, true);
            xmlMainNode.AppendChild(cRSArrayNode);

            // Styles use the same null/empty convention as the other lists; a null style inside
            // the list writes no item.
            XmlNode stylesArrayNode = root.OwnerDocument.CreateNode(XmlNodeType.Element, C_WMS_LAYER_STYLES_XML_NAME, "");
            if (obj.Styles != null)
            {
                foreach (WmsLayerStyle wmsLayerStyle in obj.Styles)
                    Save(stylesArrayNode, wmsLayerStyle, C_ITEM_XML_NAME);
            }
            else
                Xml_Helper.AddUpdateValue(stylesArrayNode, C_IS_NULL_XML_NAME, true);
            xmlMainNode.AppendChild(stylesArrayNode);

            Xml_Helper.AddUpdateValue(xmlMainNode, C_WMS_LAYER_SELECTED_STYLE_NAME_XML_NAME, obj.SelectedStyleName);
            
            root.AppendChild(xmlMainNode);
        }
    }

	
    /// <summary>
    /// Stores only the object's name and ID, under the region tag names; RestoreBaseGpsMapObject
    /// reads the ID back and returns the live region with that ID instead of rebuilding the object.
    /// </summary>
    private static void Save(XmlNode root, BaseGpsMapObject obj, String parmName)
    {
        if (obj != null)
        {
            XmlNode xmlMainNode = root.OwnerDocument.CreateNode(XmlNodeType.Element, parmName, "");
            Xml_Helper.AddUpdateValue(xmlMainNode, C_REGIONS_NAME_XML_NAME, obj.Name);
            Xml_Helper.AddUpdateValue(xmlMainNode, C_REGIONS_ID_XML_NAME, obj.ID);
            root.AppendChild(xmlMainNode);
        }
    }

    /// <summary>
    /// Public entry for storing WMS capabilities; layers are written through the WmsLayer overload
    /// into a "layers" container, with is_null when the list is null.
    /// </summary>
    public static void Save(XmlNode root, WmsCapabilities obj, String parmName)
    {
        if (obj != null)
        {
            XmlNode xmlMainNode = root.OwnerDocument.CreateNode(XmlNodeType.Element, parmName, "");
            
            Xml_Helper.AddUpdateValue(xmlMainNode, C_WMS_CAPABILITIES_NAME_XML_NAME, obj.Name);
            Xml_Helper.AddUpdateValue(xmlMainNode, C_WMS_CAPABILITIES_TITLE_XML_NAME, obj.Title);
            Xml_Helper.AddUpdateValue(xmlMainNode, C_WMS_CAPABILITIES_ABSTRACT_XML_NAME, obj.Abstract);
            Xml_Helper.AddUpdateValue(xmlMainNode, C_WMS_CAPABILITIES_VERSION_XML_NAME, obj.Version);
            Xml_Helper.AddUpdateValue(xmlMainNode, C_WMS_CAPABILITIES_FORMAT_XML_NAME, obj.ImageFormat);
            Xml_Helper.AddUpdateValue(xmlMainNode, C_WMS_CAPABILITIES_CRS_FORMAT_XML_NAME, obj.CrsFormat);

            XmlNode layersArrayNode = root.OwnerDocument.CreateNode(XmlNodeType.Element, C_WMS_CAPABILITIES_LAYERS_XML_NAME, "");
            if (obj.Layers != null)
            {
                foreach (WmsLayer wmsLayer in obj.Layers)
                    Save(layersArrayNode, wmsLayer, C_ITEM_XML_NAME);
            }
            else
                Xml_Helper.AddUpdateValue(layersArrayNode, C_IS_NULL_XML_NAME, true);
            xmlMainNode.AppendChild(layersArrayNode);

            root.AppendChild(xmlMainNode);
        }
    }

    /// <summary>
    /// Four integers bounding tile rows and columns; a null limits object inside the set writes no
    /// item.
    /// </summary>
    private static void Save(XmlNode root, MapTileMatrixLimits obj, String parmName)
    {
        if (obj != null)
        {
            XmlNode xmlMainNode = root.OwnerDocument.CreateNode(XmlNodeType.Element, parmName, "");

            Xml_Helper.AddUpdateValue(xmlMainNode, C_MAP_TILE_MATRIX_LIMITS_MIN_TILE_ROW_XML_NAME, obj.MinTileRow);
            Xml_Helper.AddUpdateValue(xmlMainNode, C_MAP_TILE_MATRIX_LIMITS_MAX_TILE_ROW_XML_NAME, obj.MaxTileRow);
            Xml_Helper.AddUpdateValue(xmlMainNode, C_MAP_TILE_MATRIX_LIMITS_MIN_TILE_COL_XML_NAME, obj.MinTileCol);
            Xml_Helper.AddUpdateValue(xmlMainNode, C_MAP_TILE_MATRIX_LIMITS_MAX_TILE_COL_XML_NAME, obj.MaxTileCol);

            root.AppendChild(xmlMainNode);
        }
    }

    /// <summary>
    /// Writes the map options element, converting the cache directory to a profile-relative form
    /// when it can and then writing nested WMTS, WMS, bounding box and tile matrix data.
    /// Precondition: RootCacheDirectory must be non-null, since Contains is called on it directly.
    /// </summary>
    private static void Save(XmlNode root, MapOptions obj, String parmName)
    {
        if (obj != null)
        {
            XmlNode xmlMainNode = root.OwnerDocument.CreateNode(XmlNodeType.Element, parmName, "");

            String basePath, relativePath;
            if (obj.RootCacheDirectory.Contains(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile)))
            {
                basePath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                // The cut is by length from the start: the stored text is everything after the
                // first basePath.Length characters of the directory.
                relativePath = obj.RootCacheDirectory.Substring(basePath.Length, obj.RootCacheDirectory.Length - basePath.Length);
                Xml_Helper.AddUpdateValue(xmlMainNode, C_MAP_OPTIONS_ROOT_CACHE_DIRECTORY_XML_NAME, relativePath);
            }
            else
                Xml_Helper.AddUpdateValue(xmlMainNode, C_MAP_OPTIONS_ROOT_CACHE_DIRECTORY_XML_NAME, obj.RootCacheDirectory);
            
            Xml_Helper.AddUpdateValue(xmlMainNode, C_MAP_OPTIONS_EXPIRE_TILES_DAYS_XML_NAME, obj.ExpireTilesDays);
            Xml_Helper.AddUpdateValue(xmlMainNode, C_MAP_OPTIONS_IN_SHORT_LIST_XML_NAME, obj.InShortList);
            // TileSource and TileOperability are enums written through the helper;
            // RestoreMapOptions reads them as integers and casts them back.
            Xml_Helper.AddUpdateValue(xmlMainNode, C_MAP_OPTIONS_TILE_SOURCE_XML_NAME, obj.TileSource);
            Xml_Helper.AddUpdateValue(xmlMainNode, C_MAP_OPTIONS_TITLE_XML_NAME, obj.Title);

            Xml_Helper.AddUpdateValue(xmlMainNode, C_MAP_OPTIONS_CUSTOM_MAP_U_R_L_XML_NAME, obj.CustomMapURL);
            Xml_Helper.AddUpdateValue(xmlMainNode, C_MAP_OPTIONS_CUSTOM_MAP_NAME_XML_NAME, obj.CustomMapName);
            Xml_Helper.AddUpdateValue(xmlMainNode, C_MAP_OPTIONS_CUSTOM_MAP_CACHE_DIRECTORY_XML_NAME, obj.CustomMapCacheDirectory);
            Xml_Helper.AddUpdateValue(xmlMainNode, C_MAP_OPTIONS_OFFLINE_MAP_NAME_XML_NAME, obj.OfflineMapName);
            Xml_Helper.AddUpdateValue(xmlMainNode, C_MAP_OPTIONS_KEY_XML_NAME, obj.Key);
            Xml_Helper.AddUpdateValue(xmlMainNode, C_MAP_OPTIONS_WORLD_BACKGROUND_MAX_LEVEL_XML_NAME, obj.WorldBackgroundMaxLevel);
            Xml_Helper.AddUpdateValue(xmlMainNode, C_MAP_OPTIONS_TILE_OPERABILITY_XML_NAME, obj.TileOperability);
            

            // Nested objects reuse the shared overloads; null ones write nothing, so their
            // elements are simply missing and the restore side keeps the constructor values.
            Save(xmlMainNode, obj.WmtsParameters, C_WMTS_PARAMETERS_XML_NAME);
            Save(xmlMainNode, obj.WmsParameters, C_WMS_PARAMETERS_XML_NAME);
            Save(xmlMainNode, obj.BoundingBox, C_BOUNDING_BOX_XML_NAME);

            // Tile matrix limits use the item/is_null container convention, with null entries
            // dropped by the per-item overload.
            XmlNode tileMatrixLimitsSetNode = root.OwnerDocument.CreateNode(XmlNodeType.Element, C_MAP_OPTIONS_TILE_MATRIX_LIMITS_SET_XML_NAME, "");
            if (obj.TileMatrixLimitsSet != null)
            {
                foreach (MapTileMatrixLimits tileMatrixLimit in obj.TileMatrixLimitsSet)
                    Save(tileMatrixLimitsSetNode, tileMatrixLimit, C_ITEM_XML_NAME);
            }
            else
                Xml_Helper.AddUpdateValue(tileMatrixLimitsSetNode, C_IS_NULL_XML_NAME, true);
            xmlMainNode.AppendChild(tileMatrixLimitsSetNode);

            root.AppendChild(xmlMainNode);
        }
    }
    
    #endregion

    #region Методы восстановления из XML. >>>
    /// <summary>
    /// Builds a fresh MapViewSettings and overwrites each property from the child tag of the same
    /// name, passing the current (constructor) value as fallback. mainNode must be the
    /// map_view_settings element itself. Read order does not matter, since every lookup is by name.
    /// </summary>
    public static MapViewSettings Restore(XmlNode mainNode)
	{
        MapViewSettings result = new MapViewSettings();

        result.Name = Xml_Helper.GetValueStr(mainNode, C_NAME_XML_NAME, result.Name);
        result.Description = Xml_Helper.GetValueStr(mainNode, C_NAME_XML_DESC, result.Description);
        // .Value unwraps the nullable result of the typed getter; the fallback passed in is the
        // constructor value, not null.
        result.ShowNotIntersectedText = Xml_Helper.GetValueBool(mainNode, C_SHOW_NOT_INTERSECTED_TEXT_XML_NAME, result.ShowNotIntersectedText).Value;
        result.Uid = Xml_Helper.GetValueGuid(mainNode, C_GUID_XML_NAME, result.Uid).Value;

		result.GroupImages = Xml_Helper.GetValueBool(mainNode, C_GROUP_IMAGES_XML_NAME, result.GroupImages).Value;
        result.ShowNames = Xml_Helper.GetValueBool(mainNode, C_SHOW_NAMES_XML_NAME, result.ShowNames).Value;
        result.ShowRuler = Xml_Helper.GetValueBool(mainNode, C_SHOW_RULER_XML_NAME, result.ShowRuler).Value;
        result.ShowBorders = Xml_Helper.GetValueBool(mainNode, C_SHOW_BORDERS_XML_NAME, result.ShowBorders).Value;
        result.ShowGlobeGrid = Xml_Helper.GetValueBool(mainNode, C_SHOW_GLOBE_GRID_XML_NAME, result.ShowGlobeGrid).Value;
        result.ShowBackgroundTiles = Xml_Helper.GetValueBool(mainNode, C_SHOW_TILES_BACKGROUND_XML_NAME, result.ShowBackgroundTiles).Value;
        result.ShowNavigation = Xml_Helper.GetValueBool(mainNode, C_SHOW_NAVIGATION_XML_NAME, result.ShowNavigation).Value;
        result.ShowZoomLevel = Xml_Helper.GetValueBool(mainNode, C_SHOW_ZOOM_LEVEL_XML_NAME, result.ShowZoomLevel).Value;
        result.WmtsUrlText = Xml_Helper.GetValueStr(mainNode, C_WMTS_URL_TEXT_XML_NAME, result.WmtsUrlText);
        result.ShowDownloadCounter = Xml_Helper.GetValueBool(mainNode, C_SHOW_DOWNLOAD_COUNTER_XML_NAME, result.ShowDownloadCounter).Value;
        result.ImageSizeIndex = Xml_Helper.GetValueInt(mainNode, C_IMAGE_SIZE_INDEX_XML_NAME, result.ImageSizeIndex).Value;
        result.MeasurementIndex = Xml_Helper.GetValueInt(mainNode, C_MESAUREMENT_SYSTEM_XML_NAME, result.MeasurementIndex).Value;
        result.CursorLocationIndex = Xml_Helper.GetValueInt(mainNode, C_CURSOR_LOCATION_XML_NAME, result.CursorLocationIndex).Value;

        // Three cases: no container leaves GeocodingUrlParams as constructed; a container with
        // is_null=true does the same; otherwise a new list replaces it, holding one entry per item
        // child in document order, and it stays empty when there are no items.
        XmlNode geocodingUrlParamsNode = mainNode.SelectSingleNode(C_GEOCODING_URL_PARAMS_XML_NAME);
		if (geocodingUrlParamsNode != null)
		{
			if (!Xml_Helper.GetValueBool(geocodingUrlParamsNode, C_IS_NULL_XML_NAME, false).Value)
			{
				result.GeocodingUrlParams = new List<GeocodingParam>();
				foreach (XmlNode geocodingParamNode in geocodingUrlParamsNode.SelectNodes(C_ITEM_XML_NAME))
				{
					result.GeocodingUrlParams.Add(RestoreGeocodingParam(geocodingParamNode));
				}
			}
		}

        result.LoadGeocodingFromServer = Xml_Helper.GetValueBool(mainNode, C_LOAD_GEOCODING_FROM_SERVER_XML_NAME, result.LoadGeocodingFromServer).Value;
        result.GoogleClientId = Xml_Helper.GetValueStr(mainNode, C_GOOGLE_CLIENT_ID_XML_NAME, result.GoogleClientId);
        result.GoogleSignature = Xml_Helper.GetValueStr(mainNode, C_GOOGLE_SIGNATURE_XML_NAME, result.GoogleSignature);

        // map_options is restored only when the element exists; otherwise MapOptions keeps its
        // constructor value.
        XmlNode mapOptionsNode = mainNode.SelectSingleNode(C_MAP_OPTIONS_XML_NAME);
        if (mapOptionsNode != null)
            result.MapOptions = RestoreMapOptions(mapOptionsNode);


        // Selected layers come back as an ObservableCollection rather than a List, with the same
        // missing / is_null / item rules as the geocoding list.
        XmlNode selectedWmsListNode = mainNode.SelectSingleNode(C_SELECTED_WMS_LIST_XML_NAME);
        if (selectedWmsListNode != null)
        {
            if (!Xml_Helper.GetValueBool(selectedWmsListNode, C_IS_NULL_XML_NAME, false).Value)
            {
                result.SelectedLayersList = new ObservableCollection<WmsLayer>();
                foreach (XmlNode wmsListNode in selectedWmsListNode.SelectNodes(C_ITEM_XML_NAME))
                {
                    result.SelectedLayersList.Add(RestoreWmsLayer(wmsListNode));
                }
            }
        }

		return result;
	}
    
    /// <summary>
    /// Rebuilds one geocoding parameter from an item element, starting from a new GeocodingParam so
    /// that tags missing from the item keep its defaults.
    /// </summary>
    private static GeocodingParam RestoreGeocodingParam(XmlNode mainNode)
    {
		GeocodingParam geocodingParam = new GeocodingParam();

        geocodingParam.Enabled = Xml_Helper.GetValueBool(mainNode, C_GEOCODING_PARAM_ENABLED_XML_NAME, geocodingParam.Enabled).Value;
        geocodingParam.Name = Xml_Helper.GetValueStr(mainNode, C_GEOCODING_PARAM_NAME_XML_NAME, geocodingParam.Name);
        geocodingParam.UseGetStreetName = Xml_Helper.GetValueBool(mainNode, C_GEOCODING_PARAM_USE_GET_STREET_NAME_XML_NAME, geocodingParam.UseGetStreetName).Value;
        geocodingParam.UrlGetStreetName = Xml_Helper.GetValueStr(mainNode, C_GEOCODING_PARAM_URL_GET_STREET_NAME_XML_NAME, geocodingParam.UrlGetStreetName);
        geocodingParam.UseGetCoordinates = Xml_Helper.GetValueBool(mainNode, C_GEOCODING_PARAM_USE_GET_COORDINATES_XML_NAME, geocodingParam.UseGetCoordinates).Value;
        geocodingParam.UrlGetCoordinates = Xml_Helper.GetValueStr(mainNode, C_GEOCODING_PARAM_URL_GET_COORDINATES_XML_NAME, geocodingParam.UrlGetCoordinates);
        // GeoParser travels as an integer: the default is cast to Int32 for the fallback, and the
        // result is narrowed to Byte before the enum cast. In an unchecked context a stored 258
        // becomes byte 2.
        geocodingParam.GeoParser = (GeoParser)(Byte)(Xml_Helper.GetValueInt(mainNode, C_GEOCODING_PARAM_GEO_PARSER_XML_NAME, (Int32)geocodingParam.GeoParser).Value);

		return geocodingParam;
	}

    /// <summary>
    /// Counterpart of the MapWmtsParameters Save overload; all three fields are plain strings.
    /// </summary>
    private static MapWmtsParameters RestoreMapWmtsParameters(XmlNode mainNode)
    {
        MapWmtsParameters result = new MapWmtsParameters();

        result.ServiceTitle = Xml_Helper.GetValueStr(mainNode, C_MAP_WMTS_PARAMETERS_SERVICE_TITLE_XML_NAME, result.ServiceTitle);
        result.ServiceUrl = Xml_Helper.GetValueStr(mainNode, C_MAP_WMTS_PARAMETERS_SERVICE_URL_XML_NAME, result.ServiceUrl);
        result.SelectedLayerIdentifier = Xml_Helper.GetValueStr(mainNode, C_MAP_WMTS_PARAMETERS_SELECTED_LAYER_IDENTIFIER_XML_NAME, result.SelectedLayerIdentifier);

        return result;
    }

    /// <summary>
    /// Used for both a layer's "bounds" and the map options' "bounding_box"; the caller selects the
    /// element, and this method reads the four corners by name.
    /// </summary>
    private static MapBoundingBox RestoreMapBoundingBox(XmlNode mainNode)
    {
        MapBoundingBox result = new MapBoundingBox();

        result.LowerCornerLat = Xml_Helper.GetValueDouble(mainNode, C_MAP_BOUNDING_BOX_LOWER_CORNER_LAT_XML_NAME, result.LowerCornerLat).Value;
        result.LowerCornerLon = Xml_Helper.GetValueDouble(mainNode, C_MAP_BOUNDING_BOX_LOWER_CORNER_LON_XML_NAME, result.LowerCornerLon).Value;
        result.UpperCornerLat = Xml_Helper.GetValueDouble(mainNode, C_MAP_BOUNDING_BOX_UPPER_CORNER_LAT_XML_NAME, result.UpperCornerLat).Value;
        result.UpperCornerLon = Xml_Helper.GetValueDouble(mainNode, C_MAP_BOUNDING_BOX_UPPER_CORNER_LON_XML_NAME, result.UpperCornerLon).Value;

        return result;
    }

    /// <summary>
    /// Counterpart of the WmsLayerStyle Save overload, reading one item element.
    /// </summary>
    private static WmsLayerStyle RestoreWmsLayerStyle(XmlNode mainNode)
    {
        WmsLayerStyle result = new WmsLayerStyle();

        result.Name = Xml_Helper.GetValueStr(mainNode, C_WMS_LAYER_STYLE_NAME_XML_NAME, result.Name);
        result.Title = Xml_Helper.GetValueStr(mainNode, C_WMS_LAYER_STYLE_TITLE_XML_NAME, result.Title);
        result.Abstract = Xml_Helper.GetValueStr(mainNode, C_WMS_LAYER_STYLE_ABSTRACT_XML_NAME, result.Abstract);

        return result;
    }

    /// <summary>
    /// Public counterpart of the WmsLayer Save overload. Bounds, CRS and Styles are assigned only
    /// when their elements are present and, for lists, not flagged is_null; otherwise they keep the
    /// values from the WmsLayer constructor.
    /// </summary>
    public static WmsLayer RestoreWmsLayer(XmlNode mainNode)
    {
        WmsLayer result = new WmsLayer();

        result.Name = Xml_Helper.GetValueStr(mainNode, C_WMS_LAYER_NAME_XML_NAME, result.Name);
        result.Title = Xml_Helper.GetValueStr(mainNode, C_WMS_LAYER_TITLE_XML_NAME, result.Title);
        result.Abstract = Xml_Helper.GetValueStr(mainNode, C_WMS_LAYER_ABSTRACT_XML_NAME, result.Abstract);
        result.Opaque = Xml_Helper.GetValueBool(mainNode, C_WMS_LAYER_OPAQUE_XML_NAME, result.Opaque).Value;

        XmlNode boundsNode = mainNode.SelectSingleNode(C_BOUNDS_XML_NAME);
        if (boundsNode != null)
            result.Bounds = RestoreMapBoundingBox(boundsNode);

        XmlNode cRSArrayNode = mainNode.SelectSingleNode(C_WMS_LAYER_C_R_S_XML_NAME);
        if (cRSArrayNode != null)
        {
            if (!Xml_Helper.GetValueBool(cRSArrayNode, C_IS_NULL_XML_NAME, false).Value)
            {
                result.CRS = new List<String>();
                foreach (XmlNode cRSNode in cRSArrayNode.SelectNodes(C_ITEM_XML_NAME))
                {
                    // CRS entries are plain text: each item's InnerText is added as is, so an
                    // empty item becomes an empty string rather than being skipped.
                    result.CRS.Add(cRSNode.InnerText);
                }
            }
        }

        XmlNode stylesArrayNode = mainNode.SelectSingleNode(C_WMS_LAYER_STYLES_XML_NAME);
        if (stylesArrayNode != null)
        {
            if (!Xml_Helper.GetValueBool(stylesArrayNode, C_IS_NULL_XML_NAME, false).Value)
            {
                result.Styles = new List<WmsLayerStyle>();
                foreach (XmlNode stylesListNode in stylesArrayNode.SelectNodes(C_ITEM_XML_NAME))
                {
                    result.Styles.Add(RestoreWmsLayerStyle(stylesListNode));
                }
            }
        }
        // Read after the styles list, but the order is irrelevant to the result, since each tag is
        // looked up independently.
        result.SelectedStyleName = Xml_Helper.GetValueStr(mainNode, C_WMS_LAYER_SELECTED_STYLE_NAME_XML_NAME, result.SelectedStyleName);

        return result;
    }

    

    /// <summary>
    /// Resolves a stored region reference against the map objects currently held by
    /// MapHelper.Instance and returns the matching live object, or null when no region has that ID.
    /// Only the ID is used for matching, so the result depends on the map objects being loaded
    /// before this is called.
    /// </summary>
    private static BaseGpsMapObject RestoreBaseGpsMapObject(XmlNode mainNode)
    {
		String name = Xml_Helper.GetValueStr(mainNode, C_REGIONS_NAME_XML_NAME, "");
        // A missing ID tag falls back to -1, so no region matches unless one actually has ID -1.
        int? id = Xml_Helper.GetValueInt(mainNode, C_REGIONS_ID_XML_NAME, -1);
        // FindAll keeps only objects whose ObjectType is Region, and the typed foreach casts each
        // of them to BaseGpsMapObject; the first one whose ID equals the stored value wins.
        foreach (BaseGpsMapObject baseGpsObject in MapHelper.Instance.MapObjects.FindAll(delegate(IBaseGPSObject reg) { return (reg.ObjectType == ObjectType.Region) ? true : false; }))
            if (baseGpsObject.ID == id) 
                return baseGpsObject;
        return null;
    }

    /// <summary>
    /// Public counterpart of the WmsCapabilities Save overload. Unlike the other list readers, it
    /// does not create a new Layers list: items are added to the collection the WmsCapabilities
    /// constructor provides, so a container flagged is_null leaves that collection as constructed
    /// rather than null.
    /// </summary>
    public static WmsCapabilities RestoreWmsCapabilities(XmlNode mainNode)
    {
        WmsCapabilities result = new WmsCapabilities();

        result.Name = Xml_Helper.GetValueStr(mainNode, C_WMS_CAPABILITIES_NAME_XML_NAME, result.Name);
        result.Title = Xml_Helper.GetValueStr(mainNode, C_WMS_CAPABILITIES_TITLE_XML_NAME, result.Title);
        result.Abstract = Xml_Helper.GetValueStr(mainNode, C_WMS_CAPABILITIES_ABSTRACT_XML_NAME, result.Abstract);
        result.Version = Xml_Helper.GetValueStr(mainNode, C_WMS_CAPABILITIES_VERSION_XML_NAME, result.Version);
        result.ImageFormat = Xml_Helper.GetValueStr(mainNode, C_WMS_CAPABILITIES_FORMAT_XML_NAME, result.ImageFormat);
        result.CrsFormat = Xml_Helper.GetValueStr(mainNode, C_WMS_CAPABILITIES_CRS_FORMAT_XML_NAME, result.CrsFormat);

        XmlNode layersArrayNode = mainNode.SelectSingleNode(C_WMS_CAPABILITIES_LAYERS_XML_NAME);
        if (layersArrayNode != null)
        {
            if (!Xml_Helper.GetValueBool(layersArrayNode, C_IS_NULL_XML_NAME, false).Value)
            {
                foreach (XmlNode wmsListNode in layersArrayNode.SelectNodes(C_ITEM_XML_NAME))
                {
                    result.Layers.Add(RestoreWmsLayer(wmsListNode));
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Counterpart of the MapTileMatrixLimits Save overload; missing tags keep the constructor
    /// values of the new object.
    /// </summary>
    private static MapTileMatrixLimits RestoreMapTileMatrixLimits(XmlNode mainNode)
    {
        MapTileMatrixLimits result = new MapTileMatrixLimits();

        result.MinTileRow = Xml_Helper.GetValueInt(mainNode, C_MAP_TILE_MATRIX_LIMITS_MIN_TILE_ROW_XML_NAME, result.MinTileRow).Value;
        result.MaxTileRow = Xml_Helper.GetValueInt(mainNode, C_MAP_TILE_MATRIX_LIMITS_MAX_TILE_ROW_XML_NAME, result.MaxTileRow).Value;
        result.MinTileCol = Xml_Helper.GetValueInt(mainNode, C_MAP_TILE_MATRIX_LIMITS_MIN_TILE_COL_XML_NAME, result.MinTileCol).Value;
        result.MaxTileCol = Xml_Helper.GetValueInt(mainNode, C_MAP_TILE_MATRIX_LIMITS_MAX_TILE_COL_XML_NAME, result.MaxTileCol).Value;

        return result;
    }

    /// <summary>
    /// Rebuilds map options, reversing the profile-relative cache path written by Save and then
    /// reading nested objects only where their elements exist.
    /// </summary>
    private static MapOptions RestoreMapOptions(XmlNode mainNode)
    {
        MapOptions result = new MapOptions();

        result.RootCacheDirectory = Xml_Helper.GetValueStr(mainNode, C_MAP_OPTIONS_ROOT_CACHE_DIRECTORY_XML_NAME, result.RootCacheDirectory);
        if (result.RootCacheDirectory.StartsWith("\\"))
            result.RootCacheDirectory = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + result.RootCacheDirectory;
        result.ExpireTilesDays = Xml_Helper.GetValueInt(mainNode, C_MAP_OPTIONS_EXPIRE_TILES_DAYS_XML_NAME, result.ExpireTilesDays).Value;
        result.InShortList = Xml_Helper.GetValueBool(mainNode, C_MAP_OPTIONS_IN_SHORT_LIST_XML_NAME, result.InShortList).Value;
        // Enum fields are read as integers and cast directly; C# allows any integer in such a
        // cast, so a number without a named member is kept as that raw value.
        result.TileSource = (TileSourceEnum)Xml_Helper.GetValueInt(mainNode, C_MAP_OPTIONS_TILE_SOURCE_XML_NAME, (Int32)result.TileSource).Value;
        result.Title = Xml_Helper.GetValueStr(mainNode, C_MAP_OPTIONS_TITLE_XML_NAME, result.Title);
        result.CustomMapURL = Xml_Helper.GetValueStr(mainNode, C_MAP_OPTIONS_CUSTOM_MAP_U_R_L_XML_NAME, result.CustomMapURL);
        result.CustomMapName = Xml_Helper.GetValueStr(mainNode, C_MAP_OPTIONS_CUSTOM_MAP_NAME_XML_NAME, result.CustomMapName);
        result.CustomMapCacheDirectory = Xml_Helper.GetValueStr(mainNode, C_MAP_OPTIONS_CUSTOM_MAP_CACHE_DIRECTORY_XML_NAME, result.CustomMapCacheDirectory);
        result.OfflineMapName = Xml_Helper.GetValueStr(mainNode, C_MAP_OPTIONS_OFFLINE_MAP_NAME_XML_NAME, result.OfflineMapName);
        result.Key = Xml_Helper.GetValueStr(mainNode, C_MAP_OPTIONS_KEY_XML_NAME, result.Key);
        result.WorldBackgroundMaxLevel = Xml_Helper.GetValueInt(mainNode, C_MAP_OPTIONS_WORLD_BACKGROUND_MAX_LEVEL_XML_NAME, result.WorldBackgroundMaxLevel).Value;
        result.TileOperability = (TileOperabilityEnum)Xml_Helper.GetValueInt(mainNode, C_MAP_OPTIONS_TILE_OPERABILITY_XML_NAME, (Int32)result.TileOperability).Value;

        // Each nested object replaces the constructor's value only when its element exists; the
        // lookup tags must match the ones the writer uses, as noted at the constants.
        XmlNode wmtsNode = mainNode.SelectSingleNode(C_MAP_OPTIONS_WMTS_PARAMETERS_XML_NAME);
        if (wmtsNode!= null)
            result.WmtsParameters = RestoreMapWmtsParameters(wmtsNode);

        XmlNode wmsNode = mainNode.SelectSingleNode(C_MAP_OPTIONS_WMS_PARAMETERS_XML_NAME);
        if (wmsNode != null)
            result.WmsParameters = RestoreWmsCapabilities(wmsNode);

        XmlNode boundingBoxNode = mainNode.SelectSingleNode(C_MAP_OPTIONS_BOUNDING_BOX_XML_NAME);
        if (boundingBoxNode != null)
            result.BoundingBox = RestoreMapBoundingBox(boundingBoxNode);

        // Tile matrix limits follow the shared list rules: no element or is_null keeps the
        // constructor value, and otherwise a new list holds one entry per item in document order.
        XmlNode tileMatrixLimitsSetNode = mainNode.SelectSingleNode(C_MAP_OPTIONS_TILE_MATRIX_LIMITS_SET_XML_NAME);
        if (tileMatrixLimitsSetNode != null)
        {
            if (!Xml_Helper.GetValueBool(tileMatrixLimitsSetNode, C_IS_NULL_XML_NAME, false).Value)
            {
                result.TileMatrixLimitsSet = new List<MapTileMatrixLimits>();
                foreach (XmlNode tileMatrixLimitNode in tileMatrixLimitsSetNode.SelectNodes(C_ITEM_XML_NAME))
                {
                    result.TileMatrixLimitsSet.Add(RestoreMapTileMatrixLimits(tileMatrixLimitNode));
                }
            }
        }

        return result;
    }
    #endregion
}
