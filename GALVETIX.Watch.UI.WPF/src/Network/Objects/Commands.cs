/*
 * Builds the context-menu and toolbar actions for monitoring objects, servers and user accounts,
 * each an ActionInfo wrapping an AsyncCommand with an execute body, a can-execute predicate, a
 * localized caption and an icon. Most factories create their ActionInfo once, keep it in a static
 * field and return that same instance for every target object, while MaintenanceModeAi and
 * EditSettingsAi build a new one on each call. Map and diagram actions find the
 * WidgetDockContainer hosting the UI element the action is attached to, tick the object's node in
 * that container's tree through CheckNode, then raise a Mediator event keyed by that container and
 * show a notification when no colleague handles it. Server actions connect, log out, disconnect or
 * delete a DeviceServerWatch, using the connection window assembled by CreateShowConnectWindowCmd,
 * CreateConnectCmd and CreateCancelConnect. User actions pick an AccountManagementStrategy from
 * the signed-in account's role.
 */
using DevExpress.Mvvm.Native;
using GALVETIX.AppFramework.UICore.Widgets;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Common.WPF.Framework.Commands.AsyncCommand;
using GALVETIX.Common.WPF.Framework.Mediator;
using GALVETIX.Common.WPF.Helpers;
using GALVETIX.Common.WPF.ViewModel;
using GALVETIX.Controls;
using GALVETIX.Description;
using GALVETIX.Tree.Model;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Tree.WPF;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Auth.Accounts;
using GALVETIX.Watch.Objects.Auth.Users;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;
using GALVETIX.Watch.Objects.Commands.StationProxy;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.UserManagement;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Network.Controls.ConnectionControl;
using GALVETIX.Watch.UI.WPF.Network.Objects.CapMax;
using GALVETIX.Watch.UI.WPF.Network.Objects.Common;
using GALVETIX.Watch.UI.WPF.Network.Objects.Mototrbo;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.RoIPGateway;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Network.Objects.Site;
using GALVETIX.Watch.UI.WPF.Network.Services.Data;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Services;
using GALVETIX.Watch.UI.WPF.Services.Notification;
using static GALVETIX.Watch.UI.WPF.Services.Windows;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GALVETIX.Watch.UI.WPF.Network.Objects
{
	using Grid = System.Windows.Controls.Grid;
	/// <summary>
	/// Static holder of extension factories. The command bodies read AssociatedUIObject from the
	/// shared static fields at execution time rather than capturing a UI element, so they resolve
	/// the window or dock container through whatever element the ActionInfo is associated with at
	/// that moment.
	/// </summary>
	public static class Commands
	{
		#region Карта

		/// <summary>
		/// Created on the first ShowOnMap call and reused for every object; the extension receiver
		/// is ignored and the target arrives as the command parameter.
		/// </summary>
		private static ActionInfo s_showOnMap;
		public static ActionInfo ShowOnMap(this IMonitoringObject a)
		{
			if (s_showOnMap == null)
			{
				s_showOnMap = new ActionInfo(
					new AsyncCommand<object>((o, token) =>
						{
							// The predicate below already requires an IMonitoringObject with both
							// latitude and longitude, so this cast expects that same parameter.
							IMonitoringObject monObj = (IMonitoringObject) o;
							{
								// Without a hosting dock container there is no map to address, so
								// the user is told a map is needed and the command ends without
								// raising any event.
								if (!TryGetContainer(s_showOnMap?.AssociatedUIObject, out WidgetDockContainer container))
								{
									Notifications.Show(() => s_showOnMap?.AssociatedUIObject, Resources.txtTreeWidgetNotFound, Resources.txtNeedMap);
									return Task.FromResult((object) null);
								}
								// Checks the object's node in this container's tree before the map
								// event is raised; CheckNode leaves the tree alone if the node is
								// absent or not checkable.
								CheckNode(o, container);
								// The key pairs this container with the event name, scoping the
								// request to this container; a false result means no colleague
								// handled it and is reported as a missing map.
								if (!Mediator.Instance.NotifyColleagues(new Tuple<WidgetDockContainer, string>(container, EventNames.MapShowOnMap),
									monObj))
								{
									Notifications.Show(() => container, Resources.txtTreeWidgetNotFound, Resources.txtNeedMap);
								}
								return Task.FromResult((object) null);
							}
						}, o => o is IMonitoringObject monObj && monObj.State?.Latitude != null && monObj.State?.Longitude != null),
					() => Resources.Instance.Cmd_ShowOnMap,
					ImageGeneration.ImagePriority.BackgroundColor, Icons.Icon_Watch_Menu_find_on_map);
			}
			return s_showOnMap;
		}

		private static ActionInfo s_setColorAi;

		public static ActionInfo SetColorAi(this IMonitoringObject a)
		{
			if (s_setColorAi == null)
			{
				s_setColorAi = new ActionInfo(
					new AsyncCommand<object>(async (o, token) =>
						{
							// Current colour, or null when State.Color is blank;
							// ColorConverter.ConvertFromString throws on text it cannot parse as a
							// colour.
							MonitoringObject monObj = (MonitoringObject) o;
							Color? color = null;
							if(!string.IsNullOrWhiteSpace(monObj.State.Color))
								color = (Color) ColorConverter.ConvertFromString(monObj.State.Color);
							// Set only by the Set button; closing the window by Cancel, Esc or the
							// title bar leaves it false and the command stops without sending
							// anything.
							bool success = false;
							// A semaphore with initial count zero turns the window into an
							// awaitable dialog: the window's closed callback releases it and the
							// command awaits that release before reading the result.
							using (var semaphore = new SemaphoreSlim(0))
							{
								// Two rows: the picker fills the star-sized row and the footer
								// with the buttons takes its natural height in the auto row.
								Grid d = new Grid()
									{
										RowDefinitions =
											{
												new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) },
												new RowDefinition() { Height = GridLength.Auto }
											}
									};
								ColorPicker cp = new ColorPicker {HideBorder = true};
								// Preselects the existing colour; with no colour the picker keeps
								// its own initial brush.
								if (color.HasValue)
								{
									cp.CurrentBrush = new SolidColorBrush(color.Value);
								}
								Button setBtn = new Button { Style = Application.Current.Resources["ImportantButtonStyle"] as Style, Margin = new Thickness(20) };
								setBtn.SetBinding(ContentControl.ContentProperty, new Properties.Bindings.Set().ProvideBinding());
								setBtn.Click += delegate(object sender, RoutedEventArgs args)
									{
										// The colour is rebuilt from the RGB channels only, so
										// the new Color is fully opaque.
										color = Color.FromRgb(cp.RValue, cp.GValue, cp.BValue);
										// Closing raises the closed callback that releases the
										// semaphore; success is set in the same handler, before
										// the awaiting code resumes on the dispatcher.
										Window.GetWindow((Button)sender)?.Close();
										success = true;
									};
								// Footer hosting the Set button next to a Cancel button.
								var b = new GALVETIX.Watch.UI.WPF.Controls.WindowFooterControl
									{
										ShowCancelButton = true,
										CancelCommand = CommandHelper.Instance.NewCmd(o1 =>
											{
												// Cancel only closes the window, so success stays
												// false and no colour is sent.
												Window.GetWindow(setBtn)?.Close();
											}),
										Elements = new ObservableCollection<UIElement>
											{
												setBtn,
											}
									};
								Grid.SetRow(cp, 0);
								Grid.SetRow(b, 1);
								d.Children.Add(cp);
								d.Children.Add(b);
								// Owner is the window of the element the action is attached to, or
								// none; the closed handler releases the semaphore however the
								// window is closed.
								Windows.ShowWindow(d, WindowType.MAP_COLOR_PICKER, monObj,
									s_setColorAi?.AssociatedUIObject != null ? Window.GetWindow(s_setColorAi.AssociatedUIObject) : null,
									null, delegate(object sender, EventArgs args) { semaphore.Release(); },
									new Properties.Bindings.SpecifyColor().ProvideBinding());
								await semaphore.WaitAsync();

								// Returning here disposes the semaphore on leaving the using
								// block; after a confirmed choice it is disposed the same way
								// before the colour is sent.
								if (!success) return Task.FromResult((object) null);
							}
							// Sends the chosen colour, then mirrors it locally in Color's string
							// form, e.g. RGB 16, 32, 48 becomes #FF102030 because the alpha is
							// always FF here.
							await monObj.SetColor(color, CancellationToken.None);
							monObj.State.Color = color.ToString();
							// The colour is already stored at this point; a missing container only
							// skips telling the map.
							if (!TryGetContainer(s_setColorAi?.AssociatedUIObject, out WidgetDockContainer container))
							{
								Notifications.Show(() => s_setColorAi?.AssociatedUIObject, Resources.txtTreeWidgetNotFound, Resources.txtNeedMap);
								return Task.FromResult((object) null);
							}
							CheckNode(o, container);
							// If no colleague handles the map refresh, a notification with the
							// success texts is shown rather than the missing-map one.
							if (!Mediator.Instance.NotifyColleagues(new Tuple<WidgetDockContainer, string>(container, EventNames.MapSetColor),
								(IMonitoringObject)o))
							{
								Notifications.Show(() => container, Resources.txtSetRssiOk, Resources.txtSetRssiOkOnAnotherTab);
							}
							return Task.FromResult((object) null);
						}, o =>
						{
							{
								// Requires the concrete MonitoringObject type, because the execute
								// body casts to it and calls SetColor on it.
								return o is MonitoringObject monObj && monObj.CanSetColor();
							}
						}),
					() => Resources.Instance.Cmd_SetColor,
					ImageGeneration.ImagePriority.TextColor, Icons.Icon_Watch_ContextMenu_color);
			}
			return s_setColorAi;
		}

		/// <summary>
		/// Created once by ResetColorAi and shared by every object.
		/// </summary>
		private static ActionInfo s_resetColorAi;

		public static ActionInfo ResetColorAi(this IMonitoringObject a)
		{
			if (s_resetColorAi == null)
			{
				s_resetColorAi = new ActionInfo(
					new AsyncCommand<object>(async (o, token) =>
						{
							MonitoringObject monObj = (MonitoringObject) o;
							// Sends a null colour, then empties State.Color so the predicate below
							// returns false until a colour is set again.
							await monObj.SetColor(null, CancellationToken.None);
							monObj.State.Color = null;
							return Task.FromResult((object) null);
						}, o =>
						{
							{
								// Offered only while a colour is stored and the object allows
								// colour changes.
								return o is MonitoringObject monObj &&
								       (!string.IsNullOrEmpty(monObj.State.Color) ) && monObj.CanSetColor();
							}
						}),
					() => Resources.Instance.Cmd_RemoveColor,
					ImageGeneration.ImagePriority.TextColor, Icons.Icon_Watch_ContextMenu_reset_color);
			}
			return s_resetColorAi;
		}

		/// <summary>
		/// Created once by SetLocationAi and shared by every object.
		/// </summary>
		private static ActionInfo s_setLocationAi;

		public static ActionInfo SetLocationAi(this IMonitoringObject a)
		{
			if (s_setLocationAi == null)
			{
				s_setLocationAi = new ActionInfo(
					new AsyncCommand<object>((o, token) =>
						{
							{
								if (!TryGetContainer(s_setLocationAi?.AssociatedUIObject, out WidgetDockContainer container))
								{
									Notifications.Show(() => s_setLocationAi?.AssociatedUIObject, Resources.txtTreeWidgetNotFound, Resources.txtNeedMapForGeo);
									return Task.FromResult((object) null);
								}
								// The node is checked before the map is asked to start placing the
								// object.
								CheckNode(o, container);
								if (!Mediator.Instance.NotifyColleagues(new Tuple<WidgetDockContainer, string>(container, EventNames.MapSetLocation),
									(IMonitoringObject)o))
								{
									
									Notifications.Show(() => container, Resources.txtTreeWidgetNotFound, Resources.txtNeedMapForGeo);
								}
								return Task.FromResult((object) null);
							}
						}, o =>
						{
							// Needs an object whose location may be set and a map in this action's
							// container that agrees to enter edit mode.
							if (!(o is IMonitoringObject monObj) || !monObj.CanSetLocation())
								return false;
							return MapCanEnterEditMode(s_setLocationAi, monObj);

						}),
					() => Resources.Instance.Cmd_SetLocation,
					ImageGeneration.ImagePriority.TextColor, Icons.Icon_Watch_ContextMenu_set_location);
			}
			return s_setLocationAi;
		}


		/// <summary>
		/// Created once by RemoveLocationAi and shared by every object.
		/// </summary>
		private static ActionInfo s_removeLocationAi;

		public static ActionInfo RemoveLocationAi(this IMonitoringObject a)
		{
			if (s_removeLocationAi == null)
			{
				s_removeLocationAi = new ActionInfo(
					new AsyncCommand<object>((o, token) =>
						{
							if (!TryGetContainer(s_removeLocationAi?.AssociatedUIObject, out WidgetDockContainer container))
							{
								
								Notifications.Show(() => s_setLocationAi?.AssociatedUIObject, Resources.txtTreeWidgetNotFound, Resources.txtNeedMapForGeo);
								return Task.FromResult((object) null);
							}
							// Checks the node in the tree before asking the map to remove the
							// location.
							CheckNode(o, container);
							if (!Mediator.Instance.NotifyColleagues(new Tuple<WidgetDockContainer, string>(container, EventNames.MapRemoveLocation),
								(IMonitoringObject)o))
							{
								Notifications.Show(() => container, Resources.txtTreeWidgetNotFound, Resources.txtNeedMapForGeo);
							}
							return Task.FromResult((object) null);
						}, o =>
						{
							{
								// Only an object with both coordinates set has a location to
								// remove, and it must still allow location changes and a map that
								// can enter edit mode.
								if (!(o is IMonitoringObject monObj) || monObj.State.Latitude == null || monObj.State.Longitude == null ||
								    !monObj.CanSetLocation()) return false;
								return MapCanEnterEditMode(s_removeLocationAi, monObj);

							}
						}),
					() => Resources.Instance.Cmd_RemoveLocation,
					ImageGeneration.ImagePriority.TextColor, Icons.Icon_Watch_ContextMenu_remove_location);
			}
			return s_removeLocationAi;
		}


		/// <summary>
		/// Command parameter is a value tuple of inbound flag, object and circle region; the flag
		/// selects the inbound or outbound region list of the IRegionsHolder.
		/// </summary>
		private static ActionInfo s_setCircleRegionAi;
		public static ActionInfo SetCircleRegionAi(this IRegionsHolder a)
		{
			if (s_setCircleRegionAi == null)
			{
				s_setCircleRegionAi = new ActionInfo(
					new AsyncCommand<object>((o, token) =>
						{
							if (!TryGetContainer(s_setCircleRegionAi?.AssociatedUIObject, out WidgetDockContainer container))
							{
								Notifications.Show(() => s_setLocationAi?.AssociatedUIObject, Resources.txtTreeWidgetNotFound, Resources.txtNeedMapForCirlce);
								return Task.FromResult((object) null);
							}
							(bool inbound, IMonitoringObject monObj, ICircleRegion region) param = ((bool inbound, IMonitoringObject monObj, ICircleRegion region)) o;
							CheckNode(param.monObj, container);
							// A null region is resolved to the first circle region in the chosen
							// list; that result is itself null when the list is null or holds no
							// circle.
							if (param.region == null)
							{
								var holder = (IRegionsHolder)param.monObj;
								// FirstOrDefault filtered to ICircleRegion yields a circle or
								// null, so this cast cannot fail.
								param.region = (ICircleRegion)(param.inbound
									? holder.InboundRegions?.FirstOrDefault(x => x is ICircleRegion)
									: holder.OutboundRegions?.FirstOrDefault(x => x is ICircleRegion));
							}
							// The whole tuple, with the resolved region, is the event payload.
							if (!Mediator.Instance.NotifyColleagues(new Tuple<WidgetDockContainer, string>(container, EventNames.MapSetCircleRegion),
								param))
							{
								Notifications.Show(() => container, Resources.txtTreeWidgetNotFound, Resources.txtNeedMapForCirlce);
							}
							return Task.FromResult((object) null);
						},
						o =>
						{
							// Item1 is the inbound flag and Item2 the object. The chosen list must
							// exist, hold nothing but circle regions and the holder must allow
							// region changes; e.g. an outbound list with one polyline region
							// rejects this action, while an empty list passes because Any returns
							// false on it.
							if (!(o is ValueTuple<bool, IMonitoringObject, ICircleRegion> regionTuple))
								return false;
							if (regionTuple.Item1 && !(regionTuple.Item2 is IRegionsHolder inboundRegionsHolder && inboundRegionsHolder.InboundRegions != null &&
								inboundRegionsHolder.InboundRegions?.Any(x => !(x is ICircleRegion)) != true && inboundRegionsHolder.CanSetRegion())) return false;
							if (!regionTuple.Item1 && !(regionTuple.Item2 is IRegionsHolder outboundRegionsHolder && outboundRegionsHolder.OutboundRegions != null &&
								outboundRegionsHolder.OutboundRegions?.Any(x => !(x is ICircleRegion)) != true && outboundRegionsHolder.CanSetRegion())) return false;
							// Finally the map in this action's container must agree to enter edit
							// mode.
							return MapCanEnterEditMode(s_setCircleRegionAi, regionTuple.Item2);
						}),
					() => Resources.Instance.Cmd_AddCircleRegion,
					ImageGeneration.ImagePriority.TextColor, Icons.Icon_Watch_Menu_circle, Icons.Icon_Watch_Menu_circle_disabled);
			}
			return s_setCircleRegionAi;
		}

		/// <summary>
		/// Created once by SetPolylineRegionAi; same tuple scheme as the circle action, with
		/// IPolylineRegion in place of ICircleRegion.
		/// </summary>
		private static ActionInfo s_setPolylineRegionAi;

		public static ActionInfo SetPolylineRegionAi(this IRegionsHolder a)
		{
			if (s_setPolylineRegionAi == null)
			{
				s_setPolylineRegionAi = new ActionInfo(
					new AsyncCommand<object>((o, token) =>
						{
							if (!TryGetContainer(s_setPolylineRegionAi?.AssociatedUIObject, out WidgetDockContainer container))
							{
								Notifications.Show(() => s_setLocationAi?.AssociatedUIObject, Resources.txtTreeWidgetNotFound, Resources.txtNeedMapForRegion);
								return Task.FromResult((object) null);
							}
							(bool inbound, IMonitoringObject monObj,
								IPolylineRegion region) param = ((bool inbound, IMonitoringObject monObj,
									IPolylineRegion region)) o;
							CheckNode(param.monObj, container);
							// A null region becomes the first polyline region in the chosen list,
							// or stays null when there is none.
							if (param.region == null)
							{
								var holder = (IRegionsHolder)param.monObj;
								param.region = (IPolylineRegion)(param.inbound
									? holder.InboundRegions?.FirstOrDefault(x => x is IPolylineRegion)
									: holder.OutboundRegions?.FirstOrDefault(x => x is IPolylineRegion));
							}
							if (!Mediator.Instance.NotifyColleagues(new Tuple<WidgetDockContainer, string>(container, EventNames.MapSetPolylineRegion), param))
							{
								Notifications.Show(() => container, Resources.txtTreeWidgetNotFound, Resources.txtNeedMapForRegion);
							}
							return Task.FromResult((object) null);
						}, o =>
						{
							// The chosen list must exist and contain only polyline regions; a list
							// that already holds a circle rejects this action.
							if (!(o is ValueTuple<bool, IMonitoringObject, IPolylineRegion> regionTuple))
								return false;
							if (regionTuple.Item1 && !(regionTuple.Item2 is IRegionsHolder inboundRegionsHolder && inboundRegionsHolder.InboundRegions != null &&
								inboundRegionsHolder.InboundRegions?.Any(x => !(x is IPolylineRegion)) != true && inboundRegionsHolder.CanSetRegion())) return false;
							if (!regionTuple.Item1 && !(regionTuple.Item2 is IRegionsHolder outboundRegionsHolder && outboundRegionsHolder.OutboundRegions != null &&
								outboundRegionsHolder.OutboundRegions?.Any(x => !(x is IPolylineRegion)) != true && outboundRegionsHolder.CanSetRegion())) return false;
							return MapCanEnterEditMode(s_setPolylineRegionAi, regionTuple.Item2);
						}),
					() => Resources.Instance.Cmd_AddRegion,
					ImageGeneration.ImagePriority.TextColor, Icons.Icon_Watch_ContextMenu_coverage_area,
					Icons.Icon_Watch_ContextMenu_coverage_area_disabled);
			}
			return s_setPolylineRegionAi;
		}

		/// <summary>
		/// Created once by RemoveRegionAi; its tuple carries a plain IRegion, so regions of any
		/// shape qualify.
		/// </summary>
		private static ActionInfo s_removeRegionAi;

		public static ActionInfo RemoveRegionAi(this IMonitoringObject a)
		{
			if (s_removeRegionAi == null)
			{
				s_removeRegionAi = new ActionInfo(
					new AsyncCommand<object>((o, token) =>
						{
							if (!TryGetContainer(s_removeRegionAi?.AssociatedUIObject, out WidgetDockContainer container))
							{
								Notifications.Show(() => s_setLocationAi?.AssociatedUIObject, Resources.txtTreeWidgetNotFound, Resources.txtNeedMapForDeleteRegion);
								return Task.FromResult((object) null);
							}
							(bool inbound, IMonitoringObject monObj, IRegion region) param = ((bool inbound, IMonitoringObject monObj, IRegion region)) o;
							CheckNode(param.monObj, container);
							// A null region is resolved to the first region of either shape in the
							// chosen list.
							if (param.region == null)
							{
								var holder = (IRegionsHolder)param.monObj;
								param.region = param.inbound ? holder.InboundRegions?.FirstOrDefault() : holder.OutboundRegions?.FirstOrDefault();
							}
							if (!Mediator.Instance.NotifyColleagues(new Tuple<WidgetDockContainer, string>(container, EventNames.MapRemoveRegion), param))
							{
								Notifications.Show(() => container, Resources.txtTreeWidgetNotFound, Resources.txtNeedMapForDeleteRegion);
							}
							return Task.FromResult((object) null);
						}, o =>
						{
							// Removal needs a non-empty list on the chosen side; a null list
							// counts as empty through the ?? false, and the map must also accept
							// edit mode.
							if (!(o is ValueTuple<bool, IMonitoringObject, IRegion> regionTuple))
								return false;
							if (regionTuple.Item1 && !(regionTuple.Item2 is IRegionsHolder inboundRegionsHolder &&
								(inboundRegionsHolder.InboundRegions?.Any() ?? false) && inboundRegionsHolder.CanSetRegion())) return false;
							if (!regionTuple.Item1 && !(regionTuple.Item2 is IRegionsHolder outboundRegionsHolder &&
								(outboundRegionsHolder.OutboundRegions?.Any() ?? false) && outboundRegionsHolder.CanSetRegion())) return false;
							return MapCanEnterEditMode(s_removeRegionAi, regionTuple.Item2);
						}),
					() => Resources.Instance.Cmd_RemoveRegion,
					ImageGeneration.ImagePriority.TextColor, Icons.Icon_Watch_Menu_Trash, Icons.Icon_Watch_Menu_Trash_Disabled);
			}
			return s_removeRegionAi;
		}

		#endregion

		#region Схема

		/// <summary>
		/// Created once by ShowOnDiagram and shared by every object.
		/// </summary>
		private static ActionInfo s_showOnDiagram;

		public static ActionInfo ShowOnDiagram(this IMonitoringObject a)
		{
			if (s_showOnDiagram == null)
			{
				s_showOnDiagram = new ActionInfo(
					new AsyncCommand<object>((o, token) =>
						{
							// Same container lookup as the map actions, but the notifications ask
							// for a topology view instead of a map.
							if (!TryGetContainer(s_showOnDiagram?.AssociatedUIObject, out WidgetDockContainer container))
							{
								Notifications.Show(() => s_showOnDiagram?.AssociatedUIObject, Resources.txtTreeWidgetNotFound, Resources.txtNeedTopology);
								return Task.FromResult((object) null);
							}
							CheckNode(o, container);
							// TopologyFocusOn is scoped to this container; when nothing handles
							// it, a topology-not-found notification is shown.
							if (!Mediator.Instance.NotifyColleagues(new Tuple<WidgetDockContainer, string>(container, EventNames.TopologyFocusOn),
								(IMonitoringObject)o))
							{
								Notifications.Show(() => container, Resources.txtTopologyNotFound, Resources.txtNeedTopology);
							}
							return Task.FromResult((object) null);
						}, o =>
						{
							// Offered for any monitoring object, without further state checks.
							return o is IMonitoringObject;
						}),
					() => Resources.Instance.Cmd_ShowOnDiagram,
					ImageGeneration.ImagePriority.BackgroundColor, Icons.Icon_Watch_Menu_find);
			}
			return s_showOnDiagram;
		}

		#endregion


		#region Сервера

		/// <summary>
		/// Public cached action created by DeleteAi.
		/// </summary>
		public static ActionInfo s_deleteAi;
		public static ActionInfo DeleteAi(this IMonitoringObject a)
		{
			if (s_deleteAi == null)
			{
				s_deleteAi = new ActionInfo(
					new AsyncCommand<object>((o, token) =>
						{
							IMonitoringObject targetMonitoringObject = (IMonitoringObject) o;
							// Removes the object's Data record from the network it belongs to.
							targetMonitoringObject.Network.Remove(targetMonitoringObject.Data);
							{
								return Task.FromResult((object) null);
							}
						}, o =>
						{
							{
								// && binds tighter than ||, so deletion is refused unless the
								// status is Soft, or the object is a DeviceServerWatch whose
								// status is Missed.
								if (!(o is IMonitoringObject monObj) ||
								    monObj.State.ClientStatus != ConnectionStatus.Soft &&
								    (!(monObj is DeviceServerWatch) ||
								     monObj.State.ClientStatus != ConnectionStatus.Missed)) return false;
								return true;
							}
						}),
					() => Resources.Instance.txtDelete,
					ImageGeneration.ImagePriority.TextColor, Icons.Icon_Watch_Menu_Trash);
			}
			return s_deleteAi;
		}

		/// <summary>
		/// Public cached action created by ResetAi, used only for RoIP gateway agents.
		/// </summary>
		public static ActionInfo s_resetAi;

		public static ActionInfo ResetAi(this DeviceRoIPGatewaySwiftAgent a)
		{
			if (s_resetAi == null)
			{
				s_resetAi = new ActionInfo(
					new AsyncCommand<object>(async (o, token) =>
						{
							DeviceRoIPGatewaySwiftAgent swiftAgent = (DeviceRoIPGatewaySwiftAgent) o;
							// Casting a null parameter yields null, and then nothing is sent.
							if (swiftAgent != null)
							{
								// Awaits the agent's reset response; a null, empty or blank
								// ErrorText counts as success and shows the agent's name with the
								// reset message, any other text is shown as an error.
								ResponseSwiftResetCommand command = await swiftAgent.DoResetCommand();
								if (string.IsNullOrWhiteSpace(command.ErrorText))
								{
									Notifications.Show(() => s_resetAi?.AssociatedUIObject, swiftAgent.State.Name, Resources.ResetCmtToSwiftAgent);
								}
								else
								{
									Notifications.Show(() => s_resetAi?.AssociatedUIObject, Resources.Error, command.ErrorText);
								}
							}
							{
								return Task.FromResult((object) null);
							}
						}, o =>
						{
							{
								// Reset is offered only while the agent's client status is
								// Connected.
								return o is DeviceRoIPGatewaySwiftAgent monObj && monObj.State.ClientStatus == ConnectionStatus.Connected;
							}
						}),
					() => Resources.Instance.Cmd_Reboot,
					ImageGeneration.ImagePriority.TextColor, Icons.Icon_Watch_Menu_Reload);
			}
			return s_resetAi;
		}
		
		/// <summary>
		/// The maintenance-mode control while its window is open; later invocations retarget it
		/// instead of opening another window, and the window's closed callback clears this field so
		/// the next call creates a fresh one.
		/// </summary>
		private static MaintenanceModeControl m_maintenanceModeControl;
		private static ActionInfo s_maintenanceModeAi;

		/// <summary>
		/// Builds a new ActionInfo on every call and overwrites s_maintenanceModeAi; the execute
		/// body works on the object this method was called on, captured by the closure, while the
		/// predicate checks the command parameter.
		/// </summary>
		public static ActionInfo MaintenanceModeAi(this IMonitoringObject monitoringObject)
		{
			s_maintenanceModeAi = new ActionInfo(
				new AsyncCommand<object>((o, token) =>
					{
						// Title starts as the object's name and is refined by type. The type tests
						// are independent, so each later match replaces or extends it; e.g. a
						// Mototrbo peer named R1 with owner Ops on a server whose info name is S
						// becomes "R1 / Ops (S)".
						string title = monitoringObject.State.Name;
						if (monitoringObject is DeviceRepeater repeater)
						{
							// A repeater's title is the PeerDescr resource filled with its peer
							// id, current channel name and system name.
							title = string.Format(Resources.PeerDescr, repeater.PeerId, repeater.GetCurrentChannelName(), repeater.SystemData.State.Name);
						}
						if (monitoringObject is DeviceRepeaterVirtual repeaterVirtual)
						{
							// Null names become empty strings so the appended parts below always
							// start from text.
							title = (repeaterVirtual.Name ?? "");
							if (!string.IsNullOrWhiteSpace(repeaterVirtual.SystemData?.State?.Name))
								title += " / " + repeaterVirtual.SystemData.State.Name;
							if(repeaterVirtual.ServerData?.Info != null)
								title += " (" + repeaterVirtual.ServerData.Info.Name + ")";
						}
						if (monitoringObject is DeviceMototrboPeer peer)
						{
							title = (peer.Name ?? "");
							if(!string.IsNullOrWhiteSpace(peer.Owner))
							title += " / " + peer.Owner;
							if(peer.ServerData?.Info != null)
							title += " (" + peer.ServerData.Info.Name + ")";
						}
						// A site's title gets its parent node's name from the tree in the
						// container hosting this action; without a container, node or parent data
						// the name stays as is.
						if (monitoringObject is SiteLEObject obSite)
						{

							if (TryGetContainer(s_maintenanceModeAi?.AssociatedUIObject, out var container))
							{
								var node = container.FindChild<XTreeControlGen<IMonitoringObject>>().Tree.FindNodesWith(obSite).FirstOrDefault();
								if (node?.Parent?.Data != null)
								{
									title += " / " + node.Parent.Data.State.Name;
								}
							}
						}
						// A CapMax RF site appends its CapMax system name when present, then
						// always the name of the network's first server in brackets.
						if (monitoringObject is DeviceCapMaxRfSite capMaxSite)
						{
							if(!string.IsNullOrWhiteSpace(capMaxSite.CapMax.State.Name))
								title += " / " + capMaxSite.CapMax.State.Name;
							title += " (" + capMaxSite.Network.FirstServer.State.Name + ")";
						}
						if (monitoringObject is DeviceRoIPGatewaySwiftAgent roIpSwiftDevice)
						{
							 title = (roIpSwiftDevice.Name ?? "");
							if (roIpSwiftDevice.ServerData?.Info != null)
								title += " (" + roIpSwiftDevice.ServerData.Info.Name + ")";
						}
						// Reuses the open control; SetCurrentValue updates the dependency
						// properties without removing any bindings set on them.
						if (m_maintenanceModeControl != null)
						{
							 m_maintenanceModeControl.SetCurrentValue(MaintenanceModeControl.MonitoringObjectProperty, monitoringObject);
							 m_maintenanceModeControl.SetCurrentValue(MaintenanceModeControl.MonitoringObjectNameProperty, title);
							 
						}
						else
						{
							 // DataContext is the network's first server, while the target object
							 // and its title go to dedicated properties.
							 m_maintenanceModeControl = new MaintenanceModeControl
							{
								DataContext = monitoringObject.Network.FirstServer,
								MonitoringObject = monitoringObject,
								MonitoringObjectName = title
							};
							 // Window closes on Esc, and its closed callback clears the field so a
							 // closed control is never reused.
							 Windows.ShowWindow(m_maintenanceModeControl, WindowType.MAINTENANCEMODE, m_maintenanceModeControl,s_maintenanceModeAi.TryGetWindow(),
								 (e, a) =>
								 {
									 m_maintenanceModeControl = null;
								 }, null, null, WindowInputBehaviour.OnEscClose);
						}


						return Task.FromResult((object) null);
					}, o =>
					{
						// A server is eligible while active; any other object needs an active
						// first server on its network, a status other than Soft and a licence.
						if (o is DeviceServerWatch server) return server.State.IsActive;
						if (o is IMonitoringObject mo)
						{
							DeviceServerWatch serverWatch = mo.Network.FirstServer;
							return serverWatch?.State != null && serverWatch.State.IsActive && mo.State.ClientStatus != ConnectionStatus.Soft && mo.State.IsLicensed;
						}
						return false;
					}),
				() => Resources.Instance.Cmd_MaintenanceMode,
				ImageGeneration.ImagePriority.TextColor, Icons.Icon_Watch_Menu_maintenance_mode);
			return s_maintenanceModeAi;
		}

		/// <summary>
		/// Builds the Connect command of a connection window. It reads the entered ConnectionInfo
		/// from the control, treats equal settings on an already connected server as success, and
		/// otherwise stores the settings and connects. Cancellation only calls onFail; other
		/// failures also show the error text on the control.
		/// </summary>
		public static AsyncCommand<object> CreateConnectCmd(ConnectionControlWatch c, Action<Control> onSuccess, Action onFail, Predicate<object> canExecute)
		{
			return new AsyncCommand<object>(async (x, ct) =>
				{
					// The parameter may be the server or a tree node holding it; anything else
					// makes the command do nothing.
					if (!IsWatchServer(x, out DeviceServerWatch obj))
						return Task.FromResult((object) null);
					try
					{
						// Clears the previous error before a new attempt.
						c.ErrorTextBody = null;
						ConnectionInfo info = c.Get();
						// Equal settings on a Connected server skip reconnecting and report
						// success straight away.
						if (ConnectionInfo.Comparer.Equals(obj.ConnectionInfo, info) &&
						    obj.State.ClientStatus == ConnectionStatus.Connected)
						{
							onSuccess(c);
							return Task.FromResult((object) null);
						}
						// Stored settings are updated before connecting, so the entered values
						// stay on the server even if the attempt then fails.
						obj.ConnectionInfo.Update(info);
						await obj.Connect(info.Params, info.Login, info.Password, obj.Network.Device);
						onSuccess(c);
					}
					catch (OperationCanceledException)
					{
						// Cancellation, e.g. through CreateCancelConnect, shows no error text;
						// only onFail runs.
						onFail?.Invoke();
					}
					catch (SigninException ex)
					{
						c.SetExternalError(new Properties.Bindings.Error_ServerCannotConnect().ProvideBinding(), ex.Message);
						onFail?.Invoke();
					}
					catch (AggregateException ex)
					{
						// An AggregateException is reduced to its innermost exception, so the
						// message shown is the underlying cause rather than the wrapper's text.
						c.SetExternalError(new Properties.Bindings.Error_ServerCannotConnect().ProvideBinding(), ex.GetBaseException().Message);
						onFail?.Invoke();
					}
					catch (Exception ex)
					{
						// Any other failure is shown the same way, with its own message.
						c.SetExternalError(new Properties.Bindings.Error_ServerCannotConnect().ProvideBinding(), ex.Message);
						onFail?.Invoke();
					}
					return Task.FromResult((object) null);
				},
				canExecute
			);
		}

		/// <summary>
		/// Opens the server connection window: a new ConnectionControlWatch prefilled from the
		/// server's stored ConnectionInfo and wired with its own connect and cancel commands.
		/// onSuccess receives the control after a successful connect, onClosing runs when the
		/// window closes, and owner supplies the owner window only when the window is shown.
		/// </summary>
		public static AsyncCommand<object> CreateShowConnectWindowCmd(Action<Control> onSuccess, Action onClosing, Predicate<object> canExecute, Func<Window> owner = null)
		{
			return new AsyncCommand<object>((x, ct) =>
				{
					if (!IsWatchServer(x, out DeviceServerWatch obj))
						return Task.FromResult((object) null);
					ConnectionControlWatch c = new ConnectionControlWatch
					{
						ConnObj = obj
					};
					c.Set(obj.ConnectionInfo);
					// Failures are already shown inside the control, so onFail is a no-op here;
					// Connect is enabled only while the control's input is valid.
					c.ConnectCmd = CreateConnectCmd(c, onSuccess, () =>  {}, _ => c.IsValid);
					c.ConnectCmdParameter = obj;
					// CreateCancelConnect reads ConnectCmd when it runs, so ConnectCmd has to be
					// assigned before this.
					c.CancelConnectCmd = CreateCancelConnect(c);

					// Shown with window type SERVER_CONNECT, the type DeleteServerAi looks up to
					// close an open connection window.
					Windows.ShowWindow(c, WindowType.SERVER_CONNECT, WindowType.SERVER_CONNECT,
						owner?.Invoke(),
						(e, a) =>
						{
							// On close the control is detached from the server before onClosing
							// runs.
							c.ConnObj = null;
							onClosing?.Invoke();
						}, null, null, WindowInputBehaviour.OnEscClose);
					return Task.FromResult((object) null);
				},
				canExecute
			);
		}

		/// <summary>
		/// Cancel button of the connection window: closes the window when no connect attempt is
		/// running, otherwise cancels the running one; CreateConnectCmd catches that as
		/// OperationCanceledException and, with the no-op onFail used by
		/// CreateShowConnectWindowCmd, the window stays open.
		/// </summary>
		public static AsyncCommand<object> CreateCancelConnect(ConnectionControlWatch control)
		{
			return new AsyncCommand<object>((obj, ct) =>
				{
					// Read at execution time, so it follows whatever ConnectCmd the control holds
					// when the button is pressed.
					var x = control.ConnectCmd;
					if (x.IsFinished)
					{
						Window.GetWindow(control)?.Close();
					}
					else
					{
						x.CancelCommand.Execute(null);
					}
					return Task.FromResult((object) null);
				}
			);
		}

		/// <summary>
		/// Created once by ConnectAi and shared by every server.
		/// </summary>
		private static ActionInfo s_connectAi;

		public static ActionInfo ConnectAi(this DeviceServerWatch a)
		{
			if (s_connectAi == null)
			{
				s_connectAi = new ActionInfo(
					new AsyncCommand<object>(
						async (x, ct) =>
						{
							DeviceServerWatch server = (DeviceServerWatch) x;
							// With a remembered password the stored settings are used through
							// NetworkConnectionFixer; otherwise the connection window opens and
							// closes itself after a successful connect.
							if(server.ConnectionInfo.RememberPassword)
							{
								await new NetworkConnectionFixer().Run(server);
							}
							else
							{
								await CreateShowConnectWindowCmd(c =>
									{
										c.TryCloseWindow();
									}, null,
									x1 => CanEditConnections(x1) && CanConnectWatch(x1),
									s_connectAi.TryGetWindow
								).ExecuteAsync(x);
							}
							{
								return Task.FromResult((object) null);
							}
						},
						o =>
						{
							{
								// Offered only for inactive servers that can execute commands.
								return o is DeviceServerWatch monObj && !monObj.State.IsActive && monObj.CanExecuteCommands();
							}
						}
					),
					() => Resources.Instance.Cmd_Connect,
					ImageGeneration.ImagePriority.TextColor,
					Icons.Icon_Watch_ContextMenu_connect);
			}
			return s_connectAi;
		}

		/// <summary>
		/// Public cached action created by LogoutAi.
		/// </summary>
		public static ActionInfo s_logoutAi;

		public static ActionInfo LogoutAi(this IMonitoringObject a)
		{
			if (s_logoutAi == null)
			{
				s_logoutAi = new ActionInfo(
					new AsyncCommand<object>(
						async (x, ct) =>
						{
							// Logs out first, then opens the connection window so the user can
							// sign in again.
							await ((DeviceServerWatch) x).Logout();
							await CreateShowConnectWindowCmd(c =>
									{
										c.TryCloseWindow();
									}, null,
									x1 => CanEditConnections(x1) && CanConnectWatch(x1),
									s_connectAi.TryGetWindow
								).ExecuteAsync(x);
							{
								return Task.FromResult((object) null);
							}
						},
						o =>
						{
							{
								// Offered while the server can execute commands and is Connected
								// or Connecting, the exact complement of CanConnectWatch.
								return o is DeviceServerWatch monObj && CanEditConnections(monObj) && !CanConnectWatch(monObj);
							}
						}
					),
					() => Resources.Instance.Cmd_Logout,
					ImageGeneration.ImagePriority.TextColor,
					Icons.Icon_Watch_Menu_logout);
			}
			return s_logoutAi;
		}

		/// <summary>
		/// Created once by DisconnectAi; offered in the same states as logout.
		/// </summary>
		private static ActionInfo s_disconnectAi;

		public static ActionInfo DisconnectAi(this DeviceServerWatch a)
		{
			if (s_disconnectAi == null)
			{
				s_disconnectAi = new ActionInfo(
					new AsyncCommand<object>(async (x, ct) =>
						{
							await ((DeviceServerWatch) x).Disconnect();
							{
								return Task.FromResult((object) null);
							}
						}, o =>
						{
							{
								return o is DeviceServerWatch monObj && CanEditConnections(monObj) && !CanConnectWatch(monObj);
							}
						}),
					() => Resources.Instance.Cmd_Disconnect,
					ImageGeneration.ImagePriority.TextColor,
					Icons.Icon_Watch_ContextMenu_disconnect);
			}
			return s_disconnectAi;
		}

		/// <summary>
		/// Created once by DeleteServerAi and shared by every server.
		/// </summary>
		private static ActionInfo s_deleteServerAi;

		public static ActionInfo DeleteServerAi(this DeviceServerWatch a)
		{
			if (s_deleteServerAi == null)
			{
				s_deleteServerAi = new ActionInfo(
					new AsyncCommand<object>(async (o, token) =>
						{
							DeviceServerWatch server = (DeviceServerWatch)o;
							// Any open connection window is closed first.
							if (WindowHelper.TryGetWindowByKey(WindowType.SERVER_CONNECT, out var window))
							{
								window.Close();
							}

							 // Order: disconnect, remove the server record, clear FirstServer,
							 // clear the feeds and records, then broadcast ServerRemoved with the
							 // server as payload.
							 MonitoringNetwork network = server.Network;
							await server.Disconnect();
							server.Network.Remove(server.Data);
							network.FirstServer = null;
							server.Network.RecordsSource.ClearFeedsAndRecords();
							Mediator.Instance.NotifyColleagues(EventNames.ServerRemoved, server);
							{
								return Task.FromResult((object) null);
							}
						}, o =>
						{
							{
								// A server can be deleted only when it is neither Connected nor
								// Connecting and can execute commands.
								return o is DeviceServerWatch m && CanEditConnections(m) && CanConnectWatch(m);
							}
						}),
					() => Resources.Instance.txtDelete,
					ImageGeneration.ImagePriority.TextColor, Icons.Icon_Watch_Menu_Trash);
			}
			return s_deleteServerAi;
		}

		/// <summary>
		/// Rebuilt by every EditSettingsAi call, so the execute body captures that call's
		/// imSettings.
		/// </summary>
		static ActionInfo s_editSettingsAi;

		/// <param name="imSettings">Показать сразу окно настроек IM сервера</param>
		public static ActionInfo EditSettingsAi(this DeviceServerWatch a, bool imSettings = false)
		{
			s_editSettingsAi = new ActionInfo(
				new AsyncCommand<object>((o, token) =>
					{
						DeviceServerWatch entity = (DeviceServerWatch) o;

						// The settings control is one shared instance; its DataContext is pointed
						// at this server before the window is shown.
						ServerSettingsControl.Instance.DataContext = entity;
						Windows.ShowServerSettingsWindow(ServerSettingsControl.Instance, WindowType.SERVER_SETTINGS, entity, s_editSettingsAi.TryGetWindow());
						// With imSettings the IM page is selected after the window has been shown.
						if (imSettings)
						{
							ServerSettingsControl.Instance.SelectItem(ServerSettingsControl.Instance.ImItem);
						}
						return Task.FromResult((object)null);
					}, o => o is DeviceServerWatch m && m.State.IsActive),
				() => Resources.Instance.Cmd_Settings,
				ImageGeneration.ImagePriority.TextColor,
				Icons.Icon_Watch_Menu_Setting);
			return s_editSettingsAi;
		}

		/// <summary>
		/// Created once by AddUser and shared by every folder.
		/// </summary>
		private static ActionInfo s_addUserAi;

		public static ActionInfo AddUser(this FolderObject a)
		{
			if (s_addUserAi == null)
			{
				s_addUserAi = new ActionInfo(
					// ReSharper disable once AssignNullToNotNullAttribute
					new AsyncCommand<object>((o, token) =>
						{
							FolderObject folder = (FolderObject)o;
							if (folder != null && folder.TryGetServer(out DeviceServerWatch server))
							{
								AccountManagementStrategy strategy = null;
								// Strategy follows the signed-in account's role; any other role
								// leaves it null and the command does nothing.
								switch (server.Account.Role)
								{
									case UserRole.Standard:
										strategy = AccountManagementStrategy.ForUser(server, s_addUserAi.TryGetWindow);
										break;
									case UserRole.Administrator:
										strategy = AccountManagementStrategy.ForAdmin(server, s_addUserAi.TryGetWindow);
										break;
								}

								// Starts adding a new account with a default argument.
								strategy?.OnAdd(default);
							}

							return Task.FromResult((object) null);
						}, o =>
						{
							// Adding users is offered only on an active server whose signed-in
							// account is an administrator.
							FolderObject m = (FolderObject)o;
							return m != null && m.TryGetServer(out DeviceServerWatch server) &&
							       server?.State != null && server.State.IsActive &&
							       server.Account != null && server.Account.Role == UserRole.Administrator;
						}),
					() => Resources.Instance.Cmd_NewUser,
					ImageGeneration.ImagePriority.TextColor, Icons.Icon_Watch_Toolbar_plus);
			}
			return s_addUserAi;
		}


		/// <summary>
		/// Created once by UserProperties and shared by every user.
		/// </summary>
		private static ActionInfo s_userProperties;

		public static ActionInfo UserProperties(this UserObject a)
		{
			if (s_userProperties == null)
			{
				s_userProperties = new ActionInfo(
					new AsyncCommand<object>(async (o, token) =>
						{
							UserObject userObject = (UserObject)o;
							if (userObject != null && userObject.TryGetServer(out DeviceServerWatch server))
							{
								// Looks the account up by login on the server; an unknown login
								// ends the command quietly.
								var account = await server.FindAcc(userObject.Info.Login);
								if (account == null)
								{
									return Task.FromResult((object) null);
								}
								AccountDescriptor descriptor = new AccountDescriptor(account.Acc, account.ChangeLog);
								AccountManagementStrategy strategy = null;
								switch (server.Account.Role)
								{
									case UserRole.Standard:
										strategy = AccountManagementStrategy.ForUser(server, s_userProperties.TryGetWindow);
										break;
									case UserRole.Administrator:
										strategy = AccountManagementStrategy.ForAdmin(server, s_userProperties.TryGetWindow);
										break;
								}

								// When the strategy can edit the account it opens its editor;
								// otherwise, including when no strategy matches the role, the
								// account is shown through ShowAccountCommand.
								if (strategy != null && strategy.CanEdit(descriptor))
								{
									strategy.OnEdit(descriptor);
								}
								else
								{
									GALVETIX.Watch.UI.WPF.Controls.Settings.Server.UserManagement.Commands.ShowAccountCommand command =
										new GALVETIX.Watch.UI.WPF.Controls.Settings.Server.UserManagement.Commands.ShowAccountCommand(descriptor);
									await command.Execute(s_userProperties.TryGetWindow(), null);
								}
							}
							return Task.FromResult((object) null);
						}, o =>
						{
							UserObject m = (UserObject)o;
							// Properties are offered to any signed-in role, unlike the other user
							// actions.
							return m != null && m.TryGetServer(out DeviceServerWatch server) &&
							       server?.State != null && server.State.IsActive &&
							       server.Account != null;
						}),
					() => Resources.Instance.txtProperties,
					ImageGeneration.ImagePriority.TextColor, Icons.Icon_Watch_Menu_userProperties);
			}
			return s_userProperties;
		}

		/// <summary>
		/// Created once by UserForgetAllDevices and shared by every user.
		/// </summary>
		private static ActionInfo s_userForgetAllDevices;

		public static ActionInfo UserForgetAllDevices(this UserObject a)
		{
			if (s_userForgetAllDevices == null)
			{
				s_userForgetAllDevices = new ActionInfo(
					new AsyncCommand<object>(async (o, token) =>
						{
							UserObject userObject = (UserObject)o;
							if (userObject != null && userObject.TryGetServer(out DeviceServerWatch server))
							{
								var account = await server.FindAcc(userObject.Info.Login);
								if (account == null)
								{
									return Task.FromResult((object) null);
								}
								AccountDescriptor descriptor = new AccountDescriptor(account.Acc, account.ChangeLog);
								AccountManagementStrategy strategy = null;
								switch (server.Account.Role)
								{
									case UserRole.Standard:
										strategy = AccountManagementStrategy.ForUser(server, s_userForgetAllDevices.TryGetWindow);
										break;
									case UserRole.Administrator:
										strategy = AccountManagementStrategy.ForAdmin(server, s_userForgetAllDevices.TryGetWindow);
										break;
								}

								// The strategy chosen by role performs the forget-devices step;
								// other roles do nothing.
								strategy?.OnForgetAllDevices(descriptor);
							}
							return Task.FromResult((object) null);
						}, o =>
						{
							UserObject m = (UserObject)o;
							return m != null && m.TryGetServer(out DeviceServerWatch server) &&
							       server?.State != null && server.State.IsActive &&
							       server.Account != null && server.Account.Role == UserRole.Administrator;
						}),
					() => Resources.Instance.Accounts_ForgetDevices,
					ImageGeneration.ImagePriority.TextColor, Icons.Icon_Watch_Menu_forget);
			}
			return s_userForgetAllDevices;
		}

		/// <summary>
		/// Created once by UserDisableAccount and shared by every user.
		/// </summary>
		private static ActionInfo s_userDisableAccount;

		public static ActionInfo UserDisableAccount(this UserObject a)
		{
			if (s_userDisableAccount == null)
			{
				s_userDisableAccount = new ActionInfo(
					new AsyncCommand<object>( async (o, token) =>
						{
							UserObject userObject = (UserObject)o;
							if (userObject != null && userObject.TryGetServer(out DeviceServerWatch server))
							{
								var account = await server.FindAcc(userObject.Info.Login);
								if (account == null)
								{
									return Task.FromResult((object) null);
								}

								AccountDescriptor descriptor = new AccountDescriptor(account.Acc,account.ChangeLog);
								AccountManagementStrategy strategy = null;
								switch (server.Account.Role)
								{
									case UserRole.Standard:
										strategy = AccountManagementStrategy.ForUser(server, s_userForgetAllDevices.TryGetWindow);
										break;
									case UserRole.Administrator:
										strategy = AccountManagementStrategy.ForAdmin(server, s_userForgetAllDevices.TryGetWindow);
										break;
								}
								// Hands the account to the role's strategy through OnBan.
								strategy?.OnBan(descriptor);
								if(descriptor.IsBanned)
									strategy?.CanUnban(descriptor);
								else
									strategy?.CanBan(descriptor);

							}
							return Task.FromResult((object) null);
						}, o =>
						{
							// Administrators only, and never for the account they are signed in
							// with, compared by login.
							UserObject m = (UserObject)o;
							return m != null && m.TryGetServer(out DeviceServerWatch server) &&
							       server?.State != null && server.State.IsActive &&
							       server.Account != null && server.Account.Role == UserRole.Administrator &&
							       m.Info.Login != server.Account.Login;
						}),
					() => Resources.Instance.Cmd_DisableAccount,
					ImageGeneration.ImagePriority.TextColor, Icons.Icon_Watch_Menu_disableradio);
			}
			return s_userDisableAccount;
		}

		/// <summary>
		/// Public field that callers outside this class assign; nothing here creates it.
		/// </summary>
		public static ActionInfo s_openServerConfig;

		/// <summary>
		/// Returns the stored action as it is, which is null while the field is unset.
		/// </summary>
		public static ActionInfo OpenServerConfig(this DeviceServerWatch a)
		{
			return s_openServerConfig;
		}

		public static ActionInfo s_openImAi;

		/// <summary>
		/// Returns s_openImAi as stored, null while it is unset.
		/// </summary>
		public static ActionInfo OpenImAi()
		{
			return s_openImAi;
		}

		#endregion

		#region ServerConnection

		/// <summary>
		/// True for a server, or a tree node holding one, whose status is neither Connected nor
		/// Connecting; e.g. Missed or Soft allow connecting.
		/// </summary>
		private static bool CanConnectWatch(object x)
		{
			return IsWatchServer(x, out var server) && (server.State.ClientStatus != ConnectionStatus.Connected &&
			                                           server.State.ClientStatus != ConnectionStatus.Connecting);
		}

		/// <summary>
		/// Any monitoring object that reports it can execute commands.
		/// </summary>
		private static bool CanEditConnections(object x)
		{
			return x is IMonitoringObject monObj && monObj.CanExecuteCommands();
		}
		/// <summary>
		/// Accepts the server itself or a tree node whose Data is a server; otherwise the out value
		/// is null and the result false.
		/// </summary>
		private static bool IsWatchServer(object x, out DeviceServerWatch obj)
		{
			DeviceServerWatch s = x as DeviceServerWatch;
			if (!(x is DeviceServerWatch))
				s = (x as INode<IMonitoringObject>)?.Data as DeviceServerWatch;

			obj = s;
			return obj != null;
		}
		#endregion

		#region Utils

		/// <summary>
		/// Sends the colour as a SetColor topic addressed to the object's Wid through a
		/// DataManager2 on the object's network; a cleared colour passes a null Color?, whose
		/// ToString is what gets sent. The task is already complete on return, so awaiting it does
		/// not wait for any reply.
		/// </summary>
		private static Task SetColor(this IMonitoringObject monObj, Color? color, CancellationToken ct)
		{
			DataManager2 manager = new DataManager2(monObj.Network,null);
			manager.Send(monObj.Data.Wid, TopicType.SetColor, color.ToString());
			return Task.CompletedTask;
		}

		/// <summary>
		/// Walks up from the element to a WidgetDockContainer. Popup content, such as a context
		/// menu, is not inside the container's tree, so the search restarts from the popup's
		/// placement target; a null element gives false at once.
		/// </summary>
		private static bool TryGetContainer(DependencyObject target, out WidgetDockContainer container)
		{ 
			if (target == null)
			{
				container = null;
				return false;
			}
			container = target.FindAncestor<WidgetDockContainer>();
			if (container == null)
			{
				var popup = target.FindAncestor<System.Windows.Controls.Primitives.Popup>();
				if (popup?.PlacementTarget != null)
				{
					container = popup.PlacementTarget.FindAncestor<WidgetDockContainer>();
				}
			}
			return container != null;
		}

		/// <summary>
		/// Ticks the object's node and its branch in the container's tree, raises the tree's
		/// checked-changed notification once, then recomputes the root's state from its leaves.
		/// </summary>
		private static void CheckNode(object o, WidgetDockContainer container)
		{
			IMonitoringObject monObj = (IMonitoringObject) o;
			XTreeControlGen<IMonitoringObject> tree = container.FindChild<XTreeControlGen<IMonitoringObject>>();
			INode<IMonitoringObject> node = tree.Tree.FindNodesWith(monObj).FirstOrDefault();
			// An object with no node in this tree, or a node whose check box is disabled, is left
			// unchanged.
			if (node == null)
			{
				return;
			}
			if (!node.IsCheckedEnabled)
			{
				return;
			}
			node.SetIsCheckedUpAndDown(true);
			node.SetIsCheckedSilently(true);
			node.IsCheckedPropertyRefresh();
			tree.FireNodeIsCheckedChanged(node, true);
			node.Root.SetIsCheckedByLeafValues(true);
		}

		/// <summary>
		/// Null when the action or its associated element is missing, so callers can pass it as an
		/// optional owner.
		/// </summary>
		private static Window TryGetWindow(this ActionInfo ai)
		{
			if (ai == null)
			{
				return null;
			}
			if (ai.AssociatedUIObject == null)
			{
				return null;
			}

			return Window.GetWindow(ai.AssociatedUIObject);
		}

		/// <summary>
		/// Asks every map colleague registered for the action's container whether it can edit the
		/// object's node data; all answers must be yes, and with no answers All returns true.
		/// Without a container the result is false.
		/// </summary>
		private static bool MapCanEnterEditMode(ActionInfo ai, IMonitoringObject monObj)
		{
			if (TryGetContainer(ai?.AssociatedUIObject, out WidgetDockContainer container))
			{
				INode<IMonitoringObject> node = monObj.GetNode();
				var ans = Mediator.Instance.AskColleagues<IMonitoringObject, bool>(new Tuple<WidgetDockContainer, string>(container, EventNames.MapCanEnterEditMode), node.Data).ToList();
				return ans.All(yes => yes);
			}
			return false;
		}

		#endregion
	}
}
