/*
 * Shows the monitoring network as a tree shaped by a tree blueprint, keeps it in step with network
 * changes, and relays selection and checkbox events to sibling widgets through the mediator. The
 * constructor starts InitAsync, which waits for Load and LoadXml, builds the tree from the loaded
 * blueprint off the UI thread, then subscribes to network, blueprint-store, tree-control and
 * mediator events. Each network change patches the UI tree via UpdateTree, then drains a queue of
 * connection events that the mediator handlers only collect. Expanded root keys are saved to XML
 * and reapplied whenever a tree is set.
 */
using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Common.WPF.Framework.Commands.AsyncCommand;
using GALVETIX.Common.WPF.Framework.Mediator;
using GALVETIX.Common.WPF.ViewModel;
using GALVETIX.Tree.Model.TreeCollection;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Tree.WPF;
using GALVETIX.Watch.UI.WPF.Controls;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.FilterRules;
using GALVETIX.Watch.UI.WPF.Controls.Xtree;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Network;
using GALVETIX.Watch.UI.WPF.Network.Controls.ActionSelector;
using GALVETIX.Watch.UI.WPF.Network.Controls.ObjectTreeConfig;
using GALVETIX.Watch.UI.WPF.Network.LogicTree;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;
using GALVETIX.Watch.UI.WPF.Network.Tags;
using GALVETIX.Watch.UI.WPF.Network.WatchContextMenu;
using GALVETIX.Watch.UI.WPF.Network.XTree;
using GALVETIX.Watch.UI.WPF.Network.XTree.Enumerator;
using GALVETIX.Watch.UI.WPF.Network.XTree.Generator;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Services;
using static GALVETIX.Watch.UI.WPF.Services.Windows;
using GALVETIX.Watch.Materials.Infrastructure.RepositoryBase;
using GALVETIX.Watch.Materials.Infrastructure.Tasks;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.WidgetFactory.Controls.ViewModels;
using GALVETIX.Time;
using Res = GALVETIX.Watch.WidgetFactory.Properties.Resources;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Xml;
using GALVETIX.AppFramework.UICore;
using ComboBox = System.Windows.Controls.ComboBox;
using TreeListNode = DevExpress.Xpf.Grid.TreeListNode;
using Attached = GALVETIX.Common.WPF.AttachedProperties.Attached;

namespace GALVETIX.Watch.WidgetFactory.Widgets.DeviceExplorer
{
    /// <summary>
    /// Most members read m_xtree without a null check, so they rely on OnApplyTemplate having run
    /// first; InitAsync awaits Load before touching it.
    /// </summary>
    public class HierarchyViewWidget : WatchWidget
    {
        /// <summary>
        /// Changing ViewType calls BuildTree, and the can-execute helpers for expand, collapse,
        /// check and uncheck return true only for Tree.
        /// </summary>
        public enum View
        {
            Tree,
            List
        }

        /// <summary>
        /// Defaults to true; CanConnectCmd overwrites it on every evaluation with whether the
        /// default network can take a new connection.
        /// </summary>
        public static readonly DependencyProperty ShowConnectCmdProperty = DependencyProperty.Register(
            "ShowConnectCmd", typeof(bool), typeof(HierarchyViewWidget),
            new PropertyMetadata(true));

        /// <summary>
        /// Found by name in the control template in OnApplyTemplate; it stays null until the
        /// template is applied.
        /// </summary>
        private MonitoringTreeControl m_xtree;
        /// <summary>
        /// Starts as the A-Z comparer to match the default Sorting value sAZ; OnSortingChanged
        /// replaces it when Sorting changes.
        /// </summary>
        private IComparer<IMonitoringObject> m_sortComparer = new MteAzComparer();

        /// <summary>
        /// One read-only instance shared by every widget; it is compared by reference and is the
        /// fallback whenever the selected blueprint disappears from the store.
        /// </summary>
        private static readonly TreeBlueprint s_defaultBlueprint = new TreeBlueprint("<Standard View>", LogicTree.Default.DefaultTreeForView)
        {
            IsReadOnly = true
        };

        /// <summary>
        /// The blueprint InitAsync applies first; LoadBlueprint fills it from XML only when it is
        /// null, and treeBlueprints_Changed resets it to the default if it is deleted before
        /// initialization finishes.
        /// </summary>
        private TreeBlueprint m_loadedBlueprint = s_defaultBlueprint;
        /// <summary>
        /// Reapplied to the tree rows after each blueprint rebuild and after each network change;
        /// LoadQuickAction replaces it with a copy merged against the default action sets.
        /// </summary>
        private QuickActionSettings m_quickActionSettings = new QuickActionSettings();

        /// <summary>
        /// Keys of expanded root nodes, filled from XML by LoadExpands or from the live tree by
        /// SaveExpands, and read by SetExpands when a new tree is set.
        /// </summary>
        private HashSet<WatchKey> m_expands = new HashSet<WatchKey>();
        /// <summary>
        /// True only while xtree_SelectionChanged is broadcasting this widget's own selection, so a
        /// selection echoed back from another widget during that call is ignored.
        /// </summary>
        private bool m_ignoreSelectionFromRigthWidget = false;

        /// <summary>
        /// Backing field for FilterBehaviour; the setter detaches the previous instance before
        /// attaching a new one.
        /// </summary>
        private ITreeFilterBehaviour m_filterBehaviour;
        /// <summary>
        /// The menu item that OnSwitchViewCmd fills with one entry per available blueprint.
        /// </summary>
        public static readonly DependencyProperty SwitchViewMenuProperty = DependencyProperty.Register("SwitchViewMenu", typeof(MenuItem), typeof(HierarchyViewWidget), new PropertyMetadata(null));

        /// <summary>
        /// The widget is added to WidgetRepository here and removed again in OnWidgetDeleted.
        /// </summary>
        public HierarchyViewWidget()
        {
            WidgetRepository.Default.Items.Add(this);

            ConnectCmd = CommandHelper.Instance.NewCmd(OnConnectCmd, CanConnectCmd);
            // The four tree commands get empty success callbacks; each records itself as
            // m_xtree.ActiveTask when it starts.
            ExpandAllCmd = ExpandCmd(this, () => { });
            CollapseAllCmd = CollapseCmd(this, () => { });
            CheckAllCmd = CheckCmd(this, () => { });
            UncheckAllCmd = UncheckCmd(this, () => { });
            ShowTreeConfigCmd = CommandHelper.Instance.NewCmd(_ => ShowTreeConfig());
            // Setting Sorting runs the property callback that swaps the comparer, and the new
            // value is then broadcast under this widget's own event key so only its colleagues
            // react.
            SortAlphaAscCmd = CommandHelper.Instance.NewCmd(x =>
            {
                Sorting = SortType.sAZ;

                Mediator.Instance.NotifyColleagues(GetWidgetEventKey(EventNames.SortingChanged), Sorting);
            });
            SortAlphaDescCmd = CommandHelper.Instance.NewCmd(x =>
            {
                Sorting = SortType.sZA;

                Mediator.Instance.NotifyColleagues(GetWidgetEventKey(EventNames.SortingChanged), Sorting);
            });

            MinWidth = 320;
            MaxWidth = 500;
            MinHeight = 430;
            MaxHeight = 8192;
            LoadedBlueprint = s_defaultBlueprint;
            // Stored so network_Changed and treeBlueprints_Changed can tell whether the first
            // build has finished.
            Initialization = InitAsync();
        }

        /// <summary>
        /// The order matters: Load must finish so m_xtree exists, and LoadXml must finish so saved
        /// expands and settings are in place before the first tree is built.
        /// </summary>
        private async Task InitAsync()
        {
            await Load;
            await LoadXml;

            // The first sorter is A-Z, the same as the default Sorting value.
            await m_xtree.SetSorter(new MteAzComparer());
            // The field is assigned directly, not through SelectedBlueprint, so the setter does
            // not start a second ApplyBlueprint; a null old value makes ApplyBlueprint skip the
            // unsubscribe step.
            await ApplyBlueprint(null, m_selectedBlueprint = m_loadedBlueprint);

            // Filter rules and the checkbox filter behaviour are set up only when a context filter
            // exists; the FilterBehaviour setter reads GetContextFilter again for its
            // ObjectParams.
            FilterModel filterModel = GetContextFilter();
            if (filterModel != null)
            {
                FilterBehaviour = new TreeAndFilterBehaviourCheckboxes();
                FilterRulesVm = new FilterRulesViewModel(() => Res.HierarchyViewWidget_AutoActions, filterModel.Rules);
                FilterRulesVm.BeginEdit();
            }

            // Subscribing after the first build means network_Changed only patches a tree that
            // already exists; it also returns early until Initialization completes.
            SubscribeEnv();

            // Null arguments signal listeners that a whole new tree is in place rather than an
            // incremental change.
            OnTreeChanged(null);

            // The connection list is materialized once and used both to disable checkboxes under
            // each server and to decide which servers get their first level expanded.
            var connections = Envr.DefaultNetwork.GetConnections().ToList();
            foreach (var root in connections)
            {
                DisableCheckForUserFolderAndUsers(root.Element);
            }

            CheckNeedExpandFirstLevelNodes(connections);
        }

        /// <summary>
        /// Requires a MonitoringTreeControl named "xtree" in the template and throws
        /// InvalidOperationException without it; the filter button is optional.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            m_xtree = Template.FindName("xtree", this) as MonitoringTreeControl;
            if (m_xtree == null)
            {
                throw new InvalidOperationException("Cannot find <xtree> part in the template");
            }

            // Rows get a checkbox only where Predicates.IsCheckboxEnabled allows it.
            m_xtree.CheckerPredicate = Predicates.IsCheckboxEnabled;
            m_xtree.EnableAutoScrollToSelection = true;

            var filterControl = Template.FindName("filterRulesBtn", this) as ExpandableFilterConditionControl;
            if (filterControl != null)
            {
                // Closing the filter drop-down pushes the edited rules from the UI into the filter
                // model.
                filterControl.DropDownClosed += FilterRulesBtnOnDropDownClosed;
            }

            // The context menu kind follows the runtime type of the first WatchWidget found under
            // the nearest dock container; a null result or any type not listed falls through to
            // Other.
            var widget = FindChild<WatchWidget>(FindAncestor<WatchWidgetDockContainer>(this));

            if (widget is GALVETIX.Watch.WidgetFactory.Widgets.MapView.MonitoringMapWidget)
            {
                ContextMenuViewType = ContextMenuViewType.Map;
            }
            else if (widget is HierarchyViewWidget || widget is GALVETIX.Watch.WidgetFactory.Widgets.MultiChannelView.MultiChannelViewWidget)
            {
                ContextMenuViewType = ContextMenuViewType.MCV;
            }
            else if (widget is GALVETIX.Watch.WidgetFactory.Widgets.TopologyView.TopologyViewWidget)
            {
                ContextMenuViewType = ContextMenuViewType.Topology;
            }
            else if (widget is GALVETIX.Watch.WidgetFactory.Widgets.DiagMototrboPeersWidget.DiagMototrboPeersWidget)
            {
                ContextMenuViewType = ContextMenuViewType.DiagMototrboPeers;
            }
            else if (widget is GALVETIX.Watch.WidgetFactory.Widgets.Dummy.DummyRepeaterWidget
                  || widget is GALVETIX.Watch.WidgetFactory.Widgets.Dummy.DummyWidget
                  || widget is GALVETIX.Watch.WidgetFactory.Widgets.FilterWidget.FilterWidget
                  || widget is GALVETIX.Watch.WidgetFactory.Widgets.IM.IncidentManagementWidget
                  || widget is GALVETIX.Watch.WidgetFactory.Widgets.PictureView.PictureViewWidget
                  || widget is GALVETIX.Watch.WidgetFactory.Widgets.RdacView.RdacViewWidget
                  || widget is GALVETIX.Watch.WidgetFactory.Widgets.Analysis.AnalyticsWidget)
            {
                ContextMenuViewType = ContextMenuViewType.Other;
            }
            else
            {
                ContextMenuViewType = ContextMenuViewType.Other;
            }
        }

        /// <summary>
        /// Only after a tree exists, servers are checked again, so one that connected for the first
        /// time while the widget was hidden gets expanded on show.
        /// </summary>
        public override void OnShow2()
        {
            base.OnShow2();

            if (m_xtree.Tree != null)
            {
                var connections = Envr.DefaultNetwork.GetConnections().ToList();
                CheckNeedExpandFirstLevelNodes(connections);
            }
        }

        /// <summary>
        /// Null until the widget is first hidden; CheckNeedExpandFirstLevelNodes compares first
        /// connection dates against it.
        /// </summary>
        private DateTimeEx? m_hideTime;

        public override void OnHide2()
        {
            base.OnHide2();

            m_hideTime = DateTimeEx.Now;
        }

        /// <summary>
        /// Teardown order: detach the filter, stop receiving network and mediator events, then
        /// queue the tree cleanup, and finally leave the repository.
        /// </summary>
        protected override void OnWidgetDeleted()
        {
            base.OnWidgetDeleted();

            FilterBehaviour = null;

            UnsubscribeEnv();

#pragma warning disable 4014
            // The returned task is not awaited; inside the tree's own action the quick actions are
            // cleared, pending control work is drained, and only then is the tree cleared and
            // disposed.
            Tree?.ExecuteAction(async t =>
#pragma warning restore 4014
            {
                ResetQuickActions();
                if (m_xtree != null)
                {
                    await m_xtree.WaitEmptyQueue();
                }

                Tree?.Clear();

                Tree?.Dispose();
            }, false);
            WidgetRepository.Default.Items.Remove(this);
        }

        /// <summary>
        /// Stores the settings so later rebuilds and network changes reuse them, then applies them
        /// to the current rows.
        /// </summary>
        public void SetQuickActions(QuickActionSettings quickActions)
        {
            SetQuickActions(m_quickActionSettings = quickActions, m_xtree);
        }

        /// <summary>
        /// Empties the stored settings too, so later rebuilds and network changes find nothing to
        /// apply.
        /// </summary>
        public void ResetQuickActions()
        {
            m_quickActionSettings.Clear();
            ResetQuickActions(m_xtree);
        }

        /// <summary>
        /// Does nothing before the template is applied; otherwise the object is removed from the UI
        /// tree and the control is refreshed.
        /// </summary>
        public void RemoveChild(IMonitoringObject element)
        {
            if (m_xtree == null)
            {
                return;
            }

            m_xtree.Tree.RemoveFast(element);
            m_xtree.Refresh(true);
        }

        /// <summary>
        /// A new command is built on every call. It first cancels and awaits the command recorded
        /// in ActiveTask, builds the new tree on a worker thread from the selected blueprint, sets
        /// it, and reapplies quick actions. Cancellation and other exceptions end the command
        /// without rethrowing, so a failure before SetTree leaves the previous tree in place.
        /// </summary>
        private static AsyncCommand<object> ApplyBlueprintCmd(HierarchyViewWidget w)
        {
            var cmd = new AsyncCommand<object>(async (_, ct) =>
            {
                try
                {
                    await CancelCommand((AsyncCommand<object>)w.m_xtree.ActiveTask);

                    var blueprint = w.SelectedBlueprint;
                    var network = Envr.DefaultNetwork;
                    // The copy is taken on the calling thread before Task.Run, so the background
                    // build reads the copy and not network.Tree itself.
                    var networkTreeCopy = network.Tree.Copy();
                    var tree = await Task.Run(() => NewTree(blueprint, network, networkTreeCopy, null), ct);
                    await w.SetTree(tree);
                    SetQuickActions(w.m_quickActionSettings, w.m_xtree);
                }
                catch (OperationCanceledException)
                {
                }
                catch
                {
                }

                // The command's own result is a completed task; the real work has already been
                // awaited above.
                return TasksEx.FinisedTask;
            });

            // Recording the command as ActiveTask lets the next blueprint rebuild cancel it and
            // wait for it to finish.
            cmd.OnStart = () => w.m_xtree.ActiveTask = cmd;

            return cmd;
        }

        /// <summary>
        /// Null or already completed commands are left alone; otherwise cancellation is requested
        /// and the method waits until the running execution reports completion.
        /// </summary>
        private static async Task CancelCommand(AsyncCommand<object> command)
        {
            if (command != null)
            {
                if (command.Execution.IsCompleted)
                {
                    return;
                }

                command.CancelCommand.Execute(null);
                await command.Execution.TaskCompleted;
            }
        }

        /// <summary>
        /// Builds a fresh UI tree in three passes: collect the tag pairs of the blueprint tree, tag
        /// every node of the network copy and compute which objects relate under each pair, then
        /// walk the blueprint tree and add nodes through a generator backed by those cached
        /// relations. The predicate restricts which network nodes are considered; both callers here
        /// pass null.
        /// </summary>
        private static ITree<IMonitoringObject> NewTree(TreeBlueprint blueprint, MonitoringNetwork mn, ITree<IMonitoringObject> networkTreeCopy, Predicate<INode<IMonitoringObject>> predicate)
        {
            var pairs = new PairsEnumerator<TagBase>(blueprint.Tree).Run();
            var nodeTags = GetTagsFast.AssignTagsToAllNodes<IMonitoringObject>(networkTreeCopy.Root);
            TagRelations<IMonitoringObject> relations = new CachingEnumerator<IMonitoringObject>(networkTreeCopy, pairs, MonitoringObject.DefaultComparer, predicate,
                node => GetTagsFast.GetTags<IMonitoringObject>(nodeTags, node)).Run();

            // The new tree is bound to the network passed in; the final false flag to
            // AddingEnumerator is the only argument that differs from UpdateTree's call.
            var tree = GALVETIX.Tree.Model.Helper.NewTree<IMonitoringObject>(mn, null);
            new AddingEnumerator<TagBase, IMonitoringObject>(blueprint.Tree, tree, new TagCachedGenerator<IMonitoringObject>(relations), false).Run();

            return tree;
        }

        /// <summary>
        /// Applies one network change to the live UI tree instead of rebuilding it. Tag relations
        /// are computed only when objects were added, and the change itself runs inside the tree's
        /// action. The finally sets the result, so the returned task completes rather than faults
        /// if the action throws.
        /// </summary>
        private static Task UpdateTree(NetworkChangedEventArgs args, ITree<IMonitoringObject> uiTree, TreeBlueprint blueprint, ITree<IMonitoringObject> networkTreeCopy, Predicate<INode<IMonitoringObject>> predicate)
        {
            // Starts empty so the relation work is skipped entirely for changes that only remove
            // or replace objects.
            TagRelations<IMonitoringObject> relations = new TagRelations<IMonitoringObject>(MonitoringObject.DefaultComparer);
            if (args.Added.Any())
            {
                var pairs = new PairsEnumerator<TagBase>(blueprint.Tree).Run();
                var nodeTags = GetTagsFast.AssignTagsToAllNodes<IMonitoringObject>(networkTreeCopy.Root);
                relations = new CachingEnumerator<IMonitoringObject>(networkTreeCopy, pairs, MonitoringObject.DefaultComparer, predicate,
                    node => GetTagsFast.GetTags<IMonitoringObject>(nodeTags, node)).Run();
            }

            var tcs = new TaskCompletionSource<object>();
            uiTree.ExecuteAction(t =>
            {
                try
                {
                    // Every node holding a removed object is taken out; the dictionary is keyed by
                    // Data, so for nodes of the same object only the first is kept, and its
                    // Children are refreshed after all removals.
                    foreach (var removed in args.Removed)
                    {
                        var nodes = t.FindNodesWith(removed).ToList();
                        var removedNodes = new Dictionary<IMonitoringObject, INode<IMonitoringObject>>();
                        foreach (var node in nodes)
                        {
                            if (!removedNodes.ContainsKey(node.Data))
                            {
                                removedNodes.Add(node.Data, node);
                            }
                            node.Remove();
                        }

                        foreach (var pair in removedNodes)
                        {
                            pair.Value.Children.Refresh();
                        }
                    }

                    // Replacements keep the existing nodes and only swap Data from the old object
                    // to the new one, so position and expansion of those rows stay as they were.
                    foreach (var pair in args.OldNewPairs)
                    {
                        var oldObj = pair.Item1;
                        var newObj = pair.Item2;
                        foreach (var node in t.FindNodesWith(oldObj).ToList())
                        {
                            node.Data = newObj;
                        }
                    }

                    if (args.Added.Any())
                    {
                        // The enumerator runs against the existing tree with the true flag, so
                        // added objects are placed by the same blueprint rules as in a full build.
                        new AddingEnumerator<TagBase, IMonitoringObject>(blueprint.Tree, t, new TagCachedGenerator<IMonitoringObject>(relations), true).Run();
                    }
                }
                finally
                {
                    tcs.SetResult(null);
                }
            }, false);

            return tcs.Task;
        }

        /// <summary>
        /// Null or empty settings leave the rows untouched; otherwise the row update is posted to
        /// the UI thread, or run inline when already on it.
        /// </summary>
        private static void SetQuickActions(QuickActionSettings settings, MonitoringTreeControl treeView)
        {
            if (settings == null)
            {
                return;
            }

            if (!settings.Any())
            {
                return;
            }

            PostToUi(() =>
            {
                treeView.DoOnEachRow(x => UpdateActionsOnRow(treeView, x.RowHandle, settings));
            });
        }

        /// <summary>
        /// Relies on each tree-list row's Content being the INode it displays; any other content
        /// makes the cast throw.
        /// </summary>
        private static IMonitoringObject GetObj(TreeListNode node)
        {
            return GetNode(node).Data;
        }

        private static INode<IMonitoringObject> GetNode(TreeListNode node)
        {
            return (INode<IMonitoringObject>)node.Content;
        }

        /// <summary>
        /// Uses SendToUi, so a caller off the UI thread blocks until every row's action list has
        /// been emptied and detached.
        /// </summary>
        private static void ResetQuickActions(MonitoringTreeControl treeView)
        {
            SendToUi(() =>
            {
                treeView.DoOnEachRow(x =>
                {
                    // The row state is fetched with the create flag set, so rows that had no state
                    // yet get one here.
                    var rowState = treeView.TreeControl.GetRowState(x.RowHandle, true);
                    var actions = (ObservableCollection<ActionInfo>)rowState.GetValue(Attached.ActionListProperty);
                    if (actions != null)
                    {
                        actions.Clear();
                        rowState.SetValue(Attached.ActionListProperty, null);
                    }
                });
            });
        }

        /// <summary>
        /// Maps an object to its row through the control's view and then updates that row by
        /// handle.
        /// </summary>
        private static void UpdateActionsOnRow(MonitoringTreeControl treeView, IMonitoringObject obj, QuickActionSettings settings)
        {
            UpdateActionsOnRow(treeView, treeView.TreeControl.View.GetNodeByContent(obj).RowHandle, settings);
        }

        /// <summary>
        /// A row that already has an action list gets it emptied; a row without one gets a new
        /// empty list attached. Calling twice on a fresh row therefore attaches a list first and
        /// then clears it.
        /// </summary>
        private static void UpdateActionsOnRow(MonitoringTreeControl treeView, int rowHandle, QuickActionSettings settings)
        {
            GetObj(treeView.TreeControl.View.GetNodeByRowHandle(rowHandle));

            var rowState = treeView.TreeControl.GetRowState(rowHandle, true);
            var actions = (ObservableCollection<ActionInfo>)rowState.GetValue(Attached.ActionListProperty);
            if (actions != null)
            {
                actions.Clear();
                return;
            }

            rowState.SetValue(Attached.ActionListProperty, new ObservableCollection<ActionInfo>());
        }

        /// <summary>
        /// Writes the current quick-action settings under the "QuickActions" key.
        /// </summary>
        private void SaveQuickActions(XmlNode node)
        {
            Xml_Helper.AddValue(node, "QuickActions", (ISerializeXml)m_quickActionSettings);
        }

        /// <summary>
        /// Missing "QuickActions" data yields the default action sets. Otherwise the stored sets
        /// are merged against the defaults by Id, with remove and add callbacks for the sets
        /// themselves, and for sets present in both the same kind of merge runs on their actions;
        /// actions that match by Id are left unchanged.
        /// </summary>
        private void LoadQuickAction(XmlNode node)
        {
            QuickActionSettings qas;
            var defaults = ActionSetDefault.Create().ToArray();
            if (!Xml_Helper.TryGetXmlObject(node, "QuickActions", out qas))
            {
                qas = new QuickActionSettings(defaults);
            }
            else
            {
                GALVETIX.Watch.Materials.Infrastructure.DataStructures.Helper.MergeLists<ActionSetDescriptor>(qas.Items, defaults, ActionSetDescriptor.IdComparer,
                    old => { qas.Remove(old.Id); },
                    @new => { qas.Add(@new, -1); },
                    (fromXml, @default) =>
                    {
                        GALVETIX.Watch.Materials.Infrastructure.DataStructures.Helper.MergeLists<ActionDescriptor>(fromXml.Items, @default.Items, ActionDescriptor.IdComparer,
                            old2 => { fromXml.Items.Remove(old2); },
                            new2 => { fromXml.Items.Add(new2); },
                            (x1, x2) => { });
                    });
            }

            m_quickActionSettings = qas;
        }

        /// <summary>
        /// Visibility of the connect button follows ShowConnectCmd, which the can-execute check
        /// keeps up to date.
        /// </summary>
        public ICommand ConnectCmd { get; private set; }

        /// <summary>
        /// Besides returning the answer, this writes it to ShowConnectCmd each time the command
        /// system asks.
        /// </summary>
        private bool CanConnectCmd(object arg)
        {
            ShowConnectCmd = Envr.DefaultNetwork.CanAddNewConnection2;
            return ShowConnectCmd;
        }

        /// <summary>
        /// The handler is async void, so the command returns as soon as the first await starts and
        /// the fixer keeps running afterwards.
        /// </summary>
        private async void OnConnectCmd(object arg)
        {
            // Any open server-connect window is closed first, so the fixer does not run alongside it.
            if (WindowHelper.TryGetWindowByKey(WindowType.SERVER_CONNECT, out var wnd))
            {
                wnd.Close();
            }

            await new NetworkConnectionFixer().RunOnNetwork(Envr.DefaultNetwork, false, true);
        }

        /// <summary>
        /// Dependency property wrapper; the value is driven by CanConnectCmd.
        /// </summary>
        public bool ShowConnectCmd
        {
            get { return (bool) GetValue(ShowConnectCmdProperty); }
            set { SetValue(ShowConnectCmdProperty, value); }
        }

        /// <summary>
        /// Dependency property wrapper for the menu item that lists the blueprints.
        /// </summary>
        public MenuItem SwitchViewMenu
        {
            get => (MenuItem)GetValue(SwitchViewMenuProperty);
            set => SetValue(SwitchViewMenuProperty, value);
        }

        /// <summary>
        /// Fills the menu in a fixed order: the add-new entry, the default blueprint, then every
        /// blueprint in the store. Items are appended, not replaced; SubmenuClosed is the method
        /// here that empties a menu item's Items. After filling, the current blueprint is marked
        /// and the submenu is opened.
        /// </summary>
        private void OnSwitchViewCmd(object arg)
        {
            AddMenuItem(SwitchViewMenu, new ActionInfo(CommandHelper.Instance.NewCmd(o =>
            {
                ShowBlueprintEditor();
            }), () => GALVETIX.Watch.UI.WPF.Properties.Resources.Instance.txtAddNew, 0, null, null, null));
            AddMenuItem(SwitchViewMenu, CreateBlueprintVm(s_defaultBlueprint));
            foreach (var item in Envr.TreeBlueprints.GetAll())
            {
                AddMenuItem(SwitchViewMenu, CreateBlueprintVm(item));
            }
            SetAsSelected(SelectedBlueprint);
            SwitchViewMenu.IsSubmenuOpen = true;
        }

        private void ShowBlueprintEditor(TreeBlueprint blueprint = null)
        {
        }

        public ICommand SortAlphaAscCmd { get; private set; }

        public ICommand SortAlphaDescCmd { get; private set; }

        public ICommand ShowTreeConfigCmd { get; private set; }

        /// <summary>
        /// Opens the object tree configuration control as a blueprint-edit window owned by the
        /// window that contains this widget.
        /// </summary>
        private void ShowTreeConfig()
        {
            ShowWindow(new ObjectTreeConfigControl(), WindowType.BLUEPRTINS_EDIT, this, Window.GetWindow(this));
        }

        public ICommand ExpandAllCmd { get; private set; }

        /// <summary>
        /// Expansion only makes sense for the Tree view, so this returns false for List.
        /// </summary>
        private bool CanExpandAllCmd(object obj)
        {
            return ViewType == View.Tree;
        }

        /// <summary>
        /// The body runs synchronously and returns a completed task; onSuccess is reached only when
        /// Expand does not throw, and exceptions end the command without rethrowing.
        /// </summary>
        private static AsyncCommand<object> ExpandCmd(HierarchyViewWidget w, Action onSuccess)
        {
            var cmd = new AsyncCommand<object>((_, ct) =>
            {
                try
                {
                    w.m_xtree.Expand();
                    onSuccess();
                }
                catch (OperationCanceledException)
                {
                }
                catch (Exception ex)
                {
                }

                return TasksEx.FinisedTask;
            });

            cmd.OnStart = () => w.m_xtree.ActiveTask = cmd;

            return cmd;
        }

        public ICommand CollapseAllCmd { get; private set; }
        
        /// <summary>
        /// Same rule as for expanding: only the Tree view qualifies.
        /// </summary>
        private bool CanCollapseAllCmd(object obj)
        {
            return ViewType == View.Tree;
        }

        /// <summary>
        /// Mirrors ExpandCmd with Collapse; onSuccess runs only if Collapse returns normally.
        /// </summary>
        private static AsyncCommand<object> CollapseCmd(HierarchyViewWidget w, Action onSuccess)
        {
            var cmd = new AsyncCommand<object>((_, ct) =>
            {
                try
                {
                    w.m_xtree.Collapse();

                    onSuccess();
                }
                catch (OperationCanceledException)
                {
                }
                catch (Exception ex)
                {
                }

                return TasksEx.FinisedTask;
            });

            cmd.OnStart = () => w.m_xtree.ActiveTask = cmd;

            return cmd;
        }

        public ICommand CheckAllCmd { get; private set; }

        /// <summary>
        /// Checking all nodes is offered only in the Tree view.
        /// </summary>
        private bool CanCheckAllCmd(object arg)
        {
            return ViewType == View.Tree;
        }

        /// <summary>
        /// The null-conditional call means a missing control skips the check but still runs
        /// onSuccess.
        /// </summary>
        private static AsyncCommand<object> CheckCmd(HierarchyViewWidget w, Action onSuccess)
        {
            var cmd = new AsyncCommand<object>((_, ct) =>
            {
                try
                {
                    w.m_xtree?.CheckAllNodes();
                    onSuccess();
                }
                catch (OperationCanceledException)
                {
                }
                catch (Exception ex)
                {
                }

                return TasksEx.FinisedTask;
            });

            cmd.OnStart = () => w.m_xtree.ActiveTask = cmd;

            return cmd;
        }

        public ICommand UncheckAllCmd { get; private set; }
        
        /// <summary>
        /// Unchecking all nodes is offered only in the Tree view.
        /// </summary>
        private bool CanUncheckAllCmd(object arg)
        {
            return ViewType == View.Tree;
        }

        /// <summary>
        /// Mirrors CheckCmd with UncheckAllNodes, including the null-conditional call.
        /// </summary>
        private static AsyncCommand<object> UncheckCmd(HierarchyViewWidget w, Action onSuccess)
        {
            var cmd = new AsyncCommand<object>((_, ct) =>
            {
                try
                {
                    w.m_xtree?.UncheckAllNodes();
                    onSuccess();
                }
                catch (OperationCanceledException)
                {
                }
                catch (Exception ex)
                {
                }

                return TasksEx.FinisedTask;
            });

            cmd.OnStart = () => w.m_xtree.ActiveTask = cmd;

            return cmd;
        }
        /// <summary>
        /// Plain accessor over m_loadedBlueprint with no change notification.
        /// </summary>
        public TreeBlueprint LoadedBlueprint
        {
            get { return m_loadedBlueprint; }
            set { m_loadedBlueprint = value; }
        }

        
        /// <summary>
        /// Raised with null once after the first build and with the change arguments after each
        /// network update has been applied.
        /// </summary>
        public event EventHandler<NetworkChangedEventArgs> TreeChanged;

        private void OnTreeChanged(NetworkChangedEventArgs args)
        {
            TreeChanged?.Invoke(this, args);
        }

        /// <summary>
        /// The task started by the constructor; it completes when InitAsync has built the first
        /// tree and subscribed to events.
        /// </summary>
        public Task Initialization { get; private set; }

        public MonitoringTreeControl XTree { get { return m_xtree; } }
        /// <summary>
        /// Null until the template is applied or while the control holds no tree.
        /// </summary>
        public ITree<IMonitoringObject> Tree { get { return m_xtree?.Tree; } }

        /// <summary>
        /// Acts only on a different instance: the old one is detached and the new one is attached
        /// to this widget. Assigning a non-null behaviour requires GetContextFilter to return a
        /// filter, because its ObjectParams are read; assigning null only detaches.
        /// </summary>
        public ITreeFilterBehaviour FilterBehaviour
        {
            get => m_filterBehaviour;
            set
            {
                if (value != m_filterBehaviour)
                {
                    m_filterBehaviour?.Detach();
                    m_filterBehaviour = value;
                    m_filterBehaviour?.Attach(this, GetContextFilter().ObjectParams);
                }
            }
        }

        /// <summary>
        /// Set once per template application from the type of the sibling widget.
        /// </summary>
        public ContextMenuViewType ContextMenuViewType { get; private set; }

        public FilterRulesViewModel FilterRulesVm
        {
            get => (FilterRulesViewModel) GetValue(FilterRulesVmProperty);
            set => SetValue(FilterRulesVmProperty, value);
        }

        /// <summary>
        /// Saved root expansion is applied to the new tree before the control takes it; once the
        /// control's task ends, whatever its outcome, the last column fit is updated on the UI
        /// thread.
        /// </summary>
        public Task SetTree(ITree<IMonitoringObject> tree, IComparer<IMonitoringObject> sorter)
        {
            SetExpands(tree);

            return m_xtree.SetTree(tree, sorter)
                .ContinueWith(task => PostToUi(() => { m_xtree.UpdateLastColumnFit(); }));
        }

        /// <summary>
        /// Keeps whichever sorter the control already uses.
        /// </summary>
        public Task SetTree(ITree<IMonitoringObject> tree)
        {
            return SetTree(tree, m_xtree.Sorter);
        }
        #region dependency properties

        /// <summary>
        /// No default metadata, so the value is null until InitAsync creates the rules view model.
        /// </summary>
        public static readonly DependencyProperty FilterRulesVmProperty = DependencyProperty.Register(
            "FilterRulesVm", typeof(FilterRulesViewModel), typeof(HierarchyViewWidget));

        /// <summary>
        /// Defaults to Tree; every change calls BuildTree through OnViewTypeChanged.
        /// </summary>
        public static readonly DependencyProperty ViewTypeProperty = DependencyProperty.Register(
            "ViewType", typeof(View), typeof(HierarchyViewWidget),
            new PropertyMetadata(View.Tree, OnViewTypeChanged));

        public View ViewType
        {
            get { return (View) GetValue(ViewTypeProperty); }
            set { SetValue(ViewTypeProperty, value); }
        }

        private static void OnViewTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as HierarchyViewWidget)?.BuildTree();
        }

        /// <summary>
        /// Defaults to sAZ; the change callback passes both old and new values to OnSortingChanged.
        /// </summary>
        public static readonly DependencyProperty SortingProperty = DependencyProperty.Register(
            "Sorting", typeof(SortType), typeof(HierarchyViewWidget),
            new PropertyMetadata(SortType.sAZ,
                (d, e) => { (d as HierarchyViewWidget)?.OnSortingChanged((SortType) e.OldValue, (SortType) e.NewValue); }));

        public SortType Sorting
        {
            get { return (SortType) GetValue(SortingProperty); }
            set { SetValue(SortingProperty, value); }
        }

        /// <summary>
        /// Only sAZ and sZA are accepted; any other value throws InvalidOperationException before
        /// the sorter changes. The task from SetSorter is not awaited.
        /// </summary>
        private void OnSortingChanged(SortType old, SortType @new)
        {
            switch (@new)
            {
                case SortType.sAZ:
                    m_sortComparer = new MteAzComparer();
                    break;
                case SortType.sZA:
                    m_sortComparer = new MteZaComparer();
                    break;
                default:
                    throw new InvalidOperationException();
            }

            m_xtree.SetSorter(m_sortComparer);
        }
        #endregion

        /// <summary>
        /// The old blueprint stops triggering rebuilds first, the new one is marked in the menu and
        /// the tree is rebuilt, and only after that does the new blueprint's Changed event get a
        /// handler. A null value only unsubscribes and leaves the tree as it is.
        /// </summary>
        public async Task ApplyBlueprint(TreeBlueprint oldValue, TreeBlueprint value)
        {
            if (oldValue != null)
            {
                UnsubscribeOnBlueprint(oldValue);
            }

            if (value != null)
            {
                SetAsSelected(value);
                await ApplyBlueprintCmd(this).ExecuteAsync(null);
                SubscribeOnBlueprint(value);
            }
        }

        /// <summary>
        /// Backing field for SelectedBlueprint; InitAsync writes it directly to avoid the setter's
        /// side effects.
        /// </summary>
        private TreeBlueprint m_selectedBlueprint;

        /// <summary>
        /// A different value raises PropertyChanged and then starts ApplyBlueprint without awaiting
        /// it, so the rebuild finishes after the setter returns.
        /// </summary>
        public TreeBlueprint SelectedBlueprint
        {
            get { return m_selectedBlueprint; }
            set
            {
                if (value != m_selectedBlueprint)
                {
                    var old = m_selectedBlueprint;
                    m_selectedBlueprint = value;
                    OnPropertyChanged(nameof(SelectedBlueprint));
                    ApplyBlueprint(old, value);
                }
            }
        }

        /// <summary>
        /// Unsubscribing first keeps repeated calls from adding the same event handlers twice.
        /// </summary>
        private void SubscribeEnv()
        {
            UnsubscribeEnv();

            Envr.DefaultNetwork.Changed += network_Changed;
            Envr.TreeBlueprints.Changed += treeBlueprints_Changed;

            m_xtree.SelectionChanged += xtree_SelectionChanged;
            m_xtree.IsCheckedChanged += xtree_IsCheckedChanged;
            // Selection from the right-hand widget is scoped to this widget's key; the three
            // connection events use global names and are only queued for network_Changed.
            Mediator.Instance.RegisterHandler(GetWidgetEventKey(EventNames.RightWidgetSelectionChanged),
                   new Action<IMonitoringObject>(OnRightWidgetSelectionChanged));
            Mediator.Instance.RegisterHandler(EventNames.ServerConnectedFirstTime,
                new Action<IMonitoringObject>(OnServerConnectedFirstTime));
            Mediator.Instance.RegisterHandler(EventNames.UserConnected,
                new Action<List<IMonitoringObject>>(OnUserConnected));
            Mediator.Instance.RegisterHandler(EventNames.ServerConnected,
                new Action<IMonitoringObject>(OnServerConnected));
        }

        /// <summary>
        /// The m_xtree check lets this run before the template is applied, as OnWidgetDeleted may
        /// do.
        /// </summary>
        private void UnsubscribeEnv()
        {
            Envr.DefaultNetwork.Changed -= network_Changed;
            Envr.TreeBlueprints.Changed -= treeBlueprints_Changed;

            if (m_xtree != null)
            {
                m_xtree.SelectionChanged -= xtree_SelectionChanged;
                m_xtree.IsCheckedChanged -= xtree_IsCheckedChanged;
            }

            Mediator.Instance.UnregisterHandler(GetWidgetEventKey(EventNames.RightWidgetSelectionChanged),
                new Action<IMonitoringObject>(OnRightWidgetSelectionChanged));
            Mediator.Instance.UnregisterHandler(EventNames.ServerConnectedFirstTime,
                new Action<IMonitoringObject>(OnServerConnectedFirstTime));
            Mediator.Instance.UnregisterHandler(EventNames.UserConnected,
                new Action<List<IMonitoringObject>>(OnUserConnected));
            Mediator.Instance.UnregisterHandler(EventNames.ServerConnected,
                new Action<IMonitoringObject>(OnServerConnected));
        }
        

        #region Event Handlers

        /// <summary>
        /// Ignored until initialization completes. The blueprint and tree are captured before the
        /// await, the change is applied through UpdateTree, listeners are told, and quick actions
        /// are queued for reapplication on the tree. Queued connection events are handled only
        /// here, after UpdateTree has applied the change, so their lookups run against the updated
        /// tree.
        /// </summary>
        private async void network_Changed(object sender, NetworkChangedEventArgs e)
        {
            if (!Initialization.IsCompleted)
            {
                return;
            }

            var blueprint = SelectedBlueprint;

            var network = Envr.DefaultNetwork;
            var tree = Tree;
            var networkTreeCopy = network.Tree.Copy();
            await Task.Run(() => UpdateTree(e, tree, blueprint, networkTreeCopy, null));

            OnTreeChanged(e);
#pragma warning disable 4014
            tree.ExecuteAction(t =>
#pragma warning restore 4014
            {
                SetQuickActions(m_quickActionSettings, m_xtree);
            }, false);
            // Plain ServerConnected items are dequeued without any action; first-time connections
            // expand the server and user connections adjust checkboxes.
            while (m_eventQueue.Count > 0)
            {
                var item = m_eventQueue.Dequeue();
                if (item.Event == EventNames.ServerConnected)
                {
                }
                else if (item.Event == EventNames.ServerConnectedFirstTime)
                {
                    ExpandFirstLevelNodes(item.Obj);
                }
                else if (item.Event == EventNames.UserConnected)
                {
                    DisableCheckForUser(item.Obj);
                }
            }
            try
            {
                // The lookup uses the network's own tree, so a selected object that no longer
                // exists in the network clears the selection; failures here are logged.
                INode<IMonitoringObject> root = null;
                if (m_xtree.SelectedItem != null)
                {
                    root = Envr.DefaultNetwork.Tree.FindNodesWith(m_xtree.SelectedItem.Data).FirstOrDefault();
                }

                if (root == null)
                {
                    m_xtree.SelectedItem = null;
                }
            }
            catch (Exception ex)
            {
                Envr.Logger.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Before the first build, only the field is switched to the default, because InitAsync
        /// will apply m_loadedBlueprint. After it, assigning SelectedBlueprint rebuilds through the
        /// setter. The default blueprint is excluded from the existence check.
        /// </summary>
        private void treeBlueprints_Changed(object sender, EventArgs e)
        {
            if (!Initialization.IsCompleted)
            {
                if (m_loadedBlueprint != s_defaultBlueprint && !IsBlueprintExists(m_loadedBlueprint))
                {
                    UnsubscribeOnBlueprint(m_loadedBlueprint);
                    m_loadedBlueprint = s_defaultBlueprint;
                    SetAsSelected(s_defaultBlueprint);
                }
            }
            else if (SelectedBlueprint != s_defaultBlueprint && !IsBlueprintExists(SelectedBlueprint))
            {
                UnsubscribeOnBlueprint(SelectedBlueprint);
                SelectedBlueprint = s_defaultBlueprint;
            }
        }
        /// <summary>
        /// Any change to the subscribed blueprint rebuilds the whole tree; the rebuild is not
        /// awaited.
        /// </summary>
        private void blueprint_Changed(object sender, EventArgs e)
        {
            ApplyBlueprintCmd(this).ExecuteAsync(null).NoWarning();
        }

        /// <summary>
        /// Forwards checkbox changes under this widget's key so only its colleagues receive them.
        /// </summary>
        private void xtree_IsCheckedChanged(object sender, NodeTreeCheckEventArgs<IMonitoringObject> e)
        {
            Mediator.Instance.NotifyColleagues(GetWidgetEventKey(EventNames.HierarchyNodeCheckedChanged), e.Node);
        }

        /// <summary>
        /// If the mediator delivers synchronously and a colleague answers with its own selection,
        /// OnRightWidgetSelectionChanged sees the flag and does nothing.
        /// </summary>
        private void xtree_SelectionChanged(object sender, NodeTreeNodeEventArgs<IMonitoringObject> e)
        {
            m_ignoreSelectionFromRigthWidget = true;
            Mediator.Instance.NotifyColleagues(GetWidgetEventKey(EventNames.LeftTreeSelectionChanged), e.Node);
            m_ignoreSelectionFromRigthWidget = false;
        }

        /// <summary>
        /// Null clears the selection; an object with no node in this tree leaves the selection
        /// unchanged.
        /// </summary>
        private void OnRightWidgetSelectionChanged(IMonitoringObject obj)
        {
            if (m_ignoreSelectionFromRigthWidget)
                return;

            if (obj == null)
            {
                m_xtree.SelectedItem = null;
            }
            else if (m_xtree.TryGetNode(obj, out var node))
            {
                m_xtree.SelectedItem = node;
            }
        }

        /// <summary>
        /// Filled by the mediator handlers below and drained only in network_Changed.
        /// </summary>
        private readonly Queue<EventItem> m_eventQueue = new Queue<EventItem>();

        /// <summary>
        /// Pairs a network object with the mediator event name that queued it.
        /// </summary>
        private class EventItem
        {
            public IMonitoringObject Obj;
            public string Event;

            public EventItem(IMonitoringObject obj, string @event)
            {
                Obj = obj;
                Event = @event;
            }
        }

        /// <summary>
        /// Only queued; the server is expanded when the next network change is processed.
        /// </summary>
        private void OnServerConnectedFirstTime(IMonitoringObject obj)
        {
            m_eventQueue.Enqueue(new EventItem(obj, EventNames.ServerConnectedFirstTime));
        }

        /// <summary>
        /// Each user in the list becomes its own queue item, so an empty list queues nothing.
        /// </summary>
        private void OnUserConnected(List<IMonitoringObject> users)
        {
            foreach (var user in users)
            {
                m_eventQueue.Enqueue(new EventItem(user, EventNames.UserConnected));
            }
        }

        /// <summary>
        /// Queued like the others, but network_Changed takes no action for this event name.
        /// </summary>
        private void OnServerConnected(IMonitoringObject server)
        {
            m_eventQueue.Enqueue(new EventItem(server, EventNames.ServerConnected));
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// The blueprint is passed as the command target, which SetAsSelected later compares
        /// against. Read-only blueprints, such as the default one, get no edit or remove commands.
        /// If the store raises Changed on delete, treeBlueprints_Changed switches to the default
        /// view when the removed one was selected.
        /// </summary>
        private ActionInfoEditRemove CreateBlueprintVm(TreeBlueprint item)
        {
            var vm = new ActionInfoEditRemove(new ActionInfo(CommandHelper.Instance.NewCmd(x =>
            {
                SelectedBlueprint = item;
            }), item.Name, 0, null, item, null));

            vm.IsReadOnly = item.IsReadOnly;
            if (!item.IsReadOnly)
            {
                vm.EditCmd = CommandHelper.Instance.NewCmd(x => { ShowBlueprintEditor(item); });
                vm.RemoveCmd = CommandHelper.Instance.NewCmd(x =>
                {
                    Envr.TreeBlueprints.Delete(item);
                    SwitchViewMenu.IsSubmenuOpen = false;
                });
            }

            return vm;
        }

        /// <summary>
        /// Without a menu nothing happens. Otherwise every blueprint entry is unmarked and the one
        /// whose MainCmd.Target equals bp is marked; entries whose DataContext is not
        /// ActionInfoEditRemove, like the add-new item, are skipped.
        /// </summary>
        private void SetAsSelected(TreeBlueprint bp)
        {
            ActionInfoEditRemove selected = null;
            if (SwitchViewMenu == null)
            {
                return;
            }
            foreach (MenuItem item in SwitchViewMenu.Items)
            {
                if (item.DataContext is ActionInfoEditRemove bt)
                {
                    bt.IsSelected = false;
                    if (bt.MainCmd.Target == bp)
                    {
                        selected = bt;
                    }
                }
            }
            if (selected != null)
            {
                selected.IsSelected = true;
            }
        }

        /// <summary>
        /// Looks the blueprint up in the store by its Id, so a blueprint edited elsewhere still
        /// counts as present.
        /// </summary>
        private bool IsBlueprintExists(TreeBlueprint bp)
        {
            var tmp = Envr.TreeBlueprints.GetById(new GuidId(bp.Id));

            return tmp != null;
        }

        /// <summary>
        /// Prefers the selected blueprint and falls back to the loaded one, written under
        /// "BlueprintFull".
        /// </summary>
        private void SaveBlueprint(XmlNode propertiesNode)
        {
            Xml_Helper.AddValue(propertiesNode, "BlueprintFull", (ISerializeXml)(SelectedBlueprint ?? LoadedBlueprint));
        }

        /// <summary>
        /// Reads from XML only when no blueprint is loaded; the default factory value is null.
        /// </summary>
        private void LoadBlueprint(XmlNode propertiesNode)
        {
            if (LoadedBlueprint == null)
            {
                LoadedBlueprint = Xml_Helper.GetObject(propertiesNode, "BlueprintFull", x => new TreeBlueprint(x), null);
            }
        }

        /// <summary>
        /// Lets edits to the blueprint rebuild the tree through blueprint_Changed.
        /// </summary>
        private void SubscribeOnBlueprint(TreeBlueprint bp)
        {
            bp.Changed += blueprint_Changed;
        }

        /// <summary>
        /// Null-safe, so ApplyBlueprint and treeBlueprints_Changed can pass whatever they hold.
        /// </summary>
        private void UnsubscribeOnBlueprint(TreeBlueprint bp)
        {
            if (bp != null)
            {
                bp.Changed -= blueprint_Changed;
            }
        }
        

        /// <summary>
        /// A null predicate leaves the tree unchanged; otherwise nodes are truncated by the
        /// predicate.
        /// </summary>
        private static void FilterTree(ITree<IMonitoringObject> tree, Predicate<INode<IMonitoringObject>> predicate)
        {
            if (predicate != null)
            {
                GALVETIX.Tree.Model.Helper.Truncate(tree, predicate);
            }
        }

        private Task<object> BuildTree()
        {
            ITree<IMonitoringObject> tree = Tree;
            return Task.FromResult<object>(null);
        }
        /// <summary>
        /// Walks the nodes depth first. When expanding, a parent is opened before its children;
        /// when collapsing, the children are closed before the parent: for A with child B,
        /// expanding sets A then B and collapsing sets B then A. Each change is dispatched at
        /// Background priority and awaited, and cancellation is checked before every node.
        /// </summary>
        private static async Task Iterate(IEnumerable<INode<IMonitoringObject>> items, bool isExpanded, CancellationToken ct)
        {
            var priority = DispatcherPriority.Background;
            // ToList takes a snapshot, so the loop does not enumerate a collection that changes
            // while awaiting the UI.
            foreach (var item in items.ToList())
            {
                if (ct.IsCancellationRequested)
                {
                    throw new OperationCanceledException();
                }

                if (isExpanded && !item.IsExpanded)
                {
                    await GALVETIX.Watch.UI.WPF.Framework.UI.Run(() => item.IsExpanded = true, priority);
                }

                if (item.Children != null)
                {
                    await Iterate(item.Children, isExpanded, ct);
                }

                if (!isExpanded && item.IsExpanded)
                {
                    await GALVETIX.Watch.UI.WPF.Framework.UI.Run(() => item.IsExpanded = false, priority);
                }
            }
        }
        /// <summary>
        /// Same order as Iterate but synchronous and without checking the current state, so it must
        /// run on the thread that owns the nodes.
        /// </summary>
        private static void IterateFast(IEnumerable<INode<IMonitoringObject>> items, bool isExpanded, CancellationToken ct)
        {
            foreach (var item in items.ToList())
            {
                if (ct.IsCancellationRequested)
                {
                    throw new OperationCanceledException();
                }

                if (isExpanded)
                {
                    item.IsExpanded = true;
                }

                if (item.Children != null)
                {
                    IterateFast(item.Children, isExpanded, ct);
                }


                if (!isExpanded)
                {
                    item.IsExpanded = false;
                }
            }
        }

        /// <summary>
        /// Wraps the action in a menu item and appends it.
        /// </summary>
        private static void AddMenuItem(MenuItem target, ActionInfo ai)
        {
            target.Items.Add(CreateMenuItem(ai));
        }

        /// <summary>
        /// The action serves as both DataContext and Header, which is how SetAsSelected finds the
        /// view model of each item.
        /// </summary>
        private static MenuItem CreateMenuItem(ActionInfo ai)
        {
            return new MenuItem()
            {
                DataContext = ai,
                Header = ai
            };
        }

        /// <summary>
        /// Clearing on close means the next OnSwitchViewCmd starts from an empty submenu.
        /// </summary>
        private void SubmenuClosed(object sender, RoutedEventArgs e)
        {
            var menuItem = (MenuItem)sender;
            menuItem.Items.Clear();
        }

        /// <summary>
        /// Runs inline on the UI thread; from any other thread it queues the action and returns
        /// without waiting.
        /// </summary>
        private static void PostToUi(Action action)
        {
            if (Thread.CurrentThread == Application.Current.Dispatcher.Thread)
            {
                action();
            }
            else
            {
                GALVETIX.Watch.UI.WPF.Framework.UI.PostNormal(action);
            }
        }

        /// <summary>
        /// Runs inline on the UI thread; from any other thread it blocks until the dispatcher has
        /// run the action.
        /// </summary>
        private static void SendToUi(Action action)
        {
            if (Thread.CurrentThread == Application.Current.Dispatcher.Thread)
            {
                action();
            }
            else
            {
                Application.Current.Dispatcher.Invoke(action, DispatcherPriority.Normal);
            }
        }

        /// <summary>
        /// Pushes a nested dispatcher frame that ends when a Background-priority callback runs, so
        /// pending work of higher priority on the current thread's dispatcher is processed first.
        /// </summary>
        private void ProcessUITasks()
        {
            var frame = new DispatcherFrame();
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, (DispatcherOperationCallback)(parameter =>
            {
                frame.Continue = false;
                return null;
            }), null);
            Dispatcher.PushFrame(frame);
        }

        /// <summary>
        /// Climbs the logical parents until a focusable element is found or none is left, and gives
        /// that element, or null, the focus in the element's focus scope.
        /// </summary>
        private void RemoveFocus(FrameworkElement element)
        {
            var currentParent = (FrameworkElement)element.Parent;
            while (currentParent != null && currentParent != null && !currentParent.Focusable)
            {
                currentParent = (FrameworkElement)currentParent.Parent;
            }
            FocusManager.SetFocusedElement(FocusManager.GetFocusScope(element), currentParent);
        }

        /// <summary>
        /// Only root nodes are touched, and only when keys were saved. Each root is expanded
        /// exactly when its Wid is in the set, so roots missing from the set are collapsed.
        /// </summary>
        private void SetExpands(ITree<IMonitoringObject> tree)
        {
            if (m_expands.Any())
            {
                foreach (var root in tree.Nodes)
                {
                    root.IsExpanded = m_expands.TryGetValue(root.Data.Data.Wid, out var lst);
                }
            }
        }

        /// <summary>
        /// Nothing is written when there is no tree. The set is rebuilt from the roots that are
        /// expanded right now, after the control saves its own expansion state, and stored under
        /// "Expands" as "key" entries.
        /// </summary>
        private void SaveExpands(XmlNode propertiesNode)
        {
            if (m_xtree?.Tree == null)
            {
                return;
            }
            m_expands.Clear();

            m_xtree.SaveExpands();
            foreach (var node in m_xtree.Tree.Nodes)
            {
                if (node.IsExpanded)
                {
                    try
                    {
                        m_expands.Add(node.Data.Data.Wid);
                    }
                    catch
                    {
                    }
                }
            }
            Xml_Helper.AddListOfObjects(propertiesNode, "Expands", m_expands.Select(x => x.SerializeXml("key")));
        }

        /// <summary>
        /// Replaces the saved set with the keys parsed from "Expands"; if parsing throws partway,
        /// keys read before the failure stay in the set.
        /// </summary>
        private void LoadExpands(XmlNode propertiesNode)
        {
            WatchKey key;
            m_expands.Clear();
            var watchKeys = Xml_Helper.GetValuesStringList(propertiesNode, "Expands");
            foreach (var v in watchKeys)
            {
                key = WatchKey.FromXml(v);
                m_expands.Add(key);
            }
        }
        #endregion
        
        /// <summary>
        /// Copies the rule edits from the UI into the model; does nothing while no rules view model
        /// exists.
        /// </summary>
        private void FilterRulesBtnOnDropDownClosed(object sender, EventArgs e)
        {
            FilterRulesVm?.UpdateModelFromUi();
        }

        #region Context menu

        /// <summary>
        /// Works two levels below the server's first node: a direct child failing the checkbox
        /// predicate is disabled, and so are its own direct children that also fail it. Children of
        /// an enabled child are not examined.
        /// </summary>
        private void DisableCheckForUserFolderAndUsers(IMonitoringObject server)
        {
            m_xtree.Tree.ExecuteAction(t =>
            {
                var node = t.FindNodesWith(server).FirstOrDefault();
                if (node != null)
                {
                    foreach (var n in node.DirectChildren.Nodes)
                    {
                        if (!Predicates.IsCheckboxEnabled(n))
                        {
                            n.IsCheckedEnabled = false;
                            foreach (var u in n.DirectChildren.Nodes)
                            {
                                if (!Predicates.IsCheckboxEnabled(u))
                                {
                                    u.IsCheckedEnabled = false;
                                }
                            }
                        }
                    }
                }
            }, false);
        }
        /// <summary>
        /// Disables the checkbox on the user's node and on its parent folder, each only when the
        /// predicate rejects it.
        /// </summary>
        private void DisableCheckForUser(IMonitoringObject user)
        {
            m_xtree.Tree.ExecuteAction(t =>
            {
                var node = t.FindNodesWith(user).FirstOrDefault();
                if (node != null)
                {
                    if (!Predicates.IsCheckboxEnabled(node))
                    {
                        node.IsCheckedEnabled = false;
                    }
                    var folder = node.Parent;
                    if (folder != null && !Predicates.IsCheckboxEnabled(folder))
                    {
                        folder.IsCheckedEnabled = false;
                    }
                }
            }, false);
        }

        /// <summary>
        /// Only DeviceServerWatch objects are expanded; the node is found outside the tree action,
        /// and the expansion itself runs inside it.
        /// </summary>
        private void ExpandFirstLevelNodes(IMonitoringObject obj)
        {
            var node = m_xtree.Tree.FindNodesWith(obj).FirstOrDefault();
            if (node != null)
            {
                var server = node.Data as DeviceServerWatch;
                if (server != null)
                {
                    m_xtree.Tree.ExecuteAction(tree =>
                    {
                        m_xtree.Tree.Expand(server, true);
                    }, false);
                }
            }
        }

        /// <summary>
        /// A server is expanded when its first connection date is in the past and the widget was
        /// either never hidden or hidden before that date. Since &amp;&amp; binds tighter than ||,
        /// hidden at 10:00 with a first connection at 10:05 and now 10:10 expands it, while hidden
        /// at 10:20 does not.
        /// </summary>
        private void CheckNeedExpandFirstLevelNodes(List<ConnectionVisitor.Item> connections)
        {
            var now = DateTimeEx.Now;
            foreach (var server in connections.Select(x => x.Element))
            {
                var deviceServerWatch = server as DeviceServerWatch;
                if (deviceServerWatch != null)
                {
                    DateTimeEx dt;
                    if (deviceServerWatch.FirstConnectionDate != null)
                    {
                        dt = deviceServerWatch.FirstConnectionDate.Value;
                        if (now > dt && m_hideTime == null || now > dt && m_hideTime != null && m_hideTime.Value < dt)
                        {
                            ExpandFirstLevelNodes(server);
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Beyond the base data, only the expanded root keys are written here.
        /// </summary>
        public override void SerializeLogic(XmlNode propertiesNode)
        {
            base.SerializeLogic(propertiesNode);

            SaveExpands(propertiesNode);
        }
        /// <summary>
        /// A failure while loading expands is ignored so the base deserialization still runs, and
        /// its result is returned.
        /// </summary>
        public override bool DeserializeLogic(XmlNode propertiesNode)
        {
            try
            {
                LoadExpands(propertiesNode);
            }
            catch
            {
            }

            return base.DeserializeLogic(propertiesNode);
        }
    }
}
