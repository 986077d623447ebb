/*
 * Builds the context menu for a monitoring object in the map view, picking a fixed set of entries
 * by the object's runtime type. Get tests the object against a chain of types in a set order, and
 * the first match decides the entries. Objects that match none of them get a generic map, colour,
 * location, maintenance and delete set. Types that hold regions also get two grouped submenus,
 * inbound and outbound, whose icon items carry tuple parameters. After the list is built, each
 * top-level MenuItem is pointed at the object itself through its CommandParameter.
 */
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.Common;
using GALVETIX.Watch.UI.WPF.Network.Objects.Mototrbo;
using GALVETIX.Watch.UI.WPF.Network.Objects.PerformanceMonitor;
using GALVETIX.Watch.UI.WPF.Network.Objects.RoIPGateway;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using System.Collections.Generic;
using System.Windows.Controls;

namespace GALVETIX.Watch.UI.WPF.Network.WatchContextMenu.Providers
{
	/// <summary>
	/// Each call to Get builds a new list from the object passed in and keeps no state between
	/// calls.
	/// </summary>
	public class MapViewContextMenuProvider : BaseProvider<MapViewContextMenuProvider>
	{
		/// <summary>
		/// Returns the menu entries in display order, with Separator controls between sections. The
		/// list is empty only for a repeater slot that is not disconnected. A null monObj fails
		/// every type test and ends in the generic branch.
		/// </summary>
		public override List<Control> Get(IMonitoringObject monObj)
		{
			// The locals below are assigned inside the if conditions, so each typed variable is
			// set only on the branch where its cast succeeded.
			List<Control> list = new List<Control>();
			GroupMenuDataItem groupMenuDataItem;
			GroupMenuDataItem groupMenuDataItem2;
			GroupMenuDataItem groupMenuDataItem3;
			GroupMenuDataItem groupMenuDataItem4;
			GroupMenuDataItem groupMenuDataItem5;
			GroupMenuDataItem groupMenuDataItem6;
			DeviceServerWatch deviceServerWatch;
			DeviceRepeater deviceRepeater;
			DeviceRoIPGatewaySwiftAgent deviceRoIPGatewaySwiftAgent;
			DeviceWatchPM deviceWatchPM;
			DeviceEnterprisePM deviceEnterprisePM;
			IRegionsHolder regionsHolder;
			FolderObject folderObject;
			UserObject userObject;
			// The order of these tests matters: an object that is more than one of these types
			// gets the menu of the first one tested. For example, a DeviceRepeater that also
			// implemented IRegionsHolder would get the repeater menu, with its extra state and
			// power commands, not the generic regions-holder menu.
			if ((deviceServerWatch = (monObj as DeviceServerWatch)) == null)
			{
				if ((deviceRepeater = (monObj as DeviceRepeater)) == null)
				{
					if ((deviceRoIPGatewaySwiftAgent = (monObj as DeviceRoIPGatewaySwiftAgent)) == null)
					{
						if ((deviceWatchPM = (monObj as DeviceWatchPM)) == null)
						{
							if ((deviceEnterprisePM = (monObj as DeviceEnterprisePM)) == null)
							{
								// IRegionsHolder is tested after the four concrete device types,
								// so it only catches region-holding objects that are none of them.
								if ((regionsHolder = (monObj as IRegionsHolder)) == null)
								{
									if (monObj is RepeaterSlotObj)
									{
										// A repeater slot gets no menu while its client status is
										// anything other than Disconnected. The early return hands
										// back the still-empty list and skips the CommandParameter
										// loop, which would have nothing to set anyway.
										if (monObj.State.ClientStatus != ConnectionStatus.Disconnected)
										{
											return list;
										}
										list.Add(new DeleteMenuDataItem(monObj.DeleteAi()));
									}
									else if ((folderObject = (monObj as FolderObject)) != null)
									{
										// A folder offers only adding a user. No location, colour
										// or delete entries are added here.
										list.Add(new BaseMenuDataItem(folderObject.AddUser()));
									}
									else if ((userObject = (monObj as UserObject)) != null)
									{
										// A user gets its properties entry, then a separator, then
										// the account-disable entry, and nothing else.
										list.Add(new BaseMenuDataItem(userObject.UserProperties()));
										list.Add(new Separator());
										list.Add(new BaseMenuDataItem(userObject.UserDisableAccount()));
									}
									else
									{
										// Fallback for every object not matched above, including
										// anything that is not a device, region holder, slot,
										// folder or user.
										list.Add(new BaseMenuDataItem(monObj.ShowOnMap()));
										list.Add(new BaseMenuDataItem(monObj.SetColorAi()));
										list.Add(new BaseMenuDataItem(monObj.ResetColorAi()));
										list.Add(new BaseMenuDataItem(monObj.SetLocationAi()));
										list.Add(new BaseMenuDataItem(monObj.RemoveLocationAi()));
										list.Add(new Separator());
										list.Add(new BaseMenuDataItem(monObj.MaintenanceModeAi()));
										list.Add(new Separator());
										list.Add(new DeleteMenuDataItem(monObj.DeleteAi()));
									}
								}
								else
								{
									list.Add(new BaseMenuDataItem(regionsHolder.ShowOnMap()));
									list.Add(new BaseMenuDataItem(regionsHolder.SetColorAi()));
									list.Add(new BaseMenuDataItem(regionsHolder.ResetColorAi()));
									list.Add(new BaseMenuDataItem(regionsHolder.SetLocationAi()));
									list.Add(new BaseMenuDataItem(regionsHolder.RemoveLocationAi()));
									// The inbound group: the three region commands share one
									// monObj, and their first tuple element is true. The outbound
									// group built next differs only in using false.
									groupMenuDataItem = new GroupMenuDataItem
									{
										DataItems = 
										{
											new IconMenuDataItem(regionsHolder.SetPolylineRegionAi())
											{
												// The typed null gives the tuple's third element a
												// static type, so the boxed parameter is a distinct
												// ValueTuple type per command (IPolylineRegion,
												// ICircleRegion or IRegion). These parameters sit on
												// items inside DataItems, not in the top-level list,
												// so the loop at the end does not replace them.
												CommandParameter = (true, monObj, (IPolylineRegion)null)
											},
											new IconMenuDataItem(regionsHolder.SetCircleRegionAi())
											{
												CommandParameter = (true, monObj, (ICircleRegion)null)
											},
											new IconMenuDataItem(regionsHolder.RemoveRegionAi())
											{
												CommandParameter = (true, monObj, (IRegion)null)
											}
										}
									};
									// The header background is bound to a theme resource rather
									// than given a fixed brush: Region1 for inbound here, Region2
									// for the outbound group.
									groupMenuDataItem.SetBinding(GroupMenuDataItem.SectionHeaderBackgroundProperty, new ThemeResourceExtension(new ThemeKeyExtension
									{
										ResourceKey = ThemeKeys.Region1SectionBackgroundBrush
									}).ResourceBinding);
									// The header text comes from the binding that txtInboundRegion
									// provides. The outbound group uses txtOutboundRegion the same
									// way.
									groupMenuDataItem.SetBinding(HeaderedItemsControl.HeaderProperty,
										new txtInboundRegion().ProvideBinding());
									list.Add(groupMenuDataItem);
									groupMenuDataItem2 = new GroupMenuDataItem
									{
										DataItems = 
										{
											new IconMenuDataItem(regionsHolder.SetPolylineRegionAi())
											{
												// false marks the outbound variant of the same three
												// commands, so a handler receiving the tuple can
												// tell the two groups apart by its first element.
												CommandParameter = (false, monObj, (IPolylineRegion)null)
											},
											new IconMenuDataItem(regionsHolder.SetCircleRegionAi())
											{
												CommandParameter = (false, monObj, (ICircleRegion)null)
											},
											new IconMenuDataItem(regionsHolder.RemoveRegionAi())
											{
												CommandParameter = (false, monObj, (IRegion)null)
											}
										}
									};
									groupMenuDataItem2.SetBinding(GroupMenuDataItem.SectionHeaderBackgroundProperty, new ThemeResourceExtension(new ThemeKeyExtension
									{
										ResourceKey = ThemeKeys.Region2SectionBackgroundBrush
									}).ResourceBinding);
									groupMenuDataItem2.SetBinding(HeaderedItemsControl.HeaderProperty,
										new txtOutboundRegion().ProvideBinding());
									list.Add(groupMenuDataItem2);
									// Maintenance mode and delete sit in their own sections after
									// the region groups, with delete always last for this type.
									list.Add(new Separator());
									list.Add(new BaseMenuDataItem(regionsHolder.MaintenanceModeAi()));
									list.Add(new Separator());
									list.Add(new DeleteMenuDataItem(regionsHolder.DeleteAi()));
								}
							}
							else
							{
								// The two performance-monitor device types get the same four
								// entries: map, location set and remove, and delete. There are no
								// separators and no colour, region or maintenance entries.
								list.Add(new BaseMenuDataItem(deviceEnterprisePM.ShowOnMap()));
								list.Add(new BaseMenuDataItem(deviceEnterprisePM.SetLocationAi()));
								list.Add(new BaseMenuDataItem(deviceEnterprisePM.RemoveLocationAi()));
								list.Add(new DeleteMenuDataItem(deviceEnterprisePM.DeleteAi()));
							}
						}
						else
						{
							list.Add(new BaseMenuDataItem(deviceWatchPM.ShowOnMap()));
							list.Add(new BaseMenuDataItem(deviceWatchPM.SetLocationAi()));
							list.Add(new BaseMenuDataItem(deviceWatchPM.RemoveLocationAi()));
							list.Add(new DeleteMenuDataItem(deviceWatchPM.DeleteAi()));
						}
					}
					else
					{
						// The RoIP gateway agent has no colour entries. After its region groups it
						// adds a reset entry with no separator before it.
						list.Add(new BaseMenuDataItem(deviceRoIPGatewaySwiftAgent.ShowOnMap()));
						list.Add(new BaseMenuDataItem(deviceRoIPGatewaySwiftAgent.SetLocationAi()));
						list.Add(new BaseMenuDataItem(deviceRoIPGatewaySwiftAgent.RemoveLocationAi()));
						// These two groups repeat the regions-holder layout exactly, with the same
						// true/false flags and Region1/Region2 header brushes, but take their
						// commands from the gateway object.
						groupMenuDataItem3 = new GroupMenuDataItem
						{
							DataItems = 
							{
								new IconMenuDataItem(deviceRoIPGatewaySwiftAgent.SetPolylineRegionAi())
								{
									CommandParameter = (true, monObj, (IPolylineRegion)null)
								},
								new IconMenuDataItem(deviceRoIPGatewaySwiftAgent.SetCircleRegionAi())
								{
									CommandParameter = (true, monObj, (ICircleRegion)null)
								},
								new IconMenuDataItem(deviceRoIPGatewaySwiftAgent.RemoveRegionAi())
								{
									CommandParameter = (true, monObj, (IRegion)null)
								}
							}
						};
						groupMenuDataItem3.SetBinding(GroupMenuDataItem.SectionHeaderBackgroundProperty, new ThemeResourceExtension(new ThemeKeyExtension
						{
							ResourceKey = ThemeKeys.Region1SectionBackgroundBrush
						}).ResourceBinding);
						groupMenuDataItem3.SetBinding(HeaderedItemsControl.HeaderProperty,
							new txtInboundRegion().ProvideBinding());
						list.Add(groupMenuDataItem3);
						groupMenuDataItem4 = new GroupMenuDataItem
						{
							DataItems = 
							{
								new IconMenuDataItem(deviceRoIPGatewaySwiftAgent.SetPolylineRegionAi())
								{
									CommandParameter = (false, monObj, (IPolylineRegion)null)
								},
								new IconMenuDataItem(deviceRoIPGatewaySwiftAgent.SetCircleRegionAi())
								{
									CommandParameter = (false, monObj, (ICircleRegion)null)
								},
								new IconMenuDataItem(deviceRoIPGatewaySwiftAgent.RemoveRegionAi())
								{
									CommandParameter = (false, monObj, (IRegion)null)
								}
							}
						};
						groupMenuDataItem4.SetBinding(GroupMenuDataItem.SectionHeaderBackgroundProperty, new ThemeResourceExtension(new ThemeKeyExtension
						{
							ResourceKey = ThemeKeys.Region2SectionBackgroundBrush
						}).ResourceBinding);
						groupMenuDataItem4.SetBinding(HeaderedItemsControl.HeaderProperty,
							new txtOutboundRegion().ProvideBinding());
						list.Add(groupMenuDataItem4);
						list.Add(new BaseMenuDataItem(deviceRoIPGatewaySwiftAgent.ResetAi()));
						list.Add(new Separator());
						list.Add(new BaseMenuDataItem(deviceRoIPGatewaySwiftAgent.MaintenanceModeAi()));
						list.Add(new Separator());
						list.Add(new DeleteMenuDataItem(deviceRoIPGatewaySwiftAgent.DeleteAi()));
					}
				}
				else
				{
					// The repeater menu is the longest: the full map, colour and location set,
					// both region groups, then a section of device control commands.
					list.Add(new BaseMenuDataItem(deviceRepeater.ShowOnMap()));
					list.Add(new BaseMenuDataItem(deviceRepeater.SetColorAi()));
					list.Add(new BaseMenuDataItem(deviceRepeater.ResetColorAi()));
					list.Add(new BaseMenuDataItem(deviceRepeater.SetLocationAi()));
					list.Add(new BaseMenuDataItem(deviceRepeater.RemoveLocationAi()));
					// These groups are built the same way as in the other region-holding branches,
					// with the true/false flags and Region1/Region2 brushes in the same order.
					groupMenuDataItem5 = new GroupMenuDataItem
					{
						DataItems = 
						{
							new IconMenuDataItem(deviceRepeater.SetPolylineRegionAi())
							{
								CommandParameter = (true, monObj, (IPolylineRegion)null)
							},
							new IconMenuDataItem(deviceRepeater.SetCircleRegionAi())
							{
								CommandParameter = (true, monObj, (ICircleRegion)null)
							},
							new IconMenuDataItem(deviceRepeater.RemoveRegionAi())
							{
								CommandParameter = (true, monObj, (IRegion)null)
							}
						}
					};
					groupMenuDataItem5.SetBinding(GroupMenuDataItem.SectionHeaderBackgroundProperty, new ThemeResourceExtension(new ThemeKeyExtension
					{
						ResourceKey = ThemeKeys.Region1SectionBackgroundBrush
					}).ResourceBinding);
					groupMenuDataItem5.SetBinding(HeaderedItemsControl.HeaderProperty,
						new txtInboundRegion().ProvideBinding());
					list.Add(groupMenuDataItem5);
					groupMenuDataItem6 = new GroupMenuDataItem
					{
						DataItems = 
						{
							new IconMenuDataItem(deviceRepeater.SetPolylineRegionAi())
							{
								CommandParameter = (false, monObj, (IPolylineRegion)null)
							},
							new IconMenuDataItem(deviceRepeater.SetCircleRegionAi())
							{
								CommandParameter = (false, monObj, (ICircleRegion)null)
							},
							new IconMenuDataItem(deviceRepeater.RemoveRegionAi())
							{
								CommandParameter = (false, monObj, (IRegion)null)
							}
						}
					};
					groupMenuDataItem6.SetBinding(GroupMenuDataItem.SectionHeaderBackgroundProperty, new ThemeResourceExtension(new ThemeKeyExtension
					{
						ResourceKey = ThemeKeys.Region2SectionBackgroundBrush
					}).ResourceBinding);
					groupMenuDataItem6.SetBinding(HeaderedItemsControl.HeaderProperty,
						new txtOutboundRegion().ProvideBinding());
					list.Add(groupMenuDataItem6);
					list.Add(new Separator());
					// These are the repeater control commands: reset, state enabled or disabled,
					// and power low or high. They sit between two separators.
					list.Add(new BaseMenuDataItem(deviceRepeater.ResetCommand()));
					list.Add(new BaseMenuDataItem(deviceRepeater.StateEnabledCommand()));
					list.Add(new BaseMenuDataItem(deviceRepeater.StateDisabledCommand()));
					list.Add(new BaseMenuDataItem(deviceRepeater.PowerLOWCommand()));
					list.Add(new BaseMenuDataItem(deviceRepeater.PowerHIGHCommand()));
					list.Add(new Separator());
					list.Add(new BaseMenuDataItem(deviceRepeater.MaintenanceModeAi()));
					list.Add(new Separator());
					list.Add(new DeleteMenuDataItem(deviceRepeater.DeleteAi()));
				}
			}
			else
			{
				// The server-watch device has no colour or region entries. Its sections are
				// location, connection, maintenance and settings.
				list.Add(new BaseMenuDataItem(deviceServerWatch.ShowOnMap()));
				list.Add(new BaseMenuDataItem(deviceServerWatch.SetLocationAi()));
				list.Add(new BaseMenuDataItem(deviceServerWatch.RemoveLocationAi()));
				list.Add(new Separator());
				list.Add(new BaseMenuDataItem(deviceServerWatch.ConnectAi()));
				list.Add(new BaseMenuDataItem(deviceServerWatch.DisconnectAi()));
				list.Add(new BaseMenuDataItem(deviceServerWatch.LogoutAi()));
				// Deleting a server uses DeleteServerAi, wrapped as a DeleteMenuDataItem like the
				// other delete entries, but it sits inside the connection section rather than
				// last.
				list.Add(new DeleteMenuDataItem(deviceServerWatch.DeleteServerAi()));
				list.Add(new Separator());
				list.Add(new BaseMenuDataItem(deviceServerWatch.MaintenanceModeAi()));
				list.Add(new Separator());
				list.Add(new BaseMenuDataItem(deviceServerWatch.EditSettingsAi(false)));
				list.Add(new BaseMenuDataItem(deviceServerWatch.OpenServerConfig()));
			}
			// Runs for every branch except the early slot return and walks only the top-level
			// list. Separators are not MenuItems, so they are skipped.
			foreach (Control item in list)
			{
				if (item is MenuItem menuItem)
				{
					// Any CommandParameter set on a top-level MenuItem before this point is
					// replaced with the monitored object itself.
					menuItem.CommandParameter = monObj;
				}
			}
			return list;
		}
	}
}
