using GALVETIX.Map.Wpf.Properties;

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    /// <summary>
    /// Сlass for binding to key &quot;txtCancel&quot; of resoruces.
    /// </summary>
    public class txtCancel : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtCancel class.
        /// </summary>
        public txtCancel()
        {
            // Every subclass only fixes ResourceKey. The key serves both as the binding path on
            // Resources.Instance and as the name passed to ResourceManager.GetString, so it must
            // match the resource entry exactly, including case. A mistyped key causes no build
            // error: the text stays empty, the binding fails with only a trace message, and Value
            // returns null.
            ResourceKey = "txtCancel";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtRequestMapTileColon&quot; of resoruces.
    /// </summary>
    public class txtRequestMapTileColon : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtRequestMapTileColon class.
        /// </summary>
        public txtRequestMapTileColon()
        {
            // The key string is independent of the class name. Renaming this class does not rename
            // the resource entry, and renaming the entry requires changing this string as well.
            ResourceKey = "txtRequestMapTileColon";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtThunderforestAPIKeysColon&quot; of resoruces.
    /// </summary>
    public class txtThunderforestAPIKeysColon : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtThunderforestAPIKeysColon class.
        /// </summary>
        public txtThunderforestAPIKeysColon()
        {
            ResourceKey = "txtThunderforestAPIKeysColon";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtBaiduAPIKeysColon&quot; of resoruces.
    /// </summary>
    public class txtBaiduAPIKeysColon : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtBaiduAPIKeysColon class.
        /// </summary>
        public txtBaiduAPIKeysColon()
        {
            ResourceKey = "txtBaiduAPIKeysColon";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtGoogleAPIKeysColon&quot; of resoruces.
    /// </summary>
    public class txtGoogleAPIKeysColon : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtGoogleAPIKeysColon class.
        /// </summary>
        public txtGoogleAPIKeysColon()
        {
            ResourceKey = "txtGoogleAPIKeysColon";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtYandexAPIKeysColon&quot; of resoruces.
    /// </summary>
    public class txtYandexAPIKeysColon : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtYandexAPIKeysColon class.
        /// </summary>
        public txtYandexAPIKeysColon()
        {
            ResourceKey = "txtYandexAPIKeysColon";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtBingMapsKeysColon&quot; of resoruces.
    /// </summary>
    public class txtBingMapsKeysColon : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtBingMapsKeysColon class.
        /// </summary>
        public txtBingMapsKeysColon()
        {
            ResourceKey = "txtBingMapsKeysColon";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txt_days&quot; of resoruces.
    /// </summary>
    public class txt_days : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txt_days class.
        /// </summary>
        public txt_days()
        {
            // This key is all lower case after the prefix, unlike its neighbours. It must stay
            // exactly as spelled in the resources for both lookups to succeed.
            ResourceKey = "txt_days";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtMapConfiguration&quot; of resoruces.
    /// </summary>
    public class txtMapConfiguration : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtMapConfiguration class.
        /// </summary>
        public txtMapConfiguration()
        {
            ResourceKey = "txtMapConfiguration";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txt_Test&quot; of resoruces.
    /// </summary>
    public class txt_Test : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txt_Test class.
        /// </summary>
        public txt_Test()
        {
            // The class name and key are kept identical. Markup that uses this tag depends on the
            // resource entry of the same name existing.
            ResourceKey = "txt_Test";
        }
    }
    #region VConBulkLoaderW.xaml
    /// <summary>
    /// Сlass for binding to key &quot;txtBulkLoad_ButtonClose&quot; of resoruces.
    /// </summary>
    public class txtBulkLoad_ButtonClose : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtBulkLoad_ButtonClose class.
        /// </summary>
        public txtBulkLoad_ButtonClose()
        {
            // The surrounding region names only group keys by screen. The lookup uses the full key
            // string alone, so moving a class between regions changes nothing at run time.
            ResourceKey = "txtBulkLoad_ButtonClose";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtBulkLoad_ButtonStart&quot; of resoruces.
    /// </summary>
    public class txtBulkLoad_ButtonStart : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtBulkLoad_ButtonStart class.
        /// </summary>
        public txtBulkLoad_ButtonStart()
        {
            ResourceKey = "txtBulkLoad_ButtonStart";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtBulkLoad_ButtonStop&quot; of resoruces.
    /// </summary>
    public class txtBulkLoad_ButtonStop : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtBulkLoad_ButtonStop class.
        /// </summary>
        public txtBulkLoad_ButtonStop()
        {
            ResourceKey = "txtBulkLoad_ButtonStop";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtBulkLoad_ExpireTilesDays&quot; of resoruces.
    /// </summary>
    public class txtBulkLoad_ExpireTilesDays : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtBulkLoad_ExpireTilesDays class.
        /// </summary>
        public txtBulkLoad_ExpireTilesDays()
        {
            // The key must stay identical to the entry in the resource file. Changing one without
            // the other leaves the caption blank with no error.
            ResourceKey = "txtBulkLoad_ExpireTilesDays";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtBulkLoad_Progress&quot; of resoruces.
    /// </summary>
    public class txtBulkLoad_Progress : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtBulkLoad_Progress class.
        /// </summary>
        public txtBulkLoad_Progress()
        {
            ResourceKey = "txtBulkLoad_Progress";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtBulkLoad_RedownloadAllTiles&quot; of resoruces.
    /// </summary>
    public class txtBulkLoad_RedownloadAllTiles : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtBulkLoad_RedownloadAllTiles class.
        /// </summary>
        public txtBulkLoad_RedownloadAllTiles()
        {
            ResourceKey = "txtBulkLoad_RedownloadAllTiles";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtBulkLoad_Region&quot; of resoruces.
    /// </summary>
    public class txtBulkLoad_Region : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtBulkLoad_Region class.
        /// </summary>
        public txtBulkLoad_Region()
        {
            ResourceKey = "txtBulkLoad_Region";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtBulkLoad_ReportText&quot; of resoruces.
    /// </summary>
    public class txtBulkLoad_ReportText : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtBulkLoad_ReportText class.
        /// </summary>
        public txtBulkLoad_ReportText()
        {
            ResourceKey = "txtBulkLoad_ReportText";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtBulkLoad_ShowPreview&quot; of resoruces.
    /// </summary>
    public class txtBulkLoad_ShowPreview : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtBulkLoad_ShowPreview class.
        /// </summary>
        public txtBulkLoad_ShowPreview()
        {
            ResourceKey = "txtBulkLoad_ShowPreview";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtBulkLoad_ShowProgress&quot; of resoruces.
    /// </summary>
    public class txtBulkLoad_ShowProgress : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtBulkLoad_ShowProgress class.
        /// </summary>
        public txtBulkLoad_ShowProgress()
        {
            ResourceKey = "txtBulkLoad_ShowProgress";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtBulkLoad_StopDownloading&quot; of resoruces.
    /// </summary>
    public class txtBulkLoad_StopDownloading : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtBulkLoad_StopDownloading class.
        /// </summary>
        public txtBulkLoad_StopDownloading()
        {
            ResourceKey = "txtBulkLoad_StopDownloading";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtBulkLoad_Title&quot; of resoruces.
    /// </summary>
    public class txtBulkLoad_Title : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtBulkLoad_Title class.
        /// </summary>
        public txtBulkLoad_Title()
        {
            ResourceKey = "txtBulkLoad_Title";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtBulkLoad_Zoom&quot; of resoruces.
    /// </summary>
    public class txtBulkLoad_Zoom : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtBulkLoad_Zoom class.
        /// </summary>
        public txtBulkLoad_Zoom()
        {
            ResourceKey = "txtBulkLoad_Zoom";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtDownloadProcessAlreadyRunning&quot; of resoruces.
    /// </summary>
    public class txtDownloadProcessAlreadyRunning : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtDownloadProcessAlreadyRunning class.
        /// </summary>
        public txtDownloadProcessAlreadyRunning()
        {
            ResourceKey = "txtDownloadProcessAlreadyRunning";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtOfflineMapDoesNotSupportDownloading&quot; of resoruces.
    /// </summary>
    public class txtOfflineMapDoesNotSupportDownloading : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtOfflineMapDoesNotSupportDownloading class.
        /// </summary>
        public txtOfflineMapDoesNotSupportDownloading()
        {
            ResourceKey = "txtOfflineMapDoesNotSupportDownloading";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtIllegalSymbilsInFolderName_VVV&quot; of resoruces.
    /// </summary>
    public class txtIllegalSymbilsInFolderName_VVV : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtIllegalSymbilsInFolderName_VVV class.
        /// </summary>
        public txtIllegalSymbilsInFolderName_VVV()
        {
            // The spelling and the _VVV suffix are part of the resource name. Correcting them here
            // alone would break the lookup.
            ResourceKey = "txtIllegalSymbilsInFolderName_VVV";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtTooLongDirectoryName&quot; of resoruces.
    /// </summary>
    public class txtTooLongDirectoryName : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtTooLongDirectoryName class.
        /// </summary>
        public txtTooLongDirectoryName()
        {
            ResourceKey = "txtTooLongDirectoryName";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtCannotCreateDirectory&quot; of resoruces.
    /// </summary>
    public class txtCannotCreateDirectory : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtCannotCreateDirectory class.
        /// </summary>
        public txtCannotCreateDirectory()
        {
            ResourceKey = "txtCannotCreateDirectory";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtBulkLoad_Failed&quot; of resoruces.
    /// </summary>
    public class txtBulkLoad_Failed : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtBulkLoad_Failed class.
        /// </summary>
        public txtBulkLoad_Failed()
        {
            ResourceKey = "txtBulkLoad_Failed";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtBulkLoad_InLocalCache&quot; of resoruces.
    /// </summary>
    public class txtBulkLoad_InLocalCache : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtBulkLoad_InLocalCache class.
        /// </summary>
        public txtBulkLoad_InLocalCache()
        {
            ResourceKey = "txtBulkLoad_InLocalCache";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtBulkLoad_LoadedFromWeb&quot; of resoruces.
    /// </summary>
    public class txtBulkLoad_LoadedFromWeb : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtBulkLoad_LoadedFromWeb class.
        /// </summary>
        public txtBulkLoad_LoadedFromWeb()
        {
            ResourceKey = "txtBulkLoad_LoadedFromWeb";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtBulkLoad_LoadedLevel&quot; of resoruces.
    /// </summary>
    public class txtBulkLoad_LoadedLevel : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtBulkLoad_LoadedLevel class.
        /// </summary>
        public txtBulkLoad_LoadedLevel()
        {
            ResourceKey = "txtBulkLoad_LoadedLevel";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtBulkLoad_Status&quot; of resoruces.
    /// </summary>
    public class txtBulkLoad_Status : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtBulkLoad_Status class.
        /// </summary>
        public txtBulkLoad_Status()
        {
            ResourceKey = "txtBulkLoad_Status";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtBulkLoad_TilesToDownload&quot; of resoruces.
    /// </summary>
    public class txtBulkLoad_TilesToDownload : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtBulkLoad_TilesToDownload class.
        /// </summary>
        public txtBulkLoad_TilesToDownload()
        {
            ResourceKey = "txtBulkLoad_TilesToDownload";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtBulkLoad_UpdatedFromWeb&quot; of resoruces.
    /// </summary>
    public class txtBulkLoad_UpdatedFromWeb : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtBulkLoad_UpdatedFromWeb class.
        /// </summary>
        public txtBulkLoad_UpdatedFromWeb()
        {
            ResourceKey = "txtBulkLoad_UpdatedFromWeb";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtBulkLoad_ZoomLevel&quot; of resoruces.
    /// </summary>
    public class txtBulkLoad_ZoomLevel : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtBulkLoad_ZoomLevel class.
        /// </summary>
        public txtBulkLoad_ZoomLevel()
        {
            ResourceKey = "txtBulkLoad_ZoomLevel";
        }
    }
    #endregion VConBulkLoaderW.xaml
    #region VConVoiceRecordW.xaml
    /// <summary>
    /// Сlass for binding to key &quot;txtVR_CallTypes&quot; of resoruces.
    /// </summary>
    public class txtVR_CallTypes : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_CallTypes class.
        /// </summary>
        public txtVR_CallTypes()
        {
            ResourceKey = "txtVR_CallTypes";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_COLUMN_Date&quot; of resoruces.
    /// </summary>
    public class txtVR_COLUMN_Date : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_COLUMN_Date class.
        /// </summary>
        public txtVR_COLUMN_Date()
        {
            ResourceKey = "txtVR_COLUMN_Date";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_COLUMN_Details&quot; of resoruces.
    /// </summary>
    public class txtVR_COLUMN_Details : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_COLUMN_Details class.
        /// </summary>
        public txtVR_COLUMN_Details()
        {
            ResourceKey = "txtVR_COLUMN_Details";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_COLUMN_Dispatchers&quot; of resoruces.
    /// </summary>
    public class txtVR_COLUMN_Dispatchers : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_COLUMN_Dispatchers class.
        /// </summary>
        public txtVR_COLUMN_Dispatchers()
        {
            ResourceKey = "txtVR_COLUMN_Dispatchers";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_COLUMN_GroupName&quot; of resoruces.
    /// </summary>
    public class txtVR_COLUMN_GroupName : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_COLUMN_GroupName class.
        /// </summary>
        public txtVR_COLUMN_GroupName()
        {
            ResourceKey = "txtVR_COLUMN_GroupName";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_COLUMN_LogicalGroupName&quot; of resoruces.
    /// </summary>
    public class txtVR_COLUMN_LogicalGroupName : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_COLUMN_LogicalGroupName class.
        /// </summary>
        public txtVR_COLUMN_LogicalGroupName()
        {
            ResourceKey = "txtVR_COLUMN_LogicalGroupName";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_COLUMN_Members&quot; of resoruces.
    /// </summary>
    public class txtVR_COLUMN_Members : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_COLUMN_Members class.
        /// </summary>
        public txtVR_COLUMN_Members()
        {
            ResourceKey = "txtVR_COLUMN_Members";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_COLUMN_Message&quot; of resoruces.
    /// </summary>
    public class txtVR_COLUMN_Message : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_COLUMN_Message class.
        /// </summary>
        public txtVR_COLUMN_Message()
        {
            ResourceKey = "txtVR_COLUMN_Message";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_COLUMN_Note&quot; of resoruces.
    /// </summary>
    public class txtVR_COLUMN_Note : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_COLUMN_Note class.
        /// </summary>
        public txtVR_COLUMN_Note()
        {
            ResourceKey = "txtVR_COLUMN_Note";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_COLUMN_RadioSystem&quot; of resoruces.
    /// </summary>
    public class txtVR_COLUMN_RadioSystem : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_COLUMN_RadioSystem class.
        /// </summary>
        public txtVR_COLUMN_RadioSystem()
        {
            ResourceKey = "txtVR_COLUMN_RadioSystem";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_COLUMN_Recipient&quot; of resoruces.
    /// </summary>
    public class txtVR_COLUMN_Recipient : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_COLUMN_Recipient class.
        /// </summary>
        public txtVR_COLUMN_Recipient()
        {
            ResourceKey = "txtVR_COLUMN_Recipient";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_COLUMN_Sender&quot; of resoruces.
    /// </summary>
    public class txtVR_COLUMN_Sender : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_COLUMN_Sender class.
        /// </summary>
        public txtVR_COLUMN_Sender()
        {
            ResourceKey = "txtVR_COLUMN_Sender";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_COLUMN_System&quot; of resoruces.
    /// </summary>
    public class txtVR_COLUMN_System : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_COLUMN_System class.
        /// </summary>
        public txtVR_COLUMN_System()
        {
            ResourceKey = "txtVR_COLUMN_System";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_COLUMN_Type&quot; of resoruces.
    /// </summary>
    public class txtVR_COLUMN_Type : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_COLUMN_Type class.
        /// </summary>
        public txtVR_COLUMN_Type()
        {
            ResourceKey = "txtVR_COLUMN_Type";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_DataNotAvailable&quot; of resoruces.
    /// </summary>
    public class txtVR_DataNotAvailable : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_DataNotAvailable class.
        /// </summary>
        public txtVR_DataNotAvailable()
        {
            ResourceKey = "txtVR_DataNotAvailable";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_ENUM_BroadcastCall&quot; of resoruces.
    /// </summary>
    public class txtVR_ENUM_BroadcastCall : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_ENUM_BroadcastCall class.
        /// </summary>
        public txtVR_ENUM_BroadcastCall()
        {
            ResourceKey = "txtVR_ENUM_BroadcastCall";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_ENUM_EmergencyCall&quot; of resoruces.
    /// </summary>
    public class txtVR_ENUM_EmergencyCall : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_ENUM_EmergencyCall class.
        /// </summary>
        public txtVR_ENUM_EmergencyCall()
        {
            ResourceKey = "txtVR_ENUM_EmergencyCall";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_ENUM_FixedInterval&quot; of resoruces.
    /// </summary>
    public class txtVR_ENUM_FixedInterval : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_ENUM_FixedInterval class.
        /// </summary>
        public txtVR_ENUM_FixedInterval()
        {
            ResourceKey = "txtVR_ENUM_FixedInterval";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_ENUM_GroupCall&quot; of resoruces.
    /// </summary>
    public class txtVR_ENUM_GroupCall : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_ENUM_GroupCall class.
        /// </summary>
        public txtVR_ENUM_GroupCall()
        {
            ResourceKey = "txtVR_ENUM_GroupCall";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_ENUM_IntercomCall&quot; of resoruces.
    /// </summary>
    public class txtVR_ENUM_IntercomCall : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_ENUM_IntercomCall class.
        /// </summary>
        public txtVR_ENUM_IntercomCall()
        {
            ResourceKey = "txtVR_ENUM_IntercomCall";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_ENUM_Last24Hours&quot; of resoruces.
    /// </summary>
    public class txtVR_ENUM_Last24Hours : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_ENUM_Last24Hours class.
        /// </summary>
        public txtVR_ENUM_Last24Hours()
        {
            ResourceKey = "txtVR_ENUM_Last24Hours";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_ENUM_Last30Days&quot; of resoruces.
    /// </summary>
    public class txtVR_ENUM_Last30Days : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_ENUM_Last30Days class.
        /// </summary>
        public txtVR_ENUM_Last30Days()
        {
            ResourceKey = "txtVR_ENUM_Last30Days";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_ENUM_Last4Hours&quot; of resoruces.
    /// </summary>
    public class txtVR_ENUM_Last4Hours : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_ENUM_Last4Hours class.
        /// </summary>
        public txtVR_ENUM_Last4Hours()
        {
            ResourceKey = "txtVR_ENUM_Last4Hours";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_ENUM_Last7Days&quot; of resoruces.
    /// </summary>
    public class txtVR_ENUM_Last7Days : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_ENUM_Last7Days class.
        /// </summary>
        public txtVR_ENUM_Last7Days()
        {
            ResourceKey = "txtVR_ENUM_Last7Days";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_ENUM_LastHour&quot; of resoruces.
    /// </summary>
    public class txtVR_ENUM_LastHour : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_ENUM_LastHour class.
        /// </summary>
        public txtVR_ENUM_LastHour()
        {
            ResourceKey = "txtVR_ENUM_LastHour";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_ENUM_PhoneCall&quot; of resoruces.
    /// </summary>
    public class txtVR_ENUM_PhoneCall : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_ENUM_PhoneCall class.
        /// </summary>
        public txtVR_ENUM_PhoneCall()
        {
            ResourceKey = "txtVR_ENUM_PhoneCall";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_ENUM_PredefinedValues&quot; of resoruces.
    /// </summary>
    public class txtVR_ENUM_PredefinedValues : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_ENUM_PredefinedValues class.
        /// </summary>
        public txtVR_ENUM_PredefinedValues()
        {
            ResourceKey = "txtVR_ENUM_PredefinedValues";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_ENUM_PreviousMounth&quot; of resoruces.
    /// </summary>
    public class txtVR_ENUM_PreviousMounth : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_ENUM_PreviousMounth class.
        /// </summary>
        public txtVR_ENUM_PreviousMounth()
        {
            // "Mounth" is the spelling of the resource entry. Any change must be made here and in
            // the resource file together.
            ResourceKey = "txtVR_ENUM_PreviousMounth";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_ENUM_PreviousWeek&quot; of resoruces.
    /// </summary>
    public class txtVR_ENUM_PreviousWeek : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_ENUM_PreviousWeek class.
        /// </summary>
        public txtVR_ENUM_PreviousWeek()
        {
            ResourceKey = "txtVR_ENUM_PreviousWeek";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_ENUM_PreviousYear&quot; of resoruces.
    /// </summary>
    public class txtVR_ENUM_PreviousYear : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_ENUM_PreviousYear class.
        /// </summary>
        public txtVR_ENUM_PreviousYear()
        {
            ResourceKey = "txtVR_ENUM_PreviousYear";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_ENUM_PrivateCall&quot; of resoruces.
    /// </summary>
    public class txtVR_ENUM_PrivateCall : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_ENUM_PrivateCall class.
        /// </summary>
        public txtVR_ENUM_PrivateCall()
        {
            ResourceKey = "txtVR_ENUM_PrivateCall";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_ENUM_RemoteMonitor&quot; of resoruces.
    /// </summary>
    public class txtVR_ENUM_RemoteMonitor : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_ENUM_RemoteMonitor class.
        /// </summary>
        public txtVR_ENUM_RemoteMonitor()
        {
            ResourceKey = "txtVR_ENUM_RemoteMonitor";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_ENUM_Since&quot; of resoruces.
    /// </summary>
    public class txtVR_ENUM_Since : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_ENUM_Since class.
        /// </summary>
        public txtVR_ENUM_Since()
        {
            ResourceKey = "txtVR_ENUM_Since";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_ENUM_ThisMounth&quot; of resoruces.
    /// </summary>
    public class txtVR_ENUM_ThisMounth : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_ENUM_ThisMounth class.
        /// </summary>
        public txtVR_ENUM_ThisMounth()
        {
            // This uses the same "Mounth" spelling as the PreviousMounth key, and the same rule
            // applies: change it only together with the resource entry.
            ResourceKey = "txtVR_ENUM_ThisMounth";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_ENUM_ThisWeek&quot; of resoruces.
    /// </summary>
    public class txtVR_ENUM_ThisWeek : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_ENUM_ThisWeek class.
        /// </summary>
        public txtVR_ENUM_ThisWeek()
        {
            ResourceKey = "txtVR_ENUM_ThisWeek";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_ENUM_ThisYear&quot; of resoruces.
    /// </summary>
    public class txtVR_ENUM_ThisYear : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_ENUM_ThisYear class.
        /// </summary>
        public txtVR_ENUM_ThisYear()
        {
            ResourceKey = "txtVR_ENUM_ThisYear";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_ENUM_Today&quot; of resoruces.
    /// </summary>
    public class txtVR_ENUM_Today : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_ENUM_Today class.
        /// </summary>
        public txtVR_ENUM_Today()
        {
            ResourceKey = "txtVR_ENUM_Today";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_ENUM_Yesterday&quot; of resoruces.
    /// </summary>
    public class txtVR_ENUM_Yesterday : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_ENUM_Yesterday class.
        /// </summary>
        public txtVR_ENUM_Yesterday()
        {
            ResourceKey = "txtVR_ENUM_Yesterday";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_FilterByDateHigh&quot; of resoruces.
    /// </summary>
    public class txtVR_FilterByDateHigh : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_FilterByDateHigh class.
        /// </summary>
        public txtVR_FilterByDateHigh()
        {
            ResourceKey = "txtVR_FilterByDateHigh";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_FilterByObjectsHigh&quot; of resoruces.
    /// </summary>
    public class txtVR_FilterByObjectsHigh : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_FilterByObjectsHigh class.
        /// </summary>
        public txtVR_FilterByObjectsHigh()
        {
            ResourceKey = "txtVR_FilterByObjectsHigh";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_From&quot; of resoruces.
    /// </summary>
    public class txtVR_From : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_From class.
        /// </summary>
        public txtVR_From()
        {
            ResourceKey = "txtVR_From";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_Groups&quot; of resoruces.
    /// </summary>
    public class txtVR_Groups : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_Groups class.
        /// </summary>
        public txtVR_Groups()
        {
            ResourceKey = "txtVR_Groups";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_HideEmptyAudio&quot; of resoruces.
    /// </summary>
    public class txtVR_HideEmptyAudio : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_HideEmptyAudio class.
        /// </summary>
        public txtVR_HideEmptyAudio()
        {
            ResourceKey = "txtVR_HideEmptyAudio";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_Information&quot; of resoruces.
    /// </summary>
    public class txtVR_Information : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_Information class.
        /// </summary>
        public txtVR_Information()
        {
            ResourceKey = "txtVR_Information";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_INFO_DownloadCanceled&quot; of resoruces.
    /// </summary>
    public class txtVR_INFO_DownloadCanceled : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_INFO_DownloadCanceled class.
        /// </summary>
        public txtVR_INFO_DownloadCanceled()
        {
            ResourceKey = "txtVR_INFO_DownloadCanceled";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_INFO_DownloadFileResult&quot; of resoruces.
    /// </summary>
    public class txtVR_INFO_DownloadFileResult : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_INFO_DownloadFileResult class.
        /// </summary>
        public txtVR_INFO_DownloadFileResult()
        {
            ResourceKey = "txtVR_INFO_DownloadFileResult";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_INFO_DownloadFinishedError&quot; of resoruces.
    /// </summary>
    public class txtVR_INFO_DownloadFinishedError : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_INFO_DownloadFinishedError class.
        /// </summary>
        public txtVR_INFO_DownloadFinishedError()
        {
            ResourceKey = "txtVR_INFO_DownloadFinishedError";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_INFO_DownloadFinishedSuccess&quot; of resoruces.
    /// </summary>
    public class txtVR_INFO_DownloadFinishedSuccess : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_INFO_DownloadFinishedSuccess class.
        /// </summary>
        public txtVR_INFO_DownloadFinishedSuccess()
        {
            ResourceKey = "txtVR_INFO_DownloadFinishedSuccess";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_INFO_TaskDownloadFiles&quot; of resoruces.
    /// </summary>
    public class txtVR_INFO_TaskDownloadFiles : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_INFO_TaskDownloadFiles class.
        /// </summary>
        public txtVR_INFO_TaskDownloadFiles()
        {
            ResourceKey = "txtVR_INFO_TaskDownloadFiles";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_Members&quot; of resoruces.
    /// </summary>
    public class txtVR_Members : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_Members class.
        /// </summary>
        public txtVR_Members()
        {
            ResourceKey = "txtVR_Members";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_MembersColon&quot; of resoruces.
    /// </summary>
    public class txtVR_MembersColon : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_MembersColon class.
        /// </summary>
        public txtVR_MembersColon()
        {
            ResourceKey = "txtVR_MembersColon";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_MENU_Save&quot; of resoruces.
    /// </summary>
    public class txtVR_MENU_Save : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_MENU_Save class.
        /// </summary>
        public txtVR_MENU_Save()
        {
            ResourceKey = "txtVR_MENU_Save";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_MENU_SaveInOneFile&quot; of resoruces.
    /// </summary>
    public class txtVR_MENU_SaveInOneFile : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_MENU_SaveInOneFile class.
        /// </summary>
        public txtVR_MENU_SaveInOneFile()
        {
            ResourceKey = "txtVR_MENU_SaveInOneFile";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_MESS_NoDataAvailableForReport&quot; of resoruces.
    /// </summary>
    public class txtVR_MESS_NoDataAvailableForReport : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_MESS_NoDataAvailableForReport class.
        /// </summary>
        public txtVR_MESS_NoDataAvailableForReport()
        {
            ResourceKey = "txtVR_MESS_NoDataAvailableForReport";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_MESS_NoDataForDisplayDot&quot; of resoruces.
    /// </summary>
    public class txtVR_MESS_NoDataForDisplayDot : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_MESS_NoDataForDisplayDot class.
        /// </summary>
        public txtVR_MESS_NoDataForDisplayDot()
        {
            ResourceKey = "txtVR_MESS_NoDataForDisplayDot";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_Reset&quot; of resoruces.
    /// </summary>
    public class txtVR_Reset : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_Reset class.
        /// </summary>
        public txtVR_Reset()
        {
            ResourceKey = "txtVR_Reset";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txt_Search&quot; of resoruces.
    /// </summary>
    public class txt_Search : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txt_Search class.
        /// </summary>
        public txt_Search()
        {
            // This key has no txtVR_ prefix even though it sits in this region. It is looked up
            // under exactly this name, and the entry may be shared with other screens.
            ResourceKey = "txt_Search";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_Systems&quot; of resoruces.
    /// </summary>
    public class txtVR_Systems : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_Systems class.
        /// </summary>
        public txtVR_Systems()
        {
            ResourceKey = "txtVR_Systems";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_To&quot; of resoruces.
    /// </summary>
    public class txtVR_To : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_To class.
        /// </summary>
        public txtVR_To()
        {
            ResourceKey = "txtVR_To";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_TT_AllowGrouping&quot; of resoruces.
    /// </summary>
    public class txtVR_TT_AllowGrouping : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_TT_AllowGrouping class.
        /// </summary>
        public txtVR_TT_AllowGrouping()
        {
            ResourceKey = "txtVR_TT_AllowGrouping";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_TT_DefaultView&quot; of resoruces.
    /// </summary>
    public class txtVR_TT_DefaultView : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_TT_DefaultView class.
        /// </summary>
        public txtVR_TT_DefaultView()
        {
            ResourceKey = "txtVR_TT_DefaultView";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_TT_Play&quot; of resoruces.
    /// </summary>
    public class txtVR_TT_Play : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_TT_Play class.
        /// </summary>
        public txtVR_TT_Play()
        {
            ResourceKey = "txtVR_TT_Play";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_TT_Print&quot; of resoruces.
    /// </summary>
    public class txtVR_TT_Print : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_TT_Print class.
        /// </summary>
        public txtVR_TT_Print()
        {
            ResourceKey = "txtVR_TT_Print";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_TT_Save&quot; of resoruces.
    /// </summary>
    public class txtVR_TT_Save : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_TT_Save class.
        /// </summary>
        public txtVR_TT_Save()
        {
            ResourceKey = "txtVR_TT_Save";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txt_TT_Calendar&quot; of resoruces.
    /// </summary>
    public class txt_TT_Calendar : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txt_TT_Calendar class.
        /// </summary>
        public txt_TT_Calendar()
        {
            // This key also lacks the txtVR_ prefix. Adding the prefix here would point the
            // binding at a different entry.
            ResourceKey = "txt_TT_Calendar";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_All&quot; of resoruces.
    /// </summary>
    public class txtVR_All : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_All class.
        /// </summary>
        public txtVR_All()
        {
            ResourceKey = "txtVR_All";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_Administrator&quot; of resoruces.
    /// </summary>
    public class txtVR_Administrator : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_Administrator class.
        /// </summary>
        public txtVR_Administrator()
        {
            ResourceKey = "txtVR_Administrator";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_DropColumns&quot; of resoruces.
    /// </summary>
    public class txtVR_DropColumns : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_DropColumns class.
        /// </summary>
        public txtVR_DropColumns()
        {
            ResourceKey = "txtVR_DropColumns";
        }
    }
    #endregion VConVoiceRecordW.xaml
    #region VExclamationW.xaml
    /// <summary>
    /// Сlass for binding to key &quot;txtStop&quot; of resoruces.
    /// </summary>
    public class txtStop : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtStop class.
        /// </summary>
        public txtStop()
        {
            // Keys without a screen prefix are found by their exact name, whichever region they
            // are listed under.
            ResourceKey = "txtStop";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtTryReconnect&quot; of resoruces.
    /// </summary>
    public class txtTryReconnect : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtTryReconnect class.
        /// </summary>
        public txtTryReconnect()
        {
            ResourceKey = "txtTryReconnect";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_Error_InvalidDate&quot; of resoruces.
    /// </summary>
    public class txtVR_Error_InvalidDate : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_Error_InvalidDate class.
        /// </summary>
        public txtVR_Error_InvalidDate()
        {
            // This key keeps its txtVR_ prefix although it is listed under VExclamationW.xaml.
            // Only the string matters for the lookup.
            ResourceKey = "txtVR_Error_InvalidDate";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtVR_RowsCount&quot; of resoruces.
    /// </summary>
    public class txtVR_RowsCount : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtVR_RowsCount class.
        /// </summary>
        public txtVR_RowsCount()
        {
            // As with the key above, the prefix is part of the name and must not be dropped when
            // moving the class between regions.
            ResourceKey = "txtVR_RowsCount";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtEx_DownloadingError&quot; of resoruces.
    /// </summary>
    public class txtEx_DownloadingError : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtEx_DownloadingError class.
        /// </summary>
        public txtEx_DownloadingError()
        {
            ResourceKey = "txtEx_DownloadingError";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtEx_ErrorTit&quot; of resoruces.
    /// </summary>
    public class txtEx_ErrorTit : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtEx_ErrorTit class.
        /// </summary>
        public txtEx_ErrorTit()
        {
            // "Tit" is part of the resource name as it stands. The binding path and the
            // ResourceManager lookup both need this exact form.
            ResourceKey = "txtEx_ErrorTit";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtEx_InformationTit&quot; of resoruces.
    /// </summary>
    public class txtEx_InformationTit : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtEx_InformationTit class.
        /// </summary>
        public txtEx_InformationTit()
        {
            ResourceKey = "txtEx_InformationTit";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtEx_InvalidQuery&quot; of resoruces.
    /// </summary>
    public class txtEx_InvalidQuery : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtEx_InvalidQuery class.
        /// </summary>
        public txtEx_InvalidQuery()
        {
            ResourceKey = "txtEx_InvalidQuery";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtEx_PlayingFileError&quot; of resoruces.
    /// </summary>
    public class txtEx_PlayingFileError : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtEx_PlayingFileError class.
        /// </summary>
        public txtEx_PlayingFileError()
        {
            ResourceKey = "txtEx_PlayingFileError";
        }
    }

    /// <summary>
    /// Сlass for binding to key &quot;txtEx_QuestionTit&quot; of resoruces.
    /// </summary>
    public class txtEx_QuestionTit : ResourcesBindingExtension
    {
        /// <summary>
        /// Initializes a new instance of the txtEx_QuestionTit class.
        /// </summary>
        public txtEx_QuestionTit()
        {
            ResourceKey = "txtEx_QuestionTit";
        }
    }
    #endregion VExclamationW.xaml
}
