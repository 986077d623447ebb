namespace GALVETIX.Watch.WidgetFactory.Widgets.DeviceExplorer
{
  internal static class Checks
  {
    /// <summary>
    /// True only for a folder object whose icon type is Zone; any other object gives false.
    /// </summary>
    public static bool IsUserFolder(this GALVETIX.Watch.UI.WPF.Network.Objects.IMonitoringObject x)
    {
      var folder = x as GALVETIX.Watch.UI.WPF.Network.Objects.Common.FolderObject;
      return folder != null && folder.IconType == GALVETIX.Watch.Objects.Rest.Data.Parts.IconType.Zone;
    }
  }
}
