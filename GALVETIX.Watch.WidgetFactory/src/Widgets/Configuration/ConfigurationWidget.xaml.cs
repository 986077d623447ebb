/*
 * Provides a configuration editor widget built around a configuration tree. Its toolbar and
 * context commands receive a node-and-widget tuple and run through static wrappers that report
 * exceptions in a message box. Changing the tree selection goes through OnSelectedNodeChanged,
 * which hides, validates and saves the item being left before showing the cached view model of the
 * new node; if validation fails, the tree selection is put back. Server connect, disconnect and
 * remove events from the Mediator keep CurrentConnectedServer and IsLocked in step and can start
 * editing or reset the tree. The IEditorConfig methods look up the tree node for a given
 * ConfigNode and pass it to the Editors helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using DevExpress.Mvvm.UI;
using GALVETIX.AppFramework.UICore;
using GALVETIX.Common.WPF.Framework.Commands.AsyncCommand;
using GALVETIX.Common.WPF.Framework.Mediator;
using GALVETIX.Common.WPF.ViewModel;
using GALVETIX.Time;
using GALVETIX.Tree.Model;
using GALVETIX.Tree.Model.TreeCollection;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Tree.WPF;
using GALVETIX.Watch.Materials.Infrastructure;
using GALVETIX.Watch.Objects.Commands.Configuration;
using GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient;
using GALVETIX.Watch.Objects.Commands.Server;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Config.Editor;
using GALVETIX.Watch.Objects.Config.Health;
using GALVETIX.Watch.Objects.Config.Mototrbo;
using GALVETIX.Watch.Objects.Config.Mototrbo.CapMax;
using GALVETIX.Watch.Objects.Config.Mototrbo.SwiftAgent;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.UI.WPF.Controls;
using GALVETIX.Watch.UI.WPF.Controls.Configuration;
using GALVETIX.Watch.UI.WPF.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.WidgetFactory.Widgets.Configuration.ViewModels;
using GALVETIX.Watch.WidgetFactory.Widgets.Configuration.ViewModels.Common;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration
{
    public partial class ConfigurationWidget : IEditorConfig<ConfigNode>
    {
        #region Commands
        /// <summary>
        /// Wraps a synchronous action in an AsyncCommand whose result is always a completed null
        /// task. The command argument and the action go to Process, and CanExecute is decided by
        /// CanProcess with canDo. An exception thrown by the action is shown as a message box and
        /// is not rethrown.
        /// </summary>
        private static ActionInfo CreateAi(Action<ConfigNode, ConfigurationWidget> action, Func<ConfigNode, ConfigurationWidget, bool> canDo,
            Func<string> caption, object icon, object disabledIcon)
        {
            return new ActionInfo(new AsyncCommand<object>(
                (o, ct) =>
                {
                    try
                    {
                        Process(o, action);
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message);
                    }

                    return Task.FromResult<object>(null);
                }, x => CanProcess(x, canDo)), caption, imageSource: icon, disabledImageSource: disabledIcon);
        }

        /// <summary>
        /// Builds an "add" command. It first resolves the target tree node with TryGetNode and runs
        /// the normal selection change, which validates and saves the current item. The add action
        /// runs only if that change succeeds, so a new item is never created while the previous one
        /// holds invalid edits.
        /// </summary>
        private static ActionInfo CreateAddAi(Func<ConfigNode, ConfigurationWidget, ConfigBase> action,
            Func<ConfigNode, ConfigurationWidget, bool> canDo,
            Func<string> caption, object icon, object disabledIcon = null)
        {
            return new ActionInfo(
                new AsyncCommand<object>((o, ct) =>
                {
                    try
                    {
                        // The lambda is async, so exceptions thrown after its first await do not
                        // reach the outer catch. The inner try reports those exceptions itself.
                        Process(o, async (node, widget) =>
                        {
                            try
                            {
                                if (widget.TryGetNode(node, out var newNode))
                                {
                                    if (await widget.OnSelectedNodeChanged(widget.m_tree.SelectedItem, newNode))
                                    {
                                        var cfg = action(node, widget);
                                        // A null result means nothing was added. Otherwise the
                                        // tree node holding that exact config instance, matched by
                                        // reference and not by equality, is flagged as new.
                                        if (cfg != null)
                                            widget.m_tree.Tree.Find(x => ReferenceEquals(x.Config, cfg))
                                                .Data.IsNew = true;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                            }
                        });
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message);
                    }

                    return Task.FromResult<object>(null);
                }, x => CanProcess(x, canDo)), caption, imageSource: icon,
                disabledImageSource: disabledIcon ?? icon);
        }

        /// <summary>
        /// Accepts three argument shapes: ((node, x), widget), (object, object) and (ConfigNode,
        /// ConfigurationWidget). In the nested shape the second inner item is ignored. In the
        /// untyped pair, items of the wrong type become null through the as casts, for example
        /// ("a", widget) gives n = null and w = widget. Any other argument, including null, gives
        /// both outputs as null.
        /// </summary>
        private static void GetNodeAndWidget(object o, out ConfigNode n, out ConfigurationWidget w)
        {
            switch (o)
            {
                case ValueTuple<ValueTuple<object, object>, ConfigurationWidget> nested:
                    n = nested.Item1.Item1 as ConfigNode;
                    w = nested.Item2;
                    break;
                case ValueTuple<object, object> pair:
                    n = pair.Item1 as ConfigNode;
                    w = pair.Item2 as ConfigurationWidget;
                    break;
                case ValueTuple<ConfigNode, ConfigurationWidget> typed:
                    n = typed.Item1;
                    w = typed.Item2;
                    break;
                default:
                    n = null;
                    w = null;
                    break;
            }
        }

        #endregion Commands

        #region Runtime data

        /// <summary>
        /// Cache of view models keyed by config node. Entries are added the first time a node is
        /// selected and are reused on later selections.
        /// </summary>
        private readonly Dictionary<ConfigNode, IConfigurationItemBaseVm> m_viewModels =
            new Dictionary<ConfigNode, IConfigurationItemBaseVm>();

        /// <summary>
        /// Latest health test and alias-load results for each health system, published to listeners
        /// through HealthRuntimeChanged and AliasesRuntimeChanged.
        /// </summary>
        public Dictionary<ConfigHealthSystem, HealthClientTestResult> HealthRuntimeResults { get; } =
            new Dictionary<ConfigHealthSystem, HealthClientTestResult>();

        public Dictionary<ConfigHealthSystem, LoadHealthAliasesResponse> AliasesRuntimeResults { get; } =
            new Dictionary<ConfigHealthSystem, LoadHealthAliasesResponse>();

        public List<ConfigHealthSystem> Pms { get; private set; } = new List<ConfigHealthSystem>();

        public List<Objects.Config.Mototrbo.SystemGeneric.ConfigSystemGeneric> GenericSystems { get; private set; } =
            new List<Objects.Config.Mototrbo.SystemGeneric.ConfigSystemGeneric>();

        public List<ConfigCapMax> CapMaxes { get; private set; } = new List<ConfigCapMax>();

        public List<ConfigSwiftAgent> SwiftAgents { get; private set; } = new List<ConfigSwiftAgent>();

        /// <summary>
        /// Tcs, Vrcs and Dgws group CapMax elements in lists under a Guid key.
        /// </summary>
        public Dictionary<Guid, List<ConfigCapMaxTc>> Tcs { get; private set; } =
            new Dictionary<Guid, List<ConfigCapMaxTc>>();

        public Dictionary<Guid, List<ConfigCapMaxVrc>> Vrcs { get; private set; } =
            new Dictionary<Guid, List<ConfigCapMaxVrc>>();

        public Dictionary<Guid, List<ConfigCapMaxDgw>> Dgws { get; private set; } =
            new Dictionary<Guid, List<ConfigCapMaxDgw>>();

        #endregion Runtime data

        #region IEditorConfig<ConfigNode>

        /// <summary>
        /// Registers the widget in the default WidgetRepository and wires the tree and widget
        /// commands before any template or tree exists. It then sets the size bounds.
        /// </summary>
        public ConfigurationWidget()
        {
            WidgetRepository.Default.Items.Add(this);
            InitTreeCommands();
            InitWidgetCommands();

            MinWidth = 500;
            MaxWidth = 8192;
            MinHeight = 430;
            MaxHeight = 8192;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // If the template has no "configurationTree" part, the previously assigned m_tree is
            // kept.
            var tree = Template?.FindName("configurationTree", this) as ConfigurationTreeControl;
            if (tree != null)
            {
                m_tree = tree;
                m_tree.EnableAutoScrollToSelection = true;
            }

            // Removing the handler before adding it keeps a single subscription when the template
            // is applied more than once.
            m_tree.SelectionChanged -= TreeOnSelectionChanged;
            m_tree.SelectionChanged += TreeOnSelectionChanged;
        }

        public override void OnShow2()
        {
            base.OnShow2();

            // OnShow2 can run many times, so every handler is detached before it is attached again
            // to avoid duplicate callbacks.
            Envr.DefaultNetwork.Changed -= DefaultNetworkChanged;
            Envr.DefaultNetwork.Changed += DefaultNetworkChanged;

            Mediator.Instance.UnregisterHandler<IMonitoringObject>(EventNames.ServerConnected, OnServerConnected);
            Mediator.Instance.UnregisterHandler<IMonitoringObject>(EventNames.ServerDisconnected, OnServerDisconnected);
            Mediator.Instance.UnregisterHandler<IMonitoringObject>(EventNames.ServerRemoved, OnServerRemoved);
            Mediator.Instance.RegisterHandler<IMonitoringObject>(EventNames.ServerConnected, OnServerConnected);
            Mediator.Instance.RegisterHandler<IMonitoringObject>(EventNames.ServerDisconnected, OnServerDisconnected);
            Mediator.Instance.RegisterHandler<IMonitoringObject>(EventNames.ServerRemoved, OnServerRemoved);

            // Brings the widget in line with the current first server. A connected server acts
            // like a connect event, any other server acts like a disconnect, and no server resets
            // the tree to an empty one.
            var server = Envr.DefaultNetwork.FirstServer;
            if (server?.State.ClientStatus == ConnectionStatus.Connected)
                OnServerConnected(server);
            else if (server != null)
                OnServerDisconnected(server);

            if (server == null)
                OnServerRemoved(null);
        }

        public IEditorSystems EditSystems()
        {
            // The editor works on the children of the tree root and creates nodes with
            // NodeFactory.
            return new EditorSystems<ConfigNode>(m_tree.Tree, t => t.Root.Child, NodeFactory, x => x.Config);
        }

        public IEditorCollection<Objects.Config.Mototrbo.SystemGeneric.ConfigSystemGenericSite> EditSystemGenericSite(
            ConfigNode sysOrSite)
        {
            // Either a system or a site may be passed. When a site is given, the lookup climbs to
            // its parent so the editor always receives the system node that owns the site
            // collection.
            var node = m_tree.Tree.GetTreeDictFirstNode(sysOrSite);
            if (sysOrSite.Config is Objects.Config.Mototrbo.SystemGeneric.ConfigSystemGenericSite)
                node = node.Parent;
            return Editors.EditSystemGenericSite(node, NodeFactory, x => x.Config);
        }

        public IEditorCollection<Objects.Config.Mototrbo.SystemGeneric.ConfigSystemGenericPeer> EditSystemGenericPeer(
            ConfigNode sysOrSiteOrPeer)
        {
            var node = m_tree.Tree.GetTreeDictFirstNode(sysOrSiteOrPeer);
            if (sysOrSiteOrPeer.Config is Objects.Config.Mototrbo.SystemGeneric.ConfigSystemGenericPeer)
                node = node.Parent;
            return Editors.EditSystemGenericPeer(node, NodeFactory, x => x.Config);
        }

        public IEditorCollection<ConfigSlot> EditSlot(ConfigNode peer, int slotId)
        {
            // Unlike the other editors, the peer node is passed as given, with no step to a
            // parent.
            return Editors.EditSlot(m_tree.Tree.GetTreeDictFirstNode(peer), NodeFactory, x => x.Config, slotId);
        }

        public IEditorCollection<ConfigCapMaxElement> EditCapMaxElement(ConfigNode maxOrElement, ApplicationTypes type)
        {
            var node = m_tree.Tree.GetTreeDictFirstNode(maxOrElement);
            // When an element is passed, its parent CapMax node is used instead. For example,
            // selecting a CapMax element and adding a sibling edits the collection under that
            // CapMax.
            if (maxOrElement.Config is ConfigCapMaxElement)
                node = node.Parent;

            return Editors.EditCapMaxElement(node, NodeFactory, x => x.Config, type);
        }

        public IEditorCollection<ConfigCapMaxPeer> EditCapMaxPeer(ConfigNode siteOrPeer)
        {
            var node = m_tree.Tree.GetTreeDictFirstNode(siteOrPeer);
            if (siteOrPeer.Config is ConfigCapMaxPeer)
                node = node.Parent;

            return Editors.EditCapMaxPeer(node, NodeFactory, x => x.Config);
        }

        #endregion IEditorConfig<ConfigNode>

        public IConfigurationItemBaseVm SelectedItem
        {
            get => (IConfigurationItemBaseVm)GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        /// <summary>
        /// Each selection swaps command lists. The previous view model's command controls are
        /// cleared and its list emptied, then the new view model is filled from the context menu
        /// provider for its node. Because view models are cached, skipping the clear would make the
        /// commands pile up on every revisit.
        /// </summary>
        private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ConfigurationWidget widget)
            {
                if (e.OldValue is IConfigurationItemBaseVm oldV)
                {
                    foreach (var i in oldV.Commands.OfType<ConfigurationCommandControl>()) i.Clear();
                    oldV.Commands.Clear();
                }

                if (e.NewValue is IConfigurationItemBaseVm newV)
                    foreach (var ci in ConfigurationViewContextMenuProvider.Instance.GetCommands(newV.Node))
                        newV.Commands.Add(ci);
            }
        }

        public bool IsLocked
        {
            get => (bool)GetValue(IsLockedProperty);
            set => SetValue(IsLockedProperty, value);
        }

        private static void OnIsLockedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        public bool SlotsFilter
        {
            get => (bool)GetValue(SlotsFilterProperty);
            set => SetValue(SlotsFilterProperty, value);
        }

        private static void OnSlotsFilterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var w = (ConfigurationWidget)d;

            var b = (bool)e.NewValue;
            // Replaces the tree's extra filter and forces a refresh so that slot nodes appear or
            // disappear at once.
            w.m_tree.AdditionalFilter = w.GetFilter(b);
            w.m_tree.Refresh(true);
        }

        private Predicate<INode<ConfigNode>> GetFilter(bool showSlots)
        {
            // With showSlots true every node passes. With it false, only nodes whose config type
            // is Slot are hidden.
            var f = new GroupFilter<INode<ConfigNode>>(x => showSlots || x.Data.Config.Type != ConfigType.Slot);
            return f.Filter;
        }

        public bool VisibleSlotsFilter
        {
            get => (bool)GetValue(VisibleSlotsFilterProperty);
            set => SetValue(VisibleSlotsFilterProperty, value);
        }

        public DeviceServerWatch CurrentConnectedServer { get; private set; }

        public bool TestIsRunning
        {
            get => (bool)GetValue(TestIsRunningProperty);
            set => SetValue(TestIsRunningProperty, value);
        }

        public bool IsLoading
        {
            get => (bool)GetValue(IsLoadingProperty);
            set => SetValue(IsLoadingProperty, value);
        }

        public event EventHandler<HealthClientTestResult> HealthRuntimeChanged;

        public event EventHandler<LoadHealthAliasesResponse> AliasesRuntimeChanged;

        private void OnServerConnected(IMonitoringObject obj)
        {
            // Events from other object types, or from a server that is not actually connected, are
            // ignored.
            if (!(obj is DeviceServerWatch server) || server.State.ClientStatus != ConnectionStatus.Connected)
                return;
            CurrentConnectedServer = server;

            try
            {
                // Editing starts automatically on connect when the command allows it. Any
                // exception from the command is swallowed, so a failed start leaves the widget
                // connected but not editing.
                if (StartEditCmd.CanExecute(null))
                    StartEditCmd.Execute(null);
            }
            catch (Exception)
            {
            }
        }

        private void OnServerDisconnected(IMonitoringObject obj)
        {
            CurrentConnectedServer = null;
            // Losing the connection always drops the lock flag.
            IsLocked = false;
        }

        private void OnServerRemoved(IMonitoringObject obj)
        {
            // Server removal replaces the whole tree with one built from a null server.
            this.SetTree(new ConfigSystemTree((ConfigServer)null));
        }

        /// <summary>
        /// Returns false only when validating the item being left fails. In that case the old item
        /// is shown and put back into editing, and the new node is not opened. Passing validate as
        /// false skips validation but still finishes editing and saves.
        /// </summary>
        private async Task<bool> OnSelectedNodeChanged(
            INode<ConfigNode> oldValue, INode<ConfigNode> newValue, bool validate = true)
        {
            // The old node is processed only if it is still the node of the displayed view model.
            // This prevents hiding or saving an unrelated item.
            if (oldValue != null && SelectedItem != null && ReferenceEquals(SelectedItem.Node, oldValue.Data))
            {
                SelectedItem.Hide();

                FinishEditing(oldValue);
                if (validate && !ValidateNode(SelectedItem.Node, true))
                {
                    SelectedItem.Show();
                    StartEditing(SelectedItem);
                    return false;
                }
                // Saving happens only when SaveCmd allows it. Afterwards the old node's data is
                // initialised again.
                if (SaveCmd.CanExecute(null))
                    await this.RunWithMessageOnFail<ServerConfigurationResponse>(SaveConfig);
                oldValue.Data.Init();
            }

            if (newValue != null)
            {
                // View models are created once per node and cached in m_viewModels, so returning to a node
                // reuses its view model and state.
                if (!m_viewModels.TryGetValue(newValue.Data, out IConfigurationItemBaseVm vm))
                    m_viewModels[newValue.Data] = vm = GetVM(newValue.Data);
                vm.Show();
                StartEditing(vm);

                // SetCurrentValue changes the value without replacing any binding on SelectedItem.
                // It also raises OnSelectedItemChanged, which loads the new item's commands.
                SetCurrentValue(SelectedItemProperty, vm);
            }

            return true;
        }

        /// <summary>
        /// m_selectNode holds the last selection that was accepted. Choosing the same node again
        /// does nothing.
        /// </summary>
        private async void TreeOnSelectionChanged(object sender, NodeTreeNodeEventArgs<ConfigNode> e)
        {
            if (ReferenceEquals(m_selectNode, e.Node))
                return;
            if (!await OnSelectedNodeChanged(m_selectNode, e.Node))
            {
                // Puts the tree back on the previous node. If this raises SelectionChanged again,
                // the check at the top returns early because m_selectNode is unchanged.
                m_tree.SelectedItem = m_selectNode;
                return;
            }

            // Updated only after the change succeeded, so a rejected selection leaves the old node
            // as the reference.
            m_selectNode = e.Node;
        }
    }
}
