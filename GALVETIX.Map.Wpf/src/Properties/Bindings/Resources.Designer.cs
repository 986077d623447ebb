namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_DefineDisplayOptions2 : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_DefineDisplayOptions2()
        {
            ResourceKey = nameof(Resources.txtMap_DefineDisplayOptions2);
        }
    }
}
namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_TimeIntervalDefine2 : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_TimeIntervalDefine2()
        {
            ResourceKey = nameof(Resources.txtMap_TimeIntervalDefine2);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_Decrease : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_Decrease()
        {
            ResourceKey = nameof(Resources.txt_Decrease);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_Hours2 : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_Hours2()
        {
            ResourceKey = nameof(Resources.txt_Hours2);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_Increase : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_Increase()
        {
            ResourceKey = nameof(Resources.txt_Increase);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_Minutes2 : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_Minutes2()
        {
            ResourceKey = nameof(Resources.txt_Minutes2);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_SpeedDown : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_SpeedDown()
        {
            ResourceKey = nameof(Resources.txtMap_SpeedDown);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_SpeedUp : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_SpeedUp()
        {
            ResourceKey = nameof(Resources.txtMap_SpeedUp);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtEx_NoneTit : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtEx_NoneTit()
        {
            ResourceKey = nameof(Resources.txtEx_NoneTit);
        }
    }
}
namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtAdminPasswordRequest : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtAdminPasswordRequest()
        {
            ResourceKey = nameof(Resources.txtAdminPasswordRequest);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtAccessDeniedTitle : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtAccessDeniedTitle()
        {
            ResourceKey = nameof(Resources.txtAccessDeniedTitle);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtError_AuthenticationFailed : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtError_AuthenticationFailed()
        {
            ResourceKey = nameof(Resources.txtError_AuthenticationFailed);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtError_AuthenticationFailedMessage : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtError_AuthenticationFailedMessage()
        {
            ResourceKey = nameof(Resources.txtError_AuthenticationFailedMessage);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtIndoor_HideMapTiles : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtIndoor_HideMapTiles()
        {
            ResourceKey = nameof(Resources.txtIndoor_HideMapTiles);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtIndoor_ShowMapTiles : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtIndoor_ShowMapTiles()
        {
            ResourceKey = nameof(Resources.txtIndoor_ShowMapTiles);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_Add2DMap : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_Add2DMap()
        {
            ResourceKey = nameof(Resources.txtMap_Add2DMap);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_Add3DMap : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_Add3DMap()
        {
            ResourceKey = nameof(Resources.txtMap_Add3DMap);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_AddNewLayer : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_AddNewLayer()
        {
            ResourceKey = nameof(Resources.txtMap_AddNewLayer);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_CancelConverting : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_CancelConverting()
        {
            ResourceKey = nameof(Resources.txtMap_CancelConverting);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_CreateIndoorContainer : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_CreateIndoorContainer()
        {
            ResourceKey = nameof(Resources.txtMap_CreateIndoorContainer);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_Delete3DMap : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_Delete3DMap()
        {
            ResourceKey = nameof(Resources.txtMap_Delete3DMap);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_DeleteLayer : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_DeleteLayer()
        {
            ResourceKey = nameof(Resources.txtMap_DeleteLayer);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_IndoorLayers : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_IndoorLayers()
        {
            ResourceKey = nameof(Resources.txtMap_IndoorLayers);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_Select2D : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_Select2D()
        {
            ResourceKey = nameof(Resources.txtMap_Select2D);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_Select2DMap : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_Select2DMap()
        {
            ResourceKey = nameof(Resources.txtMap_Select2DMap);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_Select3D : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_Select3D()
        {
            ResourceKey = nameof(Resources.txtMap_Select3D);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_Select3DMap : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_Select3DMap()
        {
            ResourceKey = nameof(Resources.txtMap_Select3DMap);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_SelectTextureFolder : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_SelectTextureFolder()
        {
            ResourceKey = nameof(Resources.txtMap_SelectTextureFolder);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_ShowHideIndex : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_ShowHideIndex()
        {
            ResourceKey = nameof(Resources.txtMap_ShowHideIndex);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_ImportExport : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_ImportExport()
        {
            ResourceKey = nameof(Resources.txt_ImportExport);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_EditIndoorContainer : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_EditIndoorContainer()
        {
            ResourceKey = nameof(Resources.txtMap_EditIndoorContainer);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_Background : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_Background()
        {
            ResourceKey = nameof(Resources.txt_Background);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_ColorIcon : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_ColorIcon()
        {
            ResourceKey = nameof(Resources.txt_ColorIcon);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_IconColor : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_IconColor()
        {
            ResourceKey = nameof(Resources.txt_IconColor);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_HideAllLayers : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_HideAllLayers()
        {
            ResourceKey = nameof(Resources.txtMap_HideAllLayers);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_Show2Dmap : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_Show2Dmap()
        {
            ResourceKey = nameof(Resources.txtMap_Show2Dmap);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_Show3Dmodel : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_Show3Dmodel()
        {
            ResourceKey = nameof(Resources.txtMap_Show3Dmodel);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_ShowAllLayers : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_ShowAllLayers()
        {
            ResourceKey = nameof(Resources.txtMap_ShowAllLayers);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtTree_Model : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtTree_Model()
        {
            ResourceKey = nameof(Resources.txtTree_Model);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtTree_Sort : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtTree_Sort()
        {
            ResourceKey = nameof(Resources.txtTree_Sort);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_CreateIndoor : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_CreateIndoor()
        {
            ResourceKey = nameof(Resources.txtMap_CreateIndoor);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_DeleteContainer : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_DeleteContainer()
        {
            ResourceKey = nameof(Resources.txtMap_DeleteContainer);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_DeleteIndoorLayer : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_DeleteIndoorLayer()
        {
            ResourceKey = nameof(Resources.txtMap_DeleteIndoorLayer);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_Download2D : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_Download2D()
        {
            ResourceKey = nameof(Resources.txtMap_Download2D);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_Download3D : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_Download3D()
        {
            ResourceKey = nameof(Resources.txtMap_Download3D);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_DownloadMapsForContainer : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_DownloadMapsForContainer()
        {
            ResourceKey = nameof(Resources.txtMap_DownloadMapsForContainer);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_Indoor : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_Indoor()
        {
            ResourceKey = nameof(Resources.txtMap_Indoor);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_PointsCount : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_PointsCount()
        {
            ResourceKey = nameof(Resources.txtMap_PointsCount);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_PredefinedMapObjects : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_PredefinedMapObjects()
        {
            ResourceKey = nameof(Resources.txtMap_PredefinedMapObjects);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_SelectMapProfile : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_SelectMapProfile()
        {
            ResourceKey = nameof(Resources.txtMap_SelectMapProfile);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_SpecialObjects : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_SpecialObjects()
        {
            ResourceKey = nameof(Resources.txtMap_SpecialObjects);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_ErrorDeletingDescription : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_ErrorDeletingDescription()
        {
            ResourceKey = nameof(Resources.txtMap_ErrorDeletingDescription);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_MapSelectError : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_MapSelectError()
        {
            ResourceKey = nameof(Resources.txtMap_MapSelectError);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_MapSelectErrorDescription : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_MapSelectErrorDescription()
        {
            ResourceKey = nameof(Resources.txtMap_MapSelectErrorDescription);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_MessageAddIndoorRegion : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_MessageAddIndoorRegion()
        {
            ResourceKey = nameof(Resources.txtMap_MessageAddIndoorRegion);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_Complete : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_Complete()
        {
            ResourceKey = nameof(Resources.txt_Complete);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_Discard : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_Discard()
        {
            ResourceKey = nameof(Resources.txt_Discard);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtTM_EnterMessage : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtTM_EnterMessage()
        {
            ResourceKey = nameof(Resources.txtTM_EnterMessage);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_ErrorDownloadingWMS : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_ErrorDownloadingWMS()
        {
            ResourceKey = nameof(Resources.txtMap_ErrorDownloadingWMS);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_IncorrectURL : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_IncorrectURL()
        {
            ResourceKey = nameof(Resources.txtMap_IncorrectURL);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_MapWMSSelectNotification : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_MapWMSSelectNotification()
        {
            ResourceKey = nameof(Resources.txtMap_MapWMSSelectNotification);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_3DMapIsNotFounded : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_3DMapIsNotFounded()
        {
            ResourceKey = nameof(Resources.txtMap_3DMapIsNotFounded);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_EditingIndoorWarning : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_EditingIndoorWarning()
        {
            ResourceKey = nameof(Resources.txtMap_EditingIndoorWarning);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_MapError : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_MapError()
        {
            ResourceKey = nameof(Resources.txtMap_MapError);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtCommand_Indoor_Download2D : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtCommand_Indoor_Download2D()
        {
            ResourceKey = nameof(Resources.txtCommand_Indoor_Download2D);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtCommand_Indoor_Download3D : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtCommand_Indoor_Download3D()
        {
            ResourceKey = nameof(Resources.txtCommand_Indoor_Download3D);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtCommand_Indoor_DownloadAll : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtCommand_Indoor_DownloadAll()
        {
            ResourceKey = nameof(Resources.txtCommand_Indoor_DownloadAll);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtCommand_Indoor_FindContOnMap : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtCommand_Indoor_FindContOnMap()
        {
            ResourceKey = nameof(Resources.txtCommand_Indoor_FindContOnMap);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtCommand_Indoor_FindLayerOnMap : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtCommand_Indoor_FindLayerOnMap()
        {
            ResourceKey = nameof(Resources.txtCommand_Indoor_FindLayerOnMap);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_ToolTip_Speed : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_ToolTip_Speed()
        {
            ResourceKey = nameof(Resources.txt_ToolTip_Speed);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_ToolTip_Altitude : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_ToolTip_Altitude()
        {
            ResourceKey = nameof(Resources.txt_ToolTip_Altitude);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_ToolTip_Latitude : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_ToolTip_Latitude()
        {
            ResourceKey = nameof(Resources.txt_ToolTip_Latitude);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_ToolTip_Longitude : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_ToolTip_Longitude()
        {
            ResourceKey = nameof(Resources.txt_ToolTip_Longitude);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_ToolTip_Radio : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_ToolTip_Radio()
        {
            ResourceKey = nameof(Resources.txt_ToolTip_Radio);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_ToolTip_SpeedType : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_ToolTip_SpeedType()
        {
            ResourceKey = nameof(Resources.txt_ToolTip_SpeedType);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_ToolTip_RadioState1 : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_ToolTip_RadioState1()
        {
            ResourceKey = nameof(Resources.txt_ToolTip_RadioState1);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_ToolTip_RadioState2 : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_ToolTip_RadioState2()
        {
            ResourceKey = nameof(Resources.txt_ToolTip_RadioState2);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_ToolTip_RadioState4 : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_ToolTip_RadioState4()
        {
            ResourceKey = nameof(Resources.txt_ToolTip_RadioState4);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_ToolTip_RadioState8 : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_ToolTip_RadioState8()
        {
            ResourceKey = nameof(Resources.txt_ToolTip_RadioState8);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMW_You : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMW_You()
        {
            ResourceKey = nameof(Resources.txtMW_You);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMW_FoundMessages : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMW_FoundMessages()
        {
            ResourceKey = nameof(Resources.txtMW_FoundMessages);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMW_NoMessagesFound : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMW_NoMessagesFound()
        {
            ResourceKey = nameof(Resources.txtMW_NoMessagesFound);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMW_SearchFor : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMW_SearchFor()
        {
            ResourceKey = nameof(Resources.txtMW_SearchFor);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMW_SearchIn : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMW_SearchIn()
        {
            ResourceKey = nameof(Resources.txtMW_SearchIn);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_ToolTip_GNSS : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_ToolTip_GNSS()
        {
            ResourceKey = nameof(Resources.txt_ToolTip_GNSS);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_ToolTip_Battery : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_ToolTip_Battery()
        {
            ResourceKey = nameof(Resources.txt_ToolTip_Battery);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_ToolTip_ActiveGroup : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_ToolTip_ActiveGroup()
        {
            ResourceKey = nameof(Resources.txt_ToolTip_ActiveGroup);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_ToolTip_RadioID : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_ToolTip_RadioID()
        {
            ResourceKey = nameof(Resources.txt_ToolTip_RadioID);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtTelephonyGroup : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtTelephonyGroup()
        {
            ResourceKey = nameof(Resources.txtTelephonyGroup);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_ToolTip_SystemType : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_ToolTip_SystemType()
        {
            ResourceKey = nameof(Resources.txt_ToolTip_SystemType);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_ToolTip_Unknown : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_ToolTip_Unknown()
        {
            ResourceKey = nameof(Resources.txt_ToolTip_Unknown);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_ToolTip_Description : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_ToolTip_Description()
        {
            ResourceKey = nameof(Resources.txt_ToolTip_Description);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtTree_Other : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtTree_Other()
        {
            ResourceKey = nameof(Resources.txtTree_Other);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtSetQuickCommands : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtSetQuickCommands()
        {
            ResourceKey = nameof(Resources.txtSetQuickCommands);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtAddNewCommand : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtAddNewCommand()
        {
            ResourceKey = nameof(Resources.txtAddNewCommand);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtCommand : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtCommand()
        {
            ResourceKey = nameof(Resources.txtCommand);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtDeleteCommand : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtDeleteCommand()
        {
            ResourceKey = nameof(Resources.txtDeleteCommand);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtEditCommand : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtEditCommand()
        {
            ResourceKey = nameof(Resources.txtEditCommand);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtName : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtName()
        {
            ResourceKey = nameof(Resources.txtName);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtCommandName : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtCommandName()
        {
            ResourceKey = nameof(Resources.txtCommandName);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtCommandType : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtCommandType()
        {
            ResourceKey = nameof(Resources.txtCommandType);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtSetCommandName : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtSetCommandName()
        {
            ResourceKey = nameof(Resources.txtSetCommandName);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtDeleteCommandQuestion : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtDeleteCommandQuestion()
        {
            ResourceKey = nameof(Resources.txtDeleteCommandQuestion);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtDeleteSelectedCommandsQuestion : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtDeleteSelectedCommandsQuestion()
        {
            ResourceKey = nameof(Resources.txtDeleteSelectedCommandsQuestion);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMessage : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMessage()
        {
            ResourceKey = nameof(Resources.txtMessage);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_ToolTip_DetectedDevices : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_ToolTip_DetectedDevices()
        {
            ResourceKey = nameof(Resources.txt_ToolTip_DetectedDevices);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_ToolTip_LastDetection : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_ToolTip_LastDetection()
        {
            ResourceKey = nameof(Resources.txt_ToolTip_LastDetection);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_ToolTip_None : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_ToolTip_None()
        {
            ResourceKey = nameof(Resources.txt_ToolTip_None);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_ToolTip_QtyOfDetectedDevices : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_ToolTip_QtyOfDetectedDevices()
        {
            ResourceKey = nameof(Resources.txt_ToolTip_QtyOfDetectedDevices);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtRecipient : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtRecipient()
        {
            ResourceKey = nameof(Resources.txtRecipient);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtErrorCommandTextMessage : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtErrorCommandTextMessage()
        {
            ResourceKey = nameof(Resources.txtErrorCommandTextMessage);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtSendCallAlert : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtSendCallAlert()
        {
            ResourceKey = nameof(Resources.txtSendCallAlert);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtSendCustomEvent : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtSendCustomEvent()
        {
            ResourceKey = nameof(Resources.txtSendCustomEvent);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtSendMasterIOCommand : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtSendMasterIOCommand()
        {
            ResourceKey = nameof(Resources.txtSendMasterIOCommand);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtSetCommandType : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtSetCommandType()
        {
            ResourceKey = nameof(Resources.txtSetCommandType);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_ToolTip_Objects : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_ToolTip_Objects()
        {
            ResourceKey = nameof(Resources.txt_ToolTip_Objects);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtGroup : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtGroup()
        {
            ResourceKey = nameof(Resources.txtGroup);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtAddNewRadioGroup : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtAddNewRadioGroup()
        {
            ResourceKey = nameof(Resources.txtAddNewRadioGroup);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtDeleteRadioGroup : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtDeleteRadioGroup()
        {
            ResourceKey = nameof(Resources.txtDeleteRadioGroup);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtDeleteRadioGroupQuestion : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtDeleteRadioGroupQuestion()
        {
            ResourceKey = nameof(Resources.txtDeleteRadioGroupQuestion);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtDeleteRadioGroupsQuestion : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtDeleteRadioGroupsQuestion()
        {
            ResourceKey = nameof(Resources.txtDeleteRadioGroupsQuestion);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtQuickCommandsPanel : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtQuickCommandsPanel()
        {
            ResourceKey = nameof(Resources.txtQuickCommandsPanel);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtShowAll : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtShowAll()
        {
            ResourceKey = nameof(Resources.txtShowAll);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtShowSelected : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtShowSelected()
        {
            ResourceKey = nameof(Resources.txtShowSelected);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtRadioGroupNull : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtRadioGroupNull()
        {
            ResourceKey = nameof(Resources.txtRadioGroupNull);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtRadioGroupEmpty : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtRadioGroupEmpty()
        {
            ResourceKey = nameof(Resources.txtRadioGroupEmpty);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtNotSet : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtNotSet()
        {
            ResourceKey = nameof(Resources.txtNotSet);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtNotSetSystem : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtNotSetSystem()
        {
            ResourceKey = nameof(Resources.txtNotSetSystem);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtNotSetGroup : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtNotSetGroup()
        {
            ResourceKey = nameof(Resources.txtNotSetGroup);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtNotIsCheckDevices : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtNotIsCheckDevices()
        {
            ResourceKey = nameof(Resources.txtNotIsCheckDevices);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtDefault : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtDefault()
        {
            ResourceKey = nameof(Resources.txtDefault);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtTimeFormat : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtTimeFormat()
        {
            ResourceKey = nameof(Resources.txtTimeFormat);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtWgtClock : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtWgtClock()
        {
            ResourceKey = nameof(Resources.txtWgtClock);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtButtonsWidth : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtButtonsWidth()
        {
            ResourceKey = nameof(Resources.txtButtonsWidth);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtButtonsHeight : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtButtonsHeight()
        {
            ResourceKey = nameof(Resources.txtButtonsHeight);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtExecuteCommand : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtExecuteCommand()
        {
            ResourceKey = nameof(Resources.txtExecuteCommand);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_ToolTip_Events : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_ToolTip_Events()
        {
            ResourceKey = nameof(Resources.txt_ToolTip_Events);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_ToolTip_RadioName : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_ToolTip_RadioName()
        {
            ResourceKey = nameof(Resources.txt_ToolTip_RadioName);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_ToolTip_StopTime : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_ToolTip_StopTime()
        {
            ResourceKey = nameof(Resources.txt_ToolTip_StopTime);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtPhonePatternLegendRow1 : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtPhonePatternLegendRow1()
        {
            ResourceKey = nameof(Resources.txtPhonePatternLegendRow1);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtPhonePatternLegendRow2 : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtPhonePatternLegendRow2()
        {
            ResourceKey = nameof(Resources.txtPhonePatternLegendRow2);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtPhonePatternLegendRow3 : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtPhonePatternLegendRow3()
        {
            ResourceKey = nameof(Resources.txtPhonePatternLegendRow3);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtPhonePatternLegendRow4 : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtPhonePatternLegendRow4()
        {
            ResourceKey = nameof(Resources.txtPhonePatternLegendRow4);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtFile_RestrictionFileSize : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtFile_RestrictionFileSize()
        {
            ResourceKey = nameof(Resources.txtFile_RestrictionFileSize);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_LayoutStyle : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_LayoutStyle()
        {
            ResourceKey = nameof(Resources.txt_LayoutStyle);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_NextPage : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_NextPage()
        {
            ResourceKey = nameof(Resources.txt_NextPage);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_OpenDocument : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_OpenDocument()
        {
            ResourceKey = nameof(Resources.txt_OpenDocument);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_PreviousPage : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_PreviousPage()
        {
            ResourceKey = nameof(Resources.txt_PreviousPage);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_SelectZoom : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_SelectZoom()
        {
            ResourceKey = nameof(Resources.txt_SelectZoom);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtFilter_ShowPhoneContacts : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtFilter_ShowPhoneContacts()
        {
            ResourceKey = nameof(Resources.txtFilter_ShowPhoneContacts);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtFilter_ShowPhones : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtFilter_ShowPhones()
        {
            ResourceKey = nameof(Resources.txtFilter_ShowPhones);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtTree_PhoneContacts : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtTree_PhoneContacts()
        {
            ResourceKey = nameof(Resources.txtTree_PhoneContacts);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtTree_PhoneUsers : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtTree_PhoneUsers()
        {
            ResourceKey = nameof(Resources.txtTree_PhoneUsers);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtTree_ModelPhoneContacts : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtTree_ModelPhoneContacts()
        {
            ResourceKey = nameof(Resources.txtTree_ModelPhoneContacts);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtTree_Attention_NodesLimit : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtTree_Attention_NodesLimit()
        {
            ResourceKey = nameof(Resources.txtTree_Attention_NodesLimit);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_AddBeacon : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_AddBeacon()
        {
            ResourceKey = nameof(Resources.txtMap_AddBeacon);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtBulkDownload_DownloadStatus : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtBulkDownload_DownloadStatus()
        {
            ResourceKey = nameof(Resources.txtBulkDownload_DownloadStatus);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtBtn_Exit : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtBtn_Exit()
        {
            ResourceKey = nameof(Resources.txtBtn_Exit);
        }
    }
}
namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_Notifications : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_Notifications()
        {
            ResourceKey = nameof(Resources.txt_Notifications);
        }
    }
}
namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_TrackPoints : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_TrackPoints()
        {
            ResourceKey = nameof(Resources.txtMap_TrackPoints);
        }
    }
}
namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtTree_All : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtTree_All()
        {
            ResourceKey = nameof(Resources.txtTree_All);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtAbout_NeverInIhisSession : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtAbout_NeverInIhisSession()
        {
            ResourceKey = nameof(Resources.txtAbout_NeverInIhisSession);
        }
    }
}
namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtWgt_MultipleSetter : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtWgt_MultipleSetter()
        {
            ResourceKey = nameof(Resources.txtWgt_MultipleSetter);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtSETT_GENERAL_ShowWaveIndicator : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtSETT_GENERAL_ShowWaveIndicator()
        {
            ResourceKey = nameof(Resources.txtSETT_GENERAL_ShowWaveIndicator);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_Redirect : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_Redirect()
        {
            ResourceKey = nameof(Resources.txt_Redirect);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_Reject : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_Reject()
        {
            ResourceKey = nameof(Resources.txt_Reject);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_DeletingBuildingError : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_DeletingBuildingError()
        {
            ResourceKey = nameof(Resources.txtMap_DeletingBuildingError);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_DeletingLastLayerError : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_DeletingLastLayerError()
        {
            ResourceKey = nameof(Resources.txtMap_DeletingLastLayerError);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_DeletingLayerQuestion : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_DeletingLayerQuestion()
        {
            ResourceKey = nameof(Resources.txtMap_DeletingLayerQuestion);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtCommandCompleted : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtCommandCompleted()
        {
            ResourceKey = nameof(Resources.txtCommandCompleted);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtCommandFailed : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtCommandFailed()
        {
            ResourceKey = nameof(Resources.txtCommandFailed);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtCommandName2 : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtCommandName2()
        {
            ResourceKey = nameof(Resources.txtCommandName2);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtQC_ExecuteCommandQuestion : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtQC_ExecuteCommandQuestion()
        {
            ResourceKey = nameof(Resources.txtQC_ExecuteCommandQuestion);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class String1 : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public String1()
        {
            ResourceKey = nameof(Resources.String1);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_NewProfile : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_NewProfile()
        {
            ResourceKey = nameof(Resources.txtMap_NewProfile);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_ManageProfiles : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_ManageProfiles()
        {
            ResourceKey = nameof(Resources.txtMap_ManageProfiles);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txtMap_Regions : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txtMap_Regions()
        {
            ResourceKey = nameof(Resources.txtMap_Regions);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_DefaultBookmark : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_DefaultBookmark()
        {
            ResourceKey = nameof(Resources.txt_DefaultBookmark);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_Polygonal : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_Polygonal()
        {
            ResourceKey = nameof(Resources.txt_Polygonal);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_Circular : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_Circular()
        {
            ResourceKey = nameof(Resources.txt_Circular);
        }
    }
}

namespace GALVETIX.Map.Wpf.Properties.Bindings
{
    public class txt_DefaultView : GALVETIX.Map.Wpf.Properties.ResourcesBindingExtension
    {
        public txt_DefaultView()
        {
            ResourceKey = nameof(Resources.txt_DefaultView);
        }
    }
}
