/*
 * Builds the context-menu entries for a monitored object in the MCV view. A type switch on the
 * object picks an ordered list of action items, delete items and separators. A final pass then
 * sets the object itself as the command parameter of every MenuItem in that list. Each call
 * creates a new list and new controls. The actions come from members reachable on the object types
 * or on IMonitoringObject; the provider only decides which appear and in what order.
 */
using System.Collections.Generic;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.CapMax;
using GALVETIX.Watch.UI.WPF.Network.Objects.Common;
using GALVETIX.Watch.UI.WPF.Network.Objects.Mototrbo;
using GALVETIX.Watch.UI.WPF.Network.Objects.RoIPGateway;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Network.Objects.Site;
using GALVETIX.Watch.UI.WPF.Network.Objects.SystemWatch;

namespace GALVETIX.Watch.UI.WPF.Network.WatchContextMenu.Providers
{
    /// <summary>
    /// Passes itself as the generic argument of BaseProvider, and overrides Get to supply the MCV
    /// menu layout.
    /// </summary>
    public class MCVContextMenuProvider : BaseProvider<MCVContextMenuProvider>
    {
        /// <summary>
        /// Cases are tested top to bottom, so an object that matches an earlier type pattern never
        /// reaches a later one. The result is an empty list when the object is a RepeaterSlotObj.
        /// </summary>
        public override List<System.Windows.Controls.Control> Get(IMonitoringObject monObj)
        {
            var baseCollection = new List<System.Windows.Controls.Control>();
            switch (monObj)
            {
                // Servers get connect, disconnect, logout and a server-specific delete, but no
                // colour entries, unlike most device cases below.
                case DeviceServerWatch deviceServer:
                {
                    baseCollection.Add(new BaseMenuDataItem(deviceServer.ConnectAi()));
                    baseCollection.Add(new BaseMenuDataItem(deviceServer.DisconnectAi()));
                    baseCollection.Add(new BaseMenuDataItem(deviceServer.LogoutAi()));
                    // Each branch that offers deletion in this file wraps the delete action in
                    // DeleteMenuDataItem instead of BaseMenuDataItem.
                    baseCollection.Add(new DeleteMenuDataItem(deviceServer.DeleteServerAi()));

                    // The two separators set maintenance apart from the connection group above and
                    // the settings group below.
                    baseCollection.Add(new System.Windows.Controls.Separator());
                    baseCollection.Add(new BaseMenuDataItem(deviceServer.MaintenanceModeAi()));
                    baseCollection.Add(new System.Windows.Controls.Separator());

                    baseCollection.Add(new BaseMenuDataItem(deviceServer.EditSettingsAi(false)));
                    baseCollection.Add(new BaseMenuDataItem(deviceServer.OpenServerConfig()));
                    break;
                }
                // Order is: colour pair, then reset, state and power commands, then maintenance
                // between separators, and delete last.
                case DeviceRepeater deviceRepeater:
                {
                    baseCollection.Add(new BaseMenuDataItem(deviceRepeater.SetColorAi()));
                    baseCollection.Add(new BaseMenuDataItem(deviceRepeater.ResetColorAi()));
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
                case SiteLEObject site:
                {
                    baseCollection.Add(new BaseMenuDataItem(site.SetColorAi()));
                    baseCollection.Add(new BaseMenuDataItem(site.ResetColorAi()));
                    baseCollection.Add(new System.Windows.Controls.Separator());
                    
                    baseCollection.Add(new BaseMenuDataItem(site.MaintenanceModeAi()));
                    baseCollection.Add(new System.Windows.Controls.Separator());
                    
                    baseCollection.Add(new DeleteMenuDataItem(site.DeleteAi()));
                    break;
                }
                // These five types share one layout. Their actions are called through the
                // IMonitoringObject reference rather than a typed variable. Delete comes before
                // maintenance here, and the list ends on a separator.
                case DeviceMototrboPeer _:
                case DeviceCapMaxTc _:
                case DeviceCapMaxVrc _:
                case DeviceCapMaxDgw _:
                case DeviceRepeaterVirtual _:
                {
                    baseCollection.Add(new BaseMenuDataItem(monObj.SetColorAi()));
                    baseCollection.Add(new BaseMenuDataItem(monObj.ResetColorAi()));
                    baseCollection.Add(new System.Windows.Controls.Separator());
                    
                    baseCollection.Add(new DeleteMenuDataItem(monObj.DeleteAi()));
                    
                    baseCollection.Add(new System.Windows.Controls.Separator());
                    baseCollection.Add(new BaseMenuDataItem(monObj.MaintenanceModeAi()));
                    baseCollection.Add(new System.Windows.Controls.Separator());
                    break;
                }
                // Same entries as the case above, but maintenance comes before delete and the list
                // ends on the delete item.
                case DeviceCapMax _:
                case DeviceCapMaxRfSite _:
                {
                    baseCollection.Add(new BaseMenuDataItem(monObj.SetColorAi()));
                    baseCollection.Add(new BaseMenuDataItem(monObj.ResetColorAi()));
                    baseCollection.Add(new System.Windows.Controls.Separator());
                    baseCollection.Add(new BaseMenuDataItem(monObj.MaintenanceModeAi()));
                    baseCollection.Add(new System.Windows.Controls.Separator());

                    baseCollection.Add(new DeleteMenuDataItem(monObj.DeleteAi()));
                    break;
                }
                // Offers a reset action in place of the colour pair that the device cases above
                // offer.
                case DeviceRoIPGatewaySwiftAgent device:
                {
                    baseCollection.Add(new BaseMenuDataItem(device.ResetAi()));
                    baseCollection.Add(new System.Windows.Controls.Separator());
                    baseCollection.Add(new BaseMenuDataItem(device.MaintenanceModeAi()));
                    baseCollection.Add(new System.Windows.Controls.Separator());
                    
                    baseCollection.Add(new DeleteMenuDataItem(device.DeleteAi()));
                    break;
                }
                // Folders get only the add-user entry, with no delete.
                case FolderObject folder:
                {
                    baseCollection.Add(new BaseMenuDataItem(folder.AddUser()));
                    break;
                }
                // Users get properties and disable-account entries, with no delete.
                case UserObject user:
                {
                    baseCollection.Add(new BaseMenuDataItem(user.UserProperties()));
                    baseCollection.Add(new BaseMenuDataItem(user.UserDisableAccount()));
                    break;
                }
                case SystemObject systemObject:
                {
                    baseCollection.Add(new BaseMenuDataItem(systemObject.MaintenanceModeAi()));
                    baseCollection.Add(new System.Windows.Controls.Separator());
                    
                    baseCollection.Add(new DeleteMenuDataItem(systemObject.DeleteAi()));
                    break;
                }
                case RepeaterSlotObj _:
                {
                    // Nothing for Slot in MCV
                    break;
                }
                // Any object without its own case lands here and gets only a delete entry. A null
                // object also lands here, because type patterns never match null.
                default:
                {
                    baseCollection.Add(new DeleteMenuDataItem(monObj.DeleteAi()));
                    break;
                }
            }
            
            // Apply common command parameter.
            foreach (var menuItem in baseCollection)
            {
                // Separator is not a MenuItem, so separators are skipped. Only entries deriving
                // from MenuItem get the parameter.
                if (!(menuItem is System.Windows.Controls.MenuItem item))
                    continue;
                
                // Replaces any parameter the item already held, so every command runs against the
                // object whose menu was opened.
                item.CommandParameter = monObj;
            }

            return baseCollection;
        }
    }
}
