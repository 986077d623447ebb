/*
 * Turns a monitoring-object tree node plus a view type into the controls of a context menu, as
 * menu items and separators. Both converter forms unwrap the node to its Data and pass it, with
 * the view type, to the typed Convert. That method picks a per-view provider singleton and copies
 * the provider's result into a new list. Providers derive from BaseProvider<T>; their Get builds
 * new controls on every call and sets each menu item's CommandParameter to the monitoring object,
 * so the wrapped commands receive that object when invoked. Inputs that do not match return
 * Binding.DoNothing, which leaves the bound target unchanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Common.WPF.ViewModel;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.Common;
using GALVETIX.Watch.UI.WPF.Network.Objects.CapMax;
using GALVETIX.Watch.UI.WPF.Network.Objects.Mototrbo;
using GALVETIX.Watch.UI.WPF.Network.Objects.RoIPGateway;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Network.Objects.Site;
using GALVETIX.Watch.UI.WPF.Network.Objects.SystemWatch;
using GALVETIX.Watch.UI.WPF.Network.WatchContextMenu.Providers;

namespace GALVETIX.Watch.UI.WPF.Network.WatchContextMenu
{
    [ValueConversion(typeof(INode<IMonitoringObject>), typeof(IList<ActionInfo>), ParameterType = typeof(ContextMenuViewType))]
    public class MonObjectContextMenuConverter : MarkupExtension, IValueConverter, IMultiValueConverter
    {
        /// <summary>
        /// Shared instance for code that needs the converter without markup; when the class is used
        /// as a markup extension, ProvideValue hands back the object the parser created.
        /// </summary>
        public static MonObjectContextMenuConverter Instance { get; } = new MonObjectContextMenuConverter();

        /// <summary>
        /// Single-binding form: the node comes from the bound value and the view type from the
        /// converter parameter, which must be a boxed ContextMenuViewType. A string parameter, or a
        /// value that is not an INode&lt;IMonitoringObject&gt;, yields DoNothing.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var mo = value as INode<IMonitoringObject>;
            if (mo != null && parameter is ContextMenuViewType)
            {
                ContextMenuViewType viewType = (ContextMenuViewType) parameter;
                return Convert(mo.Data, viewType);
            }
            return Binding.DoNothing;
        }

        /// <summary>
        /// Conversion is one-way; writing a value back from the menu throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Multi-binding form: exactly two values are expected, the node first and the view type
        /// second. Any other count, a first value that is not a node, or a second value that is not
        /// the enum yields DoNothing.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values.Length == 2)
            {
                var mo = values[0] as INode<IMonitoringObject>;
                if (mo != null)
                {
                    object o = values[1];
                    if (o is ContextMenuViewType)
                    {
                        var viewType = (ContextMenuViewType) o;
                        return Convert(mo.Data, viewType);
                    }
                }
            }
            return Binding.DoNothing;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        /// <summary>
        /// Dispatches on the view type, and any value other than Map, Topology, MCV or
        /// DiagMototrboPeers falls to the default provider. For example, Topology calls
        /// TopologyViewContextMenuProvider.Instance.Get(monObj), and ToList copies that result into
        /// a new list for the caller.
        /// </summary>
        public List<Control> Convert(IMonitoringObject monObj, ContextMenuViewType viewType)
        {
            switch (viewType)
            {
                case ContextMenuViewType.Map:
                {
                    return
                        BaseProvider<MapViewContextMenuProvider>.Instance.Get(monObj)
                            .ToList();
                }
                case ContextMenuViewType.Topology:
                {
                    return
                        BaseProvider<TopologyViewContextMenuProvider>.Instance.Get(monObj)
                            .ToList();
                }
                case ContextMenuViewType.MCV:
                {
                    return
                        BaseProvider<MCVContextMenuProvider>.Instance.Get(monObj)
                            .ToList();
                }

                case ContextMenuViewType.DiagMototrboPeers:
                {
                    return
                        BaseProvider<DiagMototrboPeersContextMenuProvider>.Instance.Get(monObj)
                            .ToList();
                }
                default:
                {
                    return
                        BaseProvider<DefaultContextMenuProvider>.Instance.Get(monObj)
                            .ToList();
                }
            }
        }
    }
}

namespace GALVETIX.Watch.UI.WPF.Network.WatchContextMenu.Providers
{
    /// <summary>
    /// Base for providers, with T meant to be the deriving class itself so that Instance is typed
    /// as that provider. A provider can also be bound directly as a converter, and then it takes
    /// the monitoring object itself rather than its tree node.
    /// </summary>
    public abstract class BaseProvider<T> : MarkupExtension, IValueConverter
    {
        /// <summary>
        /// One instance exists per closed generic type, created by Activator when the type is first
        /// used. T therefore needs a public parameterless constructor, or the type's static
        /// initialization fails on first access.
        /// </summary>
        public static T Instance { get; } = Activator.CreateInstance<T>();

        public abstract List<Control> Get(IMonitoringObject node);

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        /// <summary>
        /// The converter parameter and the target type are ignored; a value that is not an
        /// IMonitoringObject, including null, yields DoNothing.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var monObj = value as IMonitoringObject;
            if (monObj != null)
            {
                return Get(monObj);
            }
            return Binding.DoNothing;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    public class DefaultContextMenuProvider : BaseProvider<DefaultContextMenuProvider>
    {
        /// <summary>
        /// Always yields exactly one delete item: server objects get the server-specific delete
        /// action and all other objects get the generic one.
        /// </summary>
        public override List<Control> Get(IMonitoringObject monObj)
        {
            var list = new List<Control>();

            var serverObj = monObj as DeviceServerWatch;
            if (serverObj != null)
            {
                list.Add(new DeleteMenuDataItem(Commands.DeleteServerAi(serverObj)));
            }
            else
            {
                list.Add(new DeleteMenuDataItem(Commands.DeleteAi(monObj)));
            }

            // The cast holds because both branches add only a DeleteMenuDataItem; the parameter
            // set here is what the wrapped command's Execute and CanExecute receive.
            foreach (var l in list)
            {
                ((BaseMenuDataItem) l).CommandParameter = monObj;
            }

            return list;
        }
    }

    public class DiagMototrboPeersContextMenuProvider : BaseProvider<DiagMototrboPeersContextMenuProvider>
    {
        /// <summary>
        /// Branches are tested in order and only the first match adds items, so an object that
        /// matches an earlier type test never reaches a later one; an object that matches none gets
        /// only a delete item.
        /// </summary>
        public override List<Control> Get(IMonitoringObject monObj)
        {
            var list = new List<Control>();

            var serverObj = monObj as DeviceServerWatch;
            if (serverObj != null)
            {

                list.Add(new BaseMenuDataItem(Commands.ConnectAi(serverObj)));
                list.Add(new BaseMenuDataItem(Commands.DisconnectAi(serverObj)));
                list.Add(new BaseMenuDataItem(Commands.LogoutAi(serverObj)));
                list.Add(new DeleteMenuDataItem(Commands.DeleteServerAi(serverObj)));
                // Separators only divide groups of items; the loop at the end skips them when it
                // sets the command parameter.
                list.Add(new Separator());
                list.Add(new BaseMenuDataItem(Commands.MaintenanceModeAi(serverObj)));
                list.Add(new Separator());
                list.Add(new BaseMenuDataItem(Commands.EditSettingsAi(serverObj, false)));
                list.Add(new BaseMenuDataItem(Commands.OpenServerConfig(serverObj)));
            }
            else
            {
                var repeaterObj = monObj as DeviceRepeater;
                if (repeaterObj != null)
                {
                    list.Add(new BaseMenuDataItem(Commands.SetColorAi(repeaterObj)));
                    list.Add(new BaseMenuDataItem(Commands.ResetColorAi(repeaterObj)));
                    list.Add(new Separator());
                    // These five actions come from methods on the repeater object itself rather
                    // than from Commands.
                    list.Add(new BaseMenuDataItem(repeaterObj.ResetCommand()));
                    list.Add(new BaseMenuDataItem(repeaterObj.StateEnabledCommand()));
                    list.Add(new BaseMenuDataItem(repeaterObj.StateDisabledCommand()));
                    list.Add(new BaseMenuDataItem(repeaterObj.PowerLOWCommand()));
                    list.Add(new BaseMenuDataItem(repeaterObj.PowerHIGHCommand()));
                    list.Add(new Separator());
                    list.Add(new BaseMenuDataItem(Commands.MaintenanceModeAi(repeaterObj)));
                    list.Add(new Separator());
                    list.Add(new DeleteMenuDataItem(Commands.DeleteAi(repeaterObj)));
                }
                else if (monObj is DeviceMototrboPeer || monObj is DeviceCapMaxTc || monObj is DeviceCapMaxVrc || monObj is DeviceCapMaxDgw)
                {
                    list.Add(new BaseMenuDataItem(Commands.SetColorAi(monObj)));
                    list.Add(new BaseMenuDataItem(Commands.ResetColorAi(monObj)));
                    list.Add(new Separator());
                    list.Add(new BaseMenuDataItem(Commands.MaintenanceModeAi(monObj)));
                    list.Add(new Separator());
                    list.Add(new DeleteMenuDataItem(Commands.DeleteAi(monObj)));
                }
                else if(monObj is DeviceCapMax || monObj is DeviceCapMaxRfSite)
                {
                    list.Add(new BaseMenuDataItem(Commands.SetColorAi(monObj)));
                    list.Add(new BaseMenuDataItem(Commands.ResetColorAi(monObj)));
                    list.Add(new Separator());
                    list.Add(new BaseMenuDataItem(Commands.MaintenanceModeAi(monObj)));
                    list.Add(new Separator());
                    list.Add(new DeleteMenuDataItem(Commands.DeleteAi(monObj)));
                }
                else if (monObj is SiteLEObject)
                {
                    list.Add(new BaseMenuDataItem(Commands.SetColorAi(monObj)));
                    list.Add(new BaseMenuDataItem(Commands.ResetColorAi(monObj)));
                    list.Add(new Separator());
                    list.Add(new BaseMenuDataItem(Commands.MaintenanceModeAi(monObj)));
                    list.Add(new Separator());
                    list.Add(new DeleteMenuDataItem(Commands.DeleteAi(monObj)));
                }
                else if (monObj is DeviceRoIPGatewaySwiftAgent)
                {
                    list.Add(new BaseMenuDataItem(Commands.ResetAi((DeviceRoIPGatewaySwiftAgent) monObj)));
                    list.Add(new Separator());
                    list.Add(new BaseMenuDataItem(Commands.MaintenanceModeAi((DeviceRoIPGatewaySwiftAgent) monObj)));
                    list.Add(new Separator());
                    list.Add(new DeleteMenuDataItem(Commands.DeleteAi((DeviceRoIPGatewaySwiftAgent) monObj)));
                }
                else if (monObj is FolderObject)
                {
                    // Folders offer only adding a user, and users below offer only properties and
                    // disabling the account; neither gets a delete item.
                    list.Add(new BaseMenuDataItem(Commands.AddUser((FolderObject) monObj)));
                }
                else if (monObj is UserObject)
                {
                    list.Add(new BaseMenuDataItem(Commands.UserProperties((UserObject) monObj)));
                    list.Add(new BaseMenuDataItem(Commands.UserDisableAccount((UserObject) monObj)));
                }
                else if (monObj is SystemObject)
                {
                    // System objects get maintenance mode and delete, with no colour actions.
                    list.Add(new BaseMenuDataItem(Commands.MaintenanceModeAi((SystemObject) monObj)));
                    list.Add(new Separator());
                    list.Add(new DeleteMenuDataItem(Commands.DeleteAi((SystemObject) monObj)));
                }
                else
                {
                    list.Add(new DeleteMenuDataItem(Commands.DeleteAi(monObj)));
                }
            }

            // The list mixes menu items with Separator controls, so the as-cast filters out the
            // separators, which have no CommandParameter.
            foreach (var l in list)
            {
                var menuItem = l as MenuItem;
                if (menuItem != null)
                {
                    menuItem.CommandParameter = monObj;
                }
            }

            return list;
        }
    }
}
