/*
 * Builds the context-menu entries for a monitored object in the topology view, following the same
 * pattern as the MCV provider. A type switch chooses an ordered list of action items, delete items
 * and separators. Then every MenuItem gets the object as its CommandParameter. No branch here
 * offers colour actions, and most branches start with a show-on-diagram entry. Types without a
 * case of their own fall to a default that gives show-on-diagram, maintenance and delete.
 */
using System.Collections.Generic;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.CapMax;
using GALVETIX.Watch.UI.WPF.Network.Objects.Common;
using GALVETIX.Watch.UI.WPF.Network.Objects.Mototrbo;
using GALVETIX.Watch.UI.WPF.Network.Objects.PerformanceMonitor;
using GALVETIX.Watch.UI.WPF.Network.Objects.RoIPGateway;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;

namespace GALVETIX.Watch.UI.WPF.Network.WatchContextMenu.Providers
{
    /// <summary>
    /// Passes itself as the generic argument of BaseProvider, and overrides Get to supply the
    /// topology view's menu layout.
    /// </summary>
    public class TopologyViewContextMenuProvider : BaseProvider<TopologyViewContextMenuProvider>
    {
        /// <summary>
        /// Cases are checked top to bottom, and the first type pattern that matches decides the
        /// whole list. Each call returns a new list.
        /// </summary>
        public override List<System.Windows.Controls.Control> Get(IMonitoringObject monObj)
        {
            var baseCollection = new List<System.Windows.Controls.Control>();
            switch (monObj)
            {
                // Same server entries as the MCV menu, with show-on-diagram and a separator placed
                // before them.
                case DeviceServerWatch deviceServer:
                {
                    // Called through monObj rather than deviceServer; both refer to the same
                    // object.
                    baseCollection.Add(new BaseMenuDataItem(monObj.ShowOnDiagram()));
                    baseCollection.Add(new System.Windows.Controls.Separator());
                    
                    baseCollection.Add(new BaseMenuDataItem(deviceServer.ConnectAi()));
                    baseCollection.Add(new BaseMenuDataItem(deviceServer.DisconnectAi()));
                    baseCollection.Add(new BaseMenuDataItem(deviceServer.LogoutAi()));
                    
                    baseCollection.Add(new DeleteMenuDataItem(deviceServer.DeleteServerAi()));
                    baseCollection.Add(new System.Windows.Controls.Separator());

                    baseCollection.Add(new BaseMenuDataItem(deviceServer.MaintenanceModeAi()));
                    baseCollection.Add(new System.Windows.Controls.Separator());
                    
                    baseCollection.Add(new BaseMenuDataItem(deviceServer.EditSettingsAi(false)));
                    baseCollection.Add(new BaseMenuDataItem(deviceServer.OpenServerConfig()));
                    break;
                }
                // Unlike the MCV menu, repeaters here get no colour pair. Show-on-diagram takes
                // its place before the reset, state and power commands.
                case DeviceRepeater deviceRepeater:
                {
                    baseCollection.Add(new BaseMenuDataItem(monObj.ShowOnDiagram()));
                    baseCollection.Add(new System.Windows.Controls.Separator());
                    
                    baseCollection.Add(new BaseMenuDataItem(deviceRepeater.ResetCommand()));
                    
                    baseCollection.Add(new BaseMenuDataItem(deviceRepeater.StateEnabledCommand()));
                    baseCollection.Add(new BaseMenuDataItem(deviceRepeater.StateDisabledCommand()));
                    baseCollection.Add(new BaseMenuDataItem(deviceRepeater.PowerLOWCommand()));
                    baseCollection.Add(new BaseMenuDataItem(deviceRepeater.PowerHIGHCommand()));
                    
                    baseCollection.Add(new System.Windows.Controls.Separator());
                    baseCollection.Add(new BaseMenuDataItem(deviceRepeater.MaintenanceModeAi()));
                    baseCollection.Add(new System.Windows.Controls.Separator());
                    
                    baseCollection.Add(new DeleteMenuDataItem(deviceRepeater.DeleteAi()));
                    break;
                }
                // Seven device types share this layout, including DeviceCapMax and
                // DeviceCapMaxRfSite, which the MCV menu lays out separately. The entries match
                // the default branch.
                case DeviceMototrboPeer _:
                case DeviceCapMaxTc _:
                case DeviceCapMaxVrc _:
                case DeviceCapMaxDgw _:
                case DeviceCapMax _:
                case DeviceCapMaxRfSite _:
                case DeviceRepeaterVirtual _:
                {
                    baseCollection.Add(new BaseMenuDataItem(monObj.ShowOnDiagram()));
                    baseCollection.Add(new System.Windows.Controls.Separator());
                    baseCollection.Add(new BaseMenuDataItem(monObj.MaintenanceModeAi()));
                    baseCollection.Add(new System.Windows.Controls.Separator());

                    baseCollection.Add(new DeleteMenuDataItem(monObj.DeleteAi()));
                    break;
                }
                // Show-on-diagram and reset sit together with no separator between them, followed
                // by maintenance and delete.
                case DeviceRoIPGatewaySwiftAgent device:
                {
                    baseCollection.Add(new BaseMenuDataItem(device.ShowOnDiagram()));
                    baseCollection.Add(new BaseMenuDataItem(device.ResetAi()));
                    baseCollection.Add(new System.Windows.Controls.Separator());
                    baseCollection.Add(new BaseMenuDataItem(device.MaintenanceModeAi()));
                    baseCollection.Add(new System.Windows.Controls.Separator());
                    
                    baseCollection.Add(new DeleteMenuDataItem(device.DeleteAi()));
                    break;
                }
                // Performance-monitor devices get only show-on-diagram and delete, with no
                // maintenance entry or separators.
                case DeviceWatchPM devicePmWatch:
                {
                    baseCollection.Add(new BaseMenuDataItem(devicePmWatch.ShowOnDiagram()));
                    baseCollection.Add(new DeleteMenuDataItem(devicePmWatch.DeleteAi()));
                    break;
                }
                case DeviceEnterprisePM devicePmEnterprise:
                {
                    baseCollection.Add(new BaseMenuDataItem(devicePmEnterprise.ShowOnDiagram()));
                    baseCollection.Add(new DeleteMenuDataItem(devicePmEnterprise.DeleteAi()));
                    break;
                }
                // Folders and users get no show-on-diagram entry, only their own actions, matching
                // the MCV menu.
                case FolderObject folder:
                {
                    baseCollection.Add(new BaseMenuDataItem(folder.AddUser()));
                    break;
                }
                case UserObject user:
                {
                    baseCollection.Add(new BaseMenuDataItem(user.UserProperties()));
                    baseCollection.Add(new BaseMenuDataItem(user.UserDisableAccount()));
                    break;
                }
                // Reached by any object whose type has no case above. A null object also lands
                // here, since type patterns never match null.
                default:
                {
                    baseCollection.Add(new BaseMenuDataItem(monObj.ShowOnDiagram()));
                    baseCollection.Add(new System.Windows.Controls.Separator());
                    baseCollection.Add(new BaseMenuDataItem(monObj.MaintenanceModeAi()));
                    baseCollection.Add(new System.Windows.Controls.Separator());

                    baseCollection.Add(new DeleteMenuDataItem(monObj.DeleteAi()));
                    break;
                }
            }
            
            // Apply common command parameter.
            foreach (var menuItem in baseCollection)
            {
                // Separators are not MenuItem instances, so the loop skips them.
                if (!(menuItem is System.Windows.Controls.MenuItem item))
                    continue;
                
                // Overwrites any existing parameter so each command acts on the object the menu
                // was built for.
                item.CommandParameter = monObj;
            }

            return baseCollection;
        }
    }
}
