/*
 * Shows the monitoring objects of a hierarchy widget's tree as a diagram of shapes joined by
 * parent-to-child connectors. On load it finds a hierarchy widget in the same dock container,
 * gives it a read-only standard blueprint, and subscribes to its tree changes and to mediator
 * events. Each tree change either updates the diagram incrementally or rebuilds it through
 * CreateNodes. It then places new nodes and reapplies the automatic layout. The widget offers
 * built-in automatic layouts plus a custom one that the command creates only while none exists.
 * Each layout remembers its zoom, offset, orientation and title setting, and a custom layout also
 * remembers a position per item key. SaveCurrentLayout stores that state before a layout switch,
 * on hide and on serialization, and ApplyCurrentLayout restores it.
 */
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.Layout;
using DevExpress.Mvvm;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Diagram;
using DevExpress.Xpf.Diagram.Native;
using GALVETIX.AppFramework.UICore;
using GALVETIX.AppFramework.UICore.Widgets;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.Common.WPF.Framework.Mediator;
using GALVETIX.Tree.Model;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.StructureV2;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox;
using GALVETIX.Watch.UI.WPF.Controls.MonitoringObjectControl;
using GALVETIX.Watch.UI.WPF.Converters;
using GALVETIX.Watch.UI.WPF.Network;
using GALVETIX.Watch.UI.WPF.Network.LogicTree;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Tags;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using GALVETIX.Watch.WidgetFactory.Properties;
using GALVETIX.Watch.WidgetFactory.Widgets.DeviceExplorer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml;
using BindingProp = GALVETIX.Watch.WidgetFactory.Properties.Bindings;

namespace GALVETIX.Watch.WidgetFactory.Widgets.TopologyView
{
    public class TopologyViewWidget : WatchWidgetWithConnection
    {
        /// <summary>
        /// Resource key names offered as backgrounds; DeserializeLogic accepts a saved background
        /// only if it is in this list or in StandardBrushes, and otherwise falls back to the first
        /// entry here.
        /// </summary>
        public List<string> ThemeBrushes { get; } = new List<string>
        {
            "FLOATINGTOOLBAR_Themed_Color_First",
            "FLOATINGTOOLBAR_Themed_Color_Second",
            "FLOATINGTOOLBAR_Themed_Color_Third"
        };

        /// <summary>
        /// Fixed colour strings that DeserializeLogic also accepts as a saved background.
        /// </summary>
        public List<string> StandardBrushes { get; } = new List<string>
        {
            "#CC4929",
            "#CC7A29",
            "#CCA029",
            "#29CC44",
            "#29CCB1",
            "#2996CC",
            "#7A29CC",
            "#CC66CC",
            "#29CC94"
        };

        /// <summary>
        /// Orientation of the current layout; SetIsHorizontal copies it from each layout that
        /// becomes current, and SaveCurrentLayout writes it back.
        /// </summary>
        private bool m_IsHorizontal = true;

        /// <summary>
        /// Taken from the template in OnApplyTemplate and null until then, which is why Nodes,
        /// ReapplyLayout and the template resource properties check it.
        /// </summary>
        private DiagramControl m_TopologyDiagram;
        /// <summary>
        /// Tree last shown; Hierarchy_TreeChanged compares it with the sender's tree to choose
        /// between an incremental and a whole update.
        /// </summary>
        private ITree<IMonitoringObject> m_tree;
        private string m_SelectedBackground = "FLOATINGTOOLBAR_Themed_Color_First";
        /// <summary>
        /// Live-filtered view over m_TopologyNodes, exposed through NewObjects only while a custom
        /// layout is current.
        /// </summary>
        private ListCollectionView m_NewObjects;
        // the nodes the diagram shows (CreateNodes adds them, RemoveTopologyNode and a whole update drop them): the list of
        // new objects filters these
        private readonly System.Collections.ObjectModel.ObservableCollection<TopologyNode> m_TopologyNodes = new System.Collections.ObjectModel.ObservableCollection<TopologyNode>();
        private UIElement m_progressBar;

        public TopologyViewWidget()
        {
            WidgetRepository.Default.Items.Add(this);

            // With live filtering on IsNew and IsVisible, the view re-evaluates a node whenever it
            // reports a change to either property, so a node drops out as soon as it stops being
            // new.
            m_NewObjects = new ListCollectionView(m_TopologyNodes)
            {
                IsLiveFiltering = true,
                LiveFilteringProperties = { "IsNew", "IsVisible" },
                Filter = o =>
                {
                    // A node is listed only while it is new and its IsVisible is anything other
                    // than false.
                    if (o is TopologyNode tn && tn.IsNew && tn.IsVisible != false)
                        return true;
                    return false;
                },
            };

            // MindMapTree comes first, so it sits at index 0 until a custom layout is inserted in
            // front of it.
            PossibleLayouts = new System.Collections.ObjectModel.ObservableCollection<TopologyLayout>(new TopologyLayout[]
            {
                new TopologyLayout { Name = Properties.Resources.Enum_LayoutKind_MindMapTree, Kind = LayoutKind.MindMapTree },
                new TopologyLayout { Name = Properties.Resources.Enum_LayoutKind_Tree, Kind = LayoutKind.Tree },
            });

            ZoomCommand = new DelegateCommand<int>(ZoomAction);
            PanCommand = new DelegateCommand<string>(PanAction);
            ShowOnDiagramCommand = new DelegateCommand<IMonitoringObject>(ShowOnDiagram);
            FocusPeerCommand = new DelegateCommand<MouseButtonEventArgs>(FocusPeerAction);
            // Selecting a subtree and moving shapes are enabled only in a custom layout, through
            // CanSelectItemsAction and CanMoveItemsAction.
            SelectItemsCommand = new DelegateCommand<DiagramContentItem>(SelectItemsAction, CanSelectItemsAction);
            MoveItemsCommand = new DelegateCommand<DiagramItemsMovingEventArgs>(MoveItemsAction, CanMoveItemsAction);
            LayoutUpdatedCommand = new DelegateCommand<DiagramItemsGeneratedEventArgs>(LayoutUpdatedAction);
            AutoLayoutCommand = new DelegateCommand<DiagramCustomLayoutItemsEventArgs>(AutoLayoutAction);
            CustomLayoutCommand = new DelegateCommand(CustomLayoutAction, CanExecuteCustomLayoutAction);
            DeleteCustomLayoutCommand = new DelegateCommand<TopologyLayout>(DeleteCustomLayoutAction, CanDeleteCustomLayoutAction);
            SelectBackgroundCommand = new DelegateCommand<string>(SelectBackgroundAction);

            // The template binds to the widget's own properties and commands.
            DataContext = this;
            Loaded += TopologyViewWidget_Loaded;
        }

        /// <summary>
        /// Read from the diagram's shapes rather than from m_TopologyNodes, so it yields only nodes
        /// that have a shape; it is empty before the template is applied.
        /// </summary>
        public IEnumerable<TopologyNode> Nodes
        {
            get
            {
                if (m_TopologyDiagram != null)
                    return m_TopologyDiagram.Items.OfType<DiagramContentItem>().Select(x => x.Content as TopologyNode);
                return Enumerable.Empty<TopologyNode>();
            }
        }

        /// <summary>
        /// Returns null unless the current layout is custom. The CurrentLayout setter and
        /// Hierarchy_TreeChanged raise a change for this property so that bindings re-read it.
        /// </summary>
        public ICollectionView NewObjects
        {
            get
            {
                if (!(CurrentLayout?.IsCustom ?? false))
                    return null;
                return m_NewObjects;
            }
        }

        #region VisibleNodeCount - public int VisibleNodeCount

        /// <summary>
        /// Three states set by UpdateTopologyPlaceholder: -1 when the diagram has no items, 0 when
        /// every top-level tree node is unchecked, and 1 otherwise.
        /// </summary>
        public int VisibleNodeCount
        {
            get { return (int)GetValue(VisibleNodeCountProperty); }
            set { SetValue(VisibleNodeCountProperty, value); }
        }

        public static readonly DependencyProperty VisibleNodeCountProperty =
            DependencyProperty.Register("VisibleNodeCount", typeof(int), typeof(TopologyViewWidget), new PropertyMetadata(0));

        /// <summary>
        /// Uses m_TopologyDiagram without a null check; it runs after tree changes, after check
        /// changes and from the visibility callback of top-level nodes.
        /// </summary>
        private void UpdateTopologyPlaceholder()
        {
            if (m_TopologyDiagram.Items.Count == 0)
            {
                VisibleNodeCount = -1;
                return;
            }
            if (m_tree != null)
            {
                // Only the root's direct children are tested. For example, two top-level nodes
                // that are both unchecked give 0 even if deeper nodes are checked.
                if (GALVETIX.Tree.Model.Helper.EnumDirectChildren(m_tree.Root).All(x => x.IsChecked == false))
                {
                    VisibleNodeCount = 0;
                    return;
                }
            }
            VisibleNodeCount = 1;
        }

        #endregion

        #region Layout

        private TopologyLayout m_currentLayout;

        public System.Collections.ObjectModel.ObservableCollection<TopologyLayout> PossibleLayouts { get; private set; }

        /// <summary>
        /// The outgoing layout's viewport is saved before the field changes; otherwise the new
        /// layout would record the old view. Setting null saves the old layout and stops without
        /// any notification.
        /// </summary>
        public TopologyLayout CurrentLayout
        {
            get { return m_currentLayout; }
            set
            {
                if (m_currentLayout == value) return;

                SaveCurrentLayout();

                m_currentLayout = value;

                if (m_currentLayout == null) return;

                OnPropertyChanged("AllowTitles");
                // Uses SetIsHorizontal rather than the IsHorizontal setter so that the orientation
                // change does not trigger a second ReapplyLayout.
                SetIsHorizontal(m_currentLayout.IsHorizontal);
                OnPropertyChanged("CurrentLayout");
                OnPropertyChanged("NewObjects");

                if (m_TopologyDiagram != null)
                {
                    // For an automatic layout, the fit clears the saved Offset, so
                    // ApplyCurrentLayout then restores only the zoom. For a custom layout
                    // ReapplyLayout returns at once, and both offset and positions are restored.
                    ReapplyLayout(true);

                    ApplyCurrentLayout();
                }
            }
        }

        /// <summary>
        /// Stored on the current layout. It reads false without a layout, and the setter does
        /// nothing without one.
        /// </summary>
        public bool AllowTitles
        {
            get => CurrentLayout?.AllowTitles ?? false;
            set
            {
                if (CurrentLayout != null)
                {
                    CurrentLayout.AllowTitles = value;

                    OnPropertyChanged("AllowTitles");

                    // Only turning titles on re-runs the layout, and it does so without fitting,
                    // so the viewport stays where it is.
                    if (CurrentLayout.AllowTitles)
                        ReapplyLayout(false);
                }
            }
        }

        public bool IsHorizontal
        {
            get { return m_IsHorizontal; }
            set
            {
                SetIsHorizontal(value);
                ReapplyLayout(true);
            }
        }

        /// <summary>
        /// Does nothing before the template is applied or while a custom layout is current, because
        /// custom layouts keep the positions the user set. A null layout falls back to the mind-map
        /// tree layout.
        /// </summary>
        private void ReapplyLayout(bool fit = true)
        {
            if (m_TopologyDiagram == null || (CurrentLayout?.IsCustom ?? false)) return;

            if (CurrentLayout == null)
                m_TopologyDiagram.ApplyMindMapTreeLayout();
            else switch (CurrentLayout.Kind)
                {
                    case LayoutKind.Sugiyama:
                        m_TopologyDiagram.ApplySugiyamaLayout();
                        break;
                    case LayoutKind.Tree:
                        m_TopologyDiagram.ApplyTreeLayout();
                        break;
                    case LayoutKind.TipOverTree:
                        m_TopologyDiagram.ApplyTipOverTreeLayout();
                        break;
                    case LayoutKind.Circular:
                        m_TopologyDiagram.ApplyCircularLayout();
                        break;
                    case LayoutKind.MindMapTree:
                        m_TopologyDiagram.ApplyMindMapTreeLayout();
                        break;
                    case LayoutKind.OrgChart:
                        m_TopologyDiagram.ApplyOrgChartLayout();
                        break;
                }

            // Fitting moves the viewport, so any saved Offset is dropped; ApplyCurrentLayout would
            // otherwise scroll back to a view that no longer matches the new layout.
            if (fit)
            {
                m_TopologyDiagram.FitToPage();

                if (CurrentLayout != null)
                    CurrentLayout.Offset = null;
            }
        }

        private void SetIsHorizontal(bool value)
        {
            m_IsHorizontal = value;

            OnPropertyChanged("IsHorizontal");
        }

        /// <summary>
        /// Positions are stored only for layouts with AllowAutoLayout off, which CreateCustomLayout
        /// sets. ToDictionary needs every shape's node to have a distinct ItemKey.
        /// </summary>
        private void SaveCurrentLayout()
        {
            if (m_currentLayout != null && m_TopologyDiagram != null)
            {
                m_currentLayout.ZoomFactor = m_TopologyDiagram.ZoomFactor;
                m_currentLayout.Offset = m_TopologyDiagram.GetViewportBounds().Location;
                m_currentLayout.IsHorizontal = IsHorizontal;

                if (!m_currentLayout.AllowAutoLayout)
                    m_currentLayout.PositionsByItem = m_TopologyDiagram.Items.OfType<DiagramContentItem>()
                        .ToDictionary(x => (x.DataContext as TopologyNode).ItemKey, x => x.Position);
            }
        }

        /// <summary>
        /// With no saved zoom the diagram fits to page; with a saved zoom it uses that zoom and
        /// then scrolls to the saved top-left offset if there is one.
        /// </summary>
        private void ApplyCurrentLayout()
        {
            if (m_currentLayout == null) return;

            if (!m_currentLayout.ZoomFactor.HasValue)
                m_TopologyDiagram.FitToPage();
            else
                m_TopologyDiagram.ZoomFactor = m_currentLayout.ZoomFactor.Value;

            if (m_currentLayout.Offset.HasValue)
                m_TopologyDiagram.ScrollToPoint(m_currentLayout.Offset.Value, HorizontalAlignment.Left, VerticalAlignment.Top);

            // Each node found in the saved positions gets its position back and stops being new.
            // Any node missing from the dictionary marks the set as incomplete, and
            // PlaceNewObjects then lays those nodes out.
            if (m_currentLayout.IsCustom && m_currentLayout.PositionsByItem != null)
            {
                bool someNew = false;
                foreach (var tn in Nodes)
                {
                    Point pos;
                    if (m_currentLayout.PositionsByItem.TryGetValue(tn.ItemKey, out pos))
                    {
                        tn.Position = pos;
                        tn.IsNew = false;
                    }
                    else
                        someNew = true;
                }
                if (someNew)
                    PlaceNewObjects();

                // The two-way binding lets a dragged shape write its position into its node and
                // lets node positions set by PlaceNewObjects move the shape.
                foreach (var dci in m_TopologyDiagram.Items.OfType<DiagramContentItem>())
                    BindPosition(dci);
            }
        }

        private static void BindPosition(DiagramContentItem dci)
        {
            // The path is resolved against the shape's DataContext, which CreateNodes sets to the
            // TopologyNode.
            BindingOperations.SetBinding(dci, DiagramItem.PositionProperty, new Binding("Position") { Mode = BindingMode.TwoWay });
        }

        #endregion

        #region ZoomCommand

        public ICommand ZoomCommand { get; private set; }

        /// <summary>
        /// A scale of 100 means fit to page; any other value goes straight into ZoomFactor.
        /// </summary>
        private void ZoomAction(int scale)
        {
            if (scale == 100)
                m_TopologyDiagram.FitToPage();
            else
                m_TopologyDiagram.ZoomFactor = scale;
        }

        #endregion

        #region PanCommand

        public ICommand PanCommand { get; private set; }

        /// <summary>
        /// The parameter is "dx;dy" in percent of the viewport. For example, "-50;0" on a viewport
        /// 800 wide moves the top-left corner 400 units left. Both parts must parse as integers.
        /// </summary>
        private void PanAction(string offset)
        {
            var vpBounds = m_TopologyDiagram.GetViewportBounds();

            var offsets = offset.Split(';');
            var deltaX = int.Parse(offsets[0]) * 0.01 * vpBounds.Width;
            var deltaY = int.Parse(offsets[1]) * 0.01 * vpBounds.Height;

            var newLoc = new Point(vpBounds.Location.X + deltaX, vpBounds.Location.Y + deltaY);

            m_TopologyDiagram.ScrollToPoint(newLoc, HorizontalAlignment.Left, VerticalAlignment.Top);
        }

        #endregion

        #region ShowOnDiagramCommand - partial

        public ICommand ShowOnDiagramCommand { get; private set; }

        /// <summary>
        /// A null object falls back to the first node's object. The shape is found by
        /// ContainsMonitoringObject, which also matches a site's peers.
        /// </summary>
        private void ShowOnDiagram(IMonitoringObject o)
        {
            if (o == null)
            {
                o = Nodes.FirstOrDefault()?.Item.Data;
                if (o == null) return;
            }

            var dci = m_TopologyDiagram.Items.OfType<DiagramContentItem>()
                .FirstOrDefault(x => (x.Content as TopologyNode).ContainsMonitoringObject(o));
            if (dci != null)
            {
                var tn = dci.Content as TopologyNode;
                // Clearing IsNew removes the node from the new-objects list once the user has been
                // shown it.
                tn.IsNew = false;
                // A peer is focused inside its site's shape, a site's own object focuses the site,
                // and any other object selects its shape. In every case the view then centres on
                // the shape.
                if (tn.Item.Data != o)
                {
                    var p = tn.Peers.FirstOrDefault(x => x.Item.Data == o);
                    FocusPeerAction(p);
                }
                else if (tn.IsSite)
                    FocusPeerAction(tn);
                else
                    m_TopologyDiagram.SelectItem(dci);

                m_TopologyDiagram.ScrollToPoint(dci.Position, HorizontalAlignment.Center, VerticalAlignment.Center);
            }
        }

        #endregion

        #region FocusPeerCommand

        public ICommand FocusPeerCommand { get; set; }

        /// <summary>
        /// The selection is cleared first. SelectionChanged resets the focus to null, so the new
        /// focus has to be set afterwards or it would be lost.
        /// </summary>
        private void FocusPeerAction(TopologyNode tn)
        {
            m_TopologyDiagram.ClearSelection();

            SetFocusedSitePeer(tn);
        }

        /// <summary>
        /// The node comes from the clicked element's DataContext. Failing that, it comes from the
        /// DataContext of the parent of the enclosing MonitoringObjectControl.
        /// </summary>
        private void FocusPeerAction(MouseButtonEventArgs e)
        {
            var mop = e.OriginalSource as FrameworkElement;
            var tn = mop.DataContext as TopologyNode;
            if (tn == null)
            {
                var monitoringObjectControl = WatchWidget.FindAncestor<MonitoringObjectControl>(e.OriginalSource as DependencyObject);
                tn = (monitoringObjectControl.Parent as FrameworkElement).DataContext as TopologyNode;
            }

            FocusPeerAction(tn);
        }

        private TopologyNode _focusedSitePeer;

        /// <summary>
        /// At most one node is focused at a time. Passing the node that is already focused changes
        /// nothing, and passing null only clears the focus.
        /// </summary>
        private void SetFocusedSitePeer(TopologyNode tn)
        {
            if (tn == _focusedSitePeer) return;

            if (_focusedSitePeer != null) _focusedSitePeer.IsFocused = false;
            _focusedSitePeer = tn;
            if (_focusedSitePeer != null) _focusedSitePeer.IsFocused = true;
        }

        #endregion

        #region AutoLayoutCommand

        public ICommand AutoLayoutCommand { get; private set; }

        private void AutoLayoutAction(DiagramCustomLayoutItemsEventArgs e)
        {
        }

        #endregion

        #region LayoutUpdatedCommand

        public ICommand LayoutUpdatedCommand { get; private set; }

        /// <summary>
        /// Only a full regeneration resets the zoom, to the layout's saved factor or to 1 if it has
        /// none.
        /// </summary>
        private void LayoutUpdatedAction(DiagramItemsGeneratedEventArgs e)
        {
            if (e.GenerationKind == GenerationKind.Full)
                m_TopologyDiagram.ZoomFactor = CurrentLayout?.ZoomFactor ?? 1;
        }
        #endregion

        #region CustomLayoutCommand

        public ICommand CustomLayoutCommand { get; private set; }

        /// <summary>
        /// The new custom layout copies orientation and title settings from the current one, with
        /// true as the default for both. It starts where the current view is, because each shape's
        /// position is copied into its node and no node is left new.
        /// </summary>
        private void CustomLayoutAction()
        {
            var newLayout = CreateCustomLayout();
            newLayout.IsHorizontal = CurrentLayout?.IsHorizontal ?? true;
            newLayout.AllowTitles = CurrentLayout?.AllowTitles ?? true;

            PossibleLayouts.Insert(0, newLayout);

            foreach (DiagramContentItem o in m_TopologyDiagram.Items.OfType<DiagramContentItem>())
            {
                var tn = o.Content as TopologyNode;
                tn.Position = o.Position;
                tn.IsNew = false;
            }

            // Switching saves the outgoing layout. The new layout has no zoom or positions yet, so
            // ApplyCurrentLayout fits it to page.
            CurrentLayout = newLayout;
        }

        /// <summary>
        /// Only one custom layout may exist, which is why DeserializeLogic and
        /// Hierarchy_TreeChanged can look for it with FirstOrDefault or at index 0.
        /// </summary>
        private bool CanExecuteCustomLayoutAction()
        {
            return !PossibleLayouts.Any(x => x.IsCustom);
        }

        /// <summary>
        /// AllowAutoLayout off is what makes SaveCurrentLayout record positions for this layout,
        /// and AllowMoveItems lets the user drag shapes.
        /// </summary>
        private TopologyLayout CreateCustomLayout()
        {
            return new TopologyLayout
            {
                Name = Properties.Resources.Enum_LayoutKind_Custom,
                Kind = LayoutKind.Custom,
                AllowAutoLayout = false,
                AllowMoveItems = true,
            };
        }

        /// <summary>
        /// Looked up in the diagram's resources and applied to each new shape; it is null before
        /// the template is applied.
        /// </summary>
        private Style AutoLayoutShapeStyle
        {
            get
            {
                if (m_TopologyDiagram == null) return null;
                return (Style)m_TopologyDiagram.Resources["AutoLayoutShape"];
            }
        }

        private DataTemplateSelector TemplateSelector
        {
            get
            {
                if (m_TopologyDiagram == null) return null;
                return (DataTemplateSelector)m_TopologyDiagram.Resources["TopologyItemTemplateSelector"];
            }
        }

        #endregion

        #region DeleteCustomLayoutCommand

        public ICommand DeleteCustomLayoutCommand { get; private set; }

        /// <summary>
        /// The confirmation text is formatted from the resource named after the layout's kind. On
        /// confirmation the layout is removed, and if it was current, or nothing was current, the
        /// first remaining layout becomes current.
        /// </summary>
        private void DeleteCustomLayoutAction(TopologyLayout layout)
        {
            MessageBoxCustomWindow.ShowCompositeConsoleQuestion(
                null,
                new Caption_Deletion().ProvideBinding(),
                new MultiBinding()
                {
                    Converter = new ResourceFormatStringConverter(),
                    Bindings =
                    {
                        new Binding { Source = Properties.Resources.Instance, Path = new PropertyPath(string.Format("Enum_{0}_{1}", "LayoutKind", layout.Kind))},
                        new BindingProp.Message_TopologyConfirmLayoutDelete().ProvideBinding()
                    }
                },
                () =>
                {
                    if (PossibleLayouts.Remove(layout))
                    {
                        if (CurrentLayout == layout || CurrentLayout == null)
                            CurrentLayout = PossibleLayouts[0];
                    }
                    return Task.CompletedTask;
                }, true);
        }

        private bool CanDeleteCustomLayoutAction(TopologyLayout layout)
        {
            // Only custom layouts can be deleted, so the built-in layouts stay in the list and
            // index 0 still exists after a deletion.
            return layout?.IsCustom ?? false;
        }

        #endregion

        #region SelectItemsCommand

        public ICommand SelectItemsCommand { get; private set; }

        /// <summary>
        /// Collects the item if it is already selected, plus every shape reachable through outgoing
        /// connectors. For example, with A→B→C and A selected, the selection becomes A, B and C; if
        /// A is not selected, only B and C.
        /// </summary>
        private void SelectItemsAction(DiagramContentItem item)
        {
            var shapes = new List<DiagramContentItem>();
            if (item.IsSelected)
                shapes.Add(item);

            SelectedConnectedItems(item, shapes);

            m_TopologyDiagram.SelectItems(shapes);
        }

        private bool CanSelectItemsAction(DiagramContentItem item)
        {
            return CurrentLayout?.IsCustom ?? false;
        }

        /// <summary>
        /// Depth-first over outgoing connectors. CreateNodes adds connectors only from parent to
        /// child, so the walk ends at the leaves.
        /// </summary>
        private void SelectedConnectedItems(DiagramContentItem item, List<DiagramContentItem> shapes)
        {
            foreach (var cn in item.OutgoingConnectors)
            {
                var st = cn.EndItem as DiagramContentItem;
                if (st == null)
                    continue;
                shapes.Add(st);
                SelectedConnectedItems(st, shapes);
            }
        }

        #endregion

        #region MoveCommand

        public ICommand MoveItemsCommand { get; private set; }

        /// <summary>
        /// Acts only once a drag has finished; new nodes that were moved stop being new and leave
        /// the new-objects list.
        /// </summary>
        private void MoveItemsAction(DiagramItemsMovingEventArgs e)
        {
            if (e.Stage != DiagramActionStage.Finished) return;
            foreach (var n in e.Items.Select(x => x.Item).OfType<DiagramContentItem>().Select(x => x.Content as TopologyNode).Where(x => x?.IsNew == true))
            {
                n.IsNew = false;
            }
        }

        private bool CanMoveItemsAction(DiagramItemsMovingEventArgs e)
        {
            return CurrentLayout?.IsCustom ?? false;
        }

        #endregion

        #region BackgroundCommand

        /// <summary>
        /// Mirrors the diagram's Background, fed by the one-way binding set in OnApplyTemplate,
        /// into the diagram's resources under DiagramBackgroundResourceKey. It assumes the template
        /// has been applied.
        /// </summary>
        private static void DiagramBackgroundChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var thiz = (TopologyViewWidget)d;
            thiz.m_TopologyDiagram.Resources[DiagramBackgroundResourceKey] = e.NewValue;
        }

        private static readonly DependencyProperty DiagramBackgroundProperty =
            DependencyProperty.Register("DiagramBackground", typeof(Brush), typeof(TopologyViewWidget),
                new PropertyMetadata(null, DiagramBackgroundChanged));

        private static DevExpress.Xpf.Diagram.Themes.DiagramControlThemeKeysExtension DiagramBackgroundResourceKey =
            new DevExpress.Xpf.Diagram.Themes.DiagramControlThemeKeysExtension
            {
                ResourceKey = DevExpress.Xpf.Diagram.Themes.DiagramControlThemeKeys.DefaultItemStyle,
                IsThemeIndependent = true,
            };

        public ICommand SelectBackgroundCommand { get; private set; }

        private void SelectBackgroundAction(string color)
        {
            SelectedBackground = color;
        }

        /// <summary>
        /// Holds a key from ThemeBrushes or a colour from StandardBrushes, and raises a change only
        /// when the value actually differs.
        /// </summary>
        public string SelectedBackground
        {
            get => m_SelectedBackground;
            set
            {
                if (m_SelectedBackground == value) return;
                m_SelectedBackground = value;
                OnPropertyChanged("SelectedBackground");
            }
        }

        #endregion

        /// <summary>
        /// Non-public controller method found by name once per instance. If it is not found,
        /// ZoomOnMouseWheel does nothing.
        /// </summary>
        private System.Reflection.MethodInfo zoomMethodInfo;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            m_TopologyDiagram = GetTemplateChild("TopologyDiagram") as DiagramControl;
            m_progressBar = GetTemplateChild("PART_progressBar") as UIElement;

            // Registered with handledEventsToo set to true so that it still sees wheel events that
            // inner elements have already handled.
            m_TopologyDiagram.AddHandler(PreviewMouseWheelEvent, new RoutedEventHandler(ZoomOnMouseWheel), true);

            if (zoomMethodInfo == null)
            {
                zoomMethodInfo = typeof(DiagramController).GetMethod("ZoomToOnMouseWheel",
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            }

            // Any change of diagram selection clears the focused site peer.
            m_TopologyDiagram.SelectionChanged += (sender, e) =>
            {
                SetFocusedSitePeer(null);
            };

            m_TopologyDiagram.ZoomFactorChanged += TopologyDiagramZoomFactorChanged;

            // A double click on the diagram selects the shape under it with the shapes below it (the XAML can't hand
            // the command that shape).
            m_TopologyDiagram.MouseDoubleClick += (sender, e) =>
            {
                var item = LayoutHelper.FindLayoutOrVisualParentObject<DiagramContentItem>(e.OriginalSource as DependencyObject);
                if (item != null)
                    SelectItemsCommand.Execute(item);
            };

            var bindBackCol = new Binding
            {
                Path = new PropertyPath("Background"),
                Source = m_TopologyDiagram,
                Mode = BindingMode.OneWay
            };
            BindingOperations.SetBinding(this, DiagramBackgroundProperty, bindBackCol);
        }

        /// <summary>
        /// Both hide paths save the layout, so reopening the widget restores its zoom, offset and
        /// positions.
        /// </summary>
        public override void OnHide2()
        {
            base.OnHide2();
            SaveCurrentLayout();
        }

        public override void OnHide()
        {
            base.OnHide();

            SaveCurrentLayout();
        }

        /// <summary>
        /// Over the diagram's canvas, the wheel zooms through the controller's method using the
        /// wheel delta. Elsewhere, the preview is marked handled and re-raised as a plain
        /// MouseWheel from the original source.
        /// </summary>
        private void ZoomOnMouseWheel(object sender, RoutedEventArgs mwe)
        {
            var e = (MouseWheelEventArgs)mwe;
            if (zoomMethodInfo == null) return;

            var o = LayoutHelper.FindLayoutOrVisualParentObject<LayersHost>(e.OriginalSource as DependencyObject);
            if (o != null)
            {
                object[] p = new object[] { e.Delta, new PlatformMouseArgs((LayersHost)m_TopologyDiagram.Controller.LayersHost) };

                zoomMethodInfo.Invoke(m_TopologyDiagram.Controller, p);
                e.Handled = true;
            }
            else
            {
                e.Handled = true;
                var e2 = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
                e2.RoutedEvent = MouseWheelEvent;
                (e.OriginalSource as UIElement).RaiseEvent(e2);
            }
        }

        /// <summary>
        /// PopupZoom is the reciprocal of the zoom; for example, a zoom factor of 2 gives 0.5.
        /// </summary>
        private void TopologyDiagramZoomFactorChanged(object sender, DiagramZoomFactorChangedEventArgs e)
        {
            if (CurrentLayout != null)
            {
                CurrentLayout.PopupZoom = 1 / m_TopologyDiagram.ZoomFactor;
            }
        }

        private HierarchyViewWidget m_hierarchy;

        /// <summary>
        /// It unsubscribes first so that repeated Loaded events never stack handlers. It then finds
        /// the hierarchy widget, sets its blueprint, subscribes again and applies the current
        /// layout.
        /// </summary>
        private void TopologyViewWidget_Loaded(object sender, RoutedEventArgs e)
        {
            UnsubscribeEvents();
            var container = FindAncestor<WidgetDockContainer>(this);
            m_hierarchy = FindChild<HierarchyViewWidget>(container);
            m_hierarchy.LoadedBlueprint = new TreeBlueprint("<Standard View>", LogicTree.CreateLtForView(ApplicationType.ChannelLevel)) { IsReadOnly = true };
            SubscribeEvents();
            ApplyCurrentLayout();
        }

        private void SubscribeEvents()
        {
            if (m_hierarchy == null) return;

            m_hierarchy.TreeChanged += Hierarchy_TreeChanged;

            // Mediator keys are scoped to this widget through GetWidgetEventKey. The casts fix the
            // delegate type, and the unregister calls use the same casts so the handlers match.
            Mediator.Instance.RegisterHandler(GetWidgetEventKey(EventNames.TopologyFocusOn), (Action<IMonitoringObject>)ShowOnDiagram);
            Mediator.Instance.RegisterHandler(GetWidgetEventKey(EventNames.HierarchyNodeCheckedChanged), (Action<INode<IMonitoringObject>>)NodeCheckedChanged);
        }

        private void UnsubscribeEvents()
        {
            if (m_hierarchy == null) return;

            m_hierarchy.TreeChanged -= Hierarchy_TreeChanged;

            Mediator.Instance.UnregisterHandler(GetWidgetEventKey(EventNames.TopologyFocusOn), (Action<IMonitoringObject>)ShowOnDiagram);
            Mediator.Instance.UnregisterHandler(GetWidgetEventKey(EventNames.HierarchyNodeCheckedChanged), (Action<INode<IMonitoringObject>>)NodeCheckedChanged);
        }

        /// <summary>
        /// While the update runs, the diagram is hidden and the progress element's Tag says
        /// "Working". The same tree with change arguments gives an incremental update; anything
        /// else rebuilds the diagram from scratch.
        /// </summary>
        private async void Hierarchy_TreeChanged(object sender, NetworkChangedEventArgs e)
        {
            m_TopologyDiagram.Visibility = Visibility.Hidden;

            m_progressBar.SetValue(FrameworkElement.TagProperty, "Working");
            m_progressBar.Visibility = Visibility.Visible;

            var tree = (sender as HierarchyViewWidget).Tree;

            IEnumerable<INode<IMonitoringObject>> newNodes = null;
            if (tree == m_tree && e != null)
            {
                // incremental update
                bool somethingRemoved = false;
                // A removed object that owns a node drops that node's whole subtree and detaches
                // it from its parent. An object that is only a site peer is removed from the peer
                // list.
                foreach (var o in e.Removed)
                {
                    var tn = Nodes.FirstOrDefault(x => x.ContainsMonitoringObject(o));
                    if (tn != null)
                    {
                        if (tn.Item.Data == o)
                        {
                            RemoveTopologyNode(tn);
                            tn.Parent?.ChildNodes.Remove(tn);
                            somethingRemoved = true;
                        }
                        else
                            tn.RemovePeer(o);
                    }
                }
                if (somethingRemoved)
                {
                    // remove unreferenced links
                    for (int i = m_TopologyDiagram.Items.Count - 1; i >= 0; --i)
                    {
                        var item = m_TopologyDiagram.Items[i];
                        if ((item as DiagramContentItem)?.DataContext is TopologyNode tnd && tnd.IsDeleted) { }
                        else if ((item as DiagramConnector)?.DataContext is TopologyConnector tlink && tlink.IsDeleted) { }
                        else continue;
                        m_TopologyDiagram.Items.RemoveAt(i);
                    }
                }
                // Added objects trigger a walk over the whole root; CreateNodes reuses nodes that
                // match existing data, so only the new objects get shapes.
                if (e.Added.Count > 0)
                    newNodes = GALVETIX.Tree.Model.Helper.EnumDirectChildren(m_tree.Root);
            }
            else
            {
                // whole update
                if (m_tree != null)
                {
                    m_TopologyDiagram.Items.Clear();
                    m_TopologyNodes.Clear();
                }

                m_tree = tree;
                if (tree != null)
                    newNodes = GALVETIX.Tree.Model.Helper.EnumDirectChildren(m_tree.Root);
            }
            if (newNodes != null)
            {
                // newNodes only decides whether this runs; CreateNodes gets a fresh enumeration of
                // the root's direct children.
                await CreateNodes(GALVETIX.Tree.Model.Helper.EnumDirectChildren(m_tree.Root));

                PlaceNewObjects();

                // Re-laid out without fitting so that the user's viewport is kept.
                ReapplyLayout(false);

                // send connections to the back
                m_TopologyDiagram.SendItemsToBack(m_TopologyDiagram.Items.OfType<DiagramConnector>());
            }

            // When the diagram ends up empty and the first layout is custom, that layout is
            // removed. If the current layout is then gone, the first remaining one becomes
            // current.
            if (m_TopologyDiagram?.Items?.Count == 0)
            {
                if (CanDeleteCustomLayoutAction(PossibleLayouts?[0]))
                {
                    if (PossibleLayouts != null && PossibleLayouts.Remove(PossibleLayouts?[0]))
                    {
                        if (!PossibleLayouts.Contains(CurrentLayout))
                            CurrentLayout = PossibleLayouts[0];
                    }
                }
            }
            UpdateTopologyPlaceholder();
            OnPropertyChanged("NewObjects");

            m_TopologyDiagram.Visibility = Visibility.Visible;
            m_progressBar.Visibility = Visibility.Hidden;
            m_progressBar.SetValue(FrameworkElement.TagProperty, "notWorking");
        }

        /// <summary>
        /// Acts only in a custom layout. The anchor is the smallest X and smallest Y among the
        /// nodes that are not new, capped at 0. New nodes whose parent is not new start the groups
        /// to be placed.
        /// </summary>
        private void PlaceNewObjects()
        {
            if (m_currentLayout?.IsCustom != true) return;

            double x = 0, y = 0;
            List<TopologyNode> noParentsList = new List<TopologyNode>();
            foreach (var tn in Nodes)
            {
                if (tn.IsNew)
                {
                    if (tn.Parent?.IsNew != true)
                        noParentsList.Add(tn);
                }
                else
                {
                    if (tn.Position.X < x) x = tn.Position.X;
                    if (tn.Position.Y < y) y = tn.Position.Y;
                }
            }
            if (noParentsList.Count > 0)
            {
                Func<int, int, Point> placement;
                // Horizontally, siblings spread along X and depth rises above the anchor.
                // Vertically, siblings spread along Y and depth moves left of it. For example,
                // with an anchor of (-50, 0) in horizontal mode, the first root goes to (-50,
                // -100).
                if (m_currentLayout.IsHorizontal)
                    placement = (depth, offset) => new Point(x + offset * 100, y - 100 * depth);
                else
                    placement = (depth, offset) => new Point(x - 100 * depth, y + offset * 100);

                PlaceNewNodes(noParentsList, 0, 1, placement);
            }
        }

        /// <summary>
        /// Children are placed first, two depth steps further out, starting at their parent's
        /// offset; the parent then takes its own slot. Each node advances the offset by SlotCount +
        /// 1, so a node with SlotCount 2 at offset 0 puts its next sibling at offset 3.
        /// </summary>
        private void PlaceNewNodes(IList<TopologyNode> nodes, int offset, int depth, Func<int, int, Point> placement)
        {
            foreach (var ppn in nodes)
            {
                if (ppn.ChildNodes.Count > 0)
                    PlaceNewNodes(ppn.ChildNodes, offset, depth + 2, placement);
                ppn.Position = placement(depth, offset);
                offset += ppn.SlotCount + 1;
            }
        }

        /// <summary>
        /// Marks the node, its subtree and their parent links as deleted, for the sweep in
        /// Hierarchy_TreeChanged that removes the matching diagram items. It also takes the nodes
        /// out of the new-objects source.
        /// </summary>
        private void RemoveTopologyNode(TopologyNode tn)
        {
            foreach (var tc in tn.ChildNodes)
                RemoveTopologyNode(tc);

            if (tn.ParentLink != null)
                tn.ParentLink.IsDeleted = true;
            tn.IsDeleted = true;
            m_TopologyNodes.Remove(tn);
        }

        /// <summary>
        /// Static, so it is shared by every widget instance; CreateNodes counts processed items in
        /// it.
        /// </summary>
        private static int c_c = 0;

        /// <summary>
        /// Folders and users never get a shape, and neither do their children.
        /// </summary>
        private bool AllowedToShow(IData data)
        {
            if (data is Folder)
                return false;
            if (data is UserDto)
                return false;
            return true;
        }

        /// <summary>
        /// Walks the tree recursively. A node is matched by its data under the same parent, or
        /// among all shown nodes at the top level, so a repeated walk adds only what is missing.
        /// </summary>
        private async Task CreateNodes(IEnumerable<INode<IMonitoringObject>> nodes, TopologyNode parent = null, DiagramContentItem parentdci = null)
        {
            foreach (var item in nodes)
            {
                TopologyNode node = null;
                if (parent != null)
                    node = parent.ChildNodes.FirstOrDefault(x => x.Item.Data == item.Data);
                else
                    node = Nodes.FirstOrDefault(x => x.Item.Data == item.Data);
                DiagramContentItem dci = null;
                if (node == null)
                {
                    // The initial size is 2.5 for server objects, 2 for children of a 2.5 node and
                    // 1.5 otherwise. A saved custom position, when present, places the node at
                    // once, and the node is then not new.
                    node = new TopologyNode { Item = item, ItemKey = item.Data.Data.Wid, IsNew = true };
                    if (node.Component is ServerWatch)
                        node.Zoom = 2.5;
                    else
                        node.Zoom = parent?.Zoom == 2.5 ? 2 : 1.5;

                    Point pos = default(Point);
                    if (m_currentLayout?.PositionsByItem?.TryGetValue(node.ItemKey, out pos) == true)
                    {
                        node.Position = pos;
                        node.IsNew = false;
                    }

                    // Skipping here also skips the item's children and the yield counter.
                    if (!AllowedToShow(node.Component))
                        continue;

                    var newDci = new DiagramContentItem { DataContext = node, Content = node, Style = AutoLayoutShapeStyle, ContentTemplateSelector = TemplateSelector };
                    dci = newDci;
                    // In a custom layout the shape shows the node's saved or placed position, as ApplyCurrentLayout binds it.
                    if (m_currentLayout?.IsCustom == true)
                        BindPosition(dci);

                    if (parent != null)
                    {
                        // connect to parent with link

                        var tcr = new TopologyConnector { Parent = parent, Child = node };
                        node.ParentLink = tcr;

                        // When the parent already existed before this walk, no shape was passed
                        // in, so it is looked up among the diagram's items.
                        if (parentdci == null)
                            parentdci = m_TopologyDiagram.Items.OfType<DiagramContentItem>().FirstOrDefault(x => x.Content == parent);

                        var conn = new DiagramConnector()
                        {
                            DataContext = tcr,
                            BeginItem = parentdci,
                            EndItem = dci,
                            Type = ConnectorType.Straight
                        };
                        m_TopologyDiagram.Items.Add(conn);
                        parent.ChildNodes.Add(node);
                    }
                    else
                    {
                        // Only top-level nodes report visibility changes, which keeps the
                        // placeholder state current.
                        node.NodeVisibilityCallback = UpdateTopologyPlaceholder;
                    }

                    m_TopologyDiagram.Items.Add(dci);
                    m_TopologyNodes.Add(node);
                }

                if (item.Children.Count > 0)
                {
                    // A site's children become peers shown inside the site's shape, not separate
                    // shapes, and a peer already present for the same data is not added again.
                    if (node.IsSite)
                    {
                        var site = node;

                        foreach (var p in item.EnumDirectChildren())
                        {
                            if (!site.Peers.Any(x => x.Item.Data == p.Data))
                            {
                                site.Peers.Add(new TopologyNode { Item = p, ItemKey = p.Data.Data.Wid, Site = site, Zoom = 1.5 });
                            }
                        }
                    }
                    else if (AllowedToShow(node.Component))
                    {
                        var task = CreateNodes(item.EnumDirectChildren(), node, dci);
                        await task;
                    }
                }

                // Measuring with unlimited space gives the shape's natural size, which is then set
                // as its minimum size.
                dci?.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                if (dci != null)
                {
                    dci.MinWidth = dci.DesiredSize.Width;
                    dci.MinHeight = dci.DesiredSize.Height;
                }

                ++c_c;
                // Every fifth item the walk yields for 1 ms so that the UI thread can process
                // other work during large builds. The counter is reset past 500000 to keep it in
                // range.
                if (c_c % 5 == 0)
                {
                    await Task.Delay(1);
                    if (c_c > 500_000)
                        c_c = 0;
                }
                dci = null;
            }
        }

        /// <summary>
        /// A check change in the hierarchy shows or hides the matching node, or the matching peer
        /// inside its site, and then refreshes the placeholder state.
        /// </summary>
        private void NodeCheckedChanged(INode<IMonitoringObject> o)
        {
            var tn = Nodes.FirstOrDefault(x => x.ContainsMonitoringObject(o.Data));
            if (tn == null) return;

            if (tn.Item.Data != o.Data)
                tn = tn.Peers.FirstOrDefault(p => p.Item.Data == o.Data);

            tn.IsVisible = o.IsChecked;
            UpdateTopologyPlaceholder();
        }

        /// <summary>
        /// It undoes both the subscriptions made on load and the registration made in the
        /// constructor.
        /// </summary>
        protected override void OnWidgetDeleted()
        {
            base.OnWidgetDeleted();

            UnsubscribeEvents();
            WidgetRepository.Default.Items.Remove(this);
        }

        /// <summary>
        /// The current view is saved first so that it is included in the output. A null current
        /// layout is written as index -1, which DeserializeLogic clamps to 0.
        /// </summary>
        public override void SerializeLogic(XmlNode propertiesNode)
        {
            base.SerializeLogic(propertiesNode);

            // save current layout
            SaveCurrentLayout();

            Xml_Helper.AddListOfObjects(propertiesNode, "Layouts", PossibleLayouts);
            Xml_Helper.AddValue(propertiesNode, "SelectedLayoutIndex", PossibleLayouts.IndexOf(CurrentLayout));
            Xml_Helper.AddValue(propertiesNode, "SelectedBackground", SelectedBackground);
        }

        /// <summary>
        /// Built-in layouts are matched by kind and updated in place, so the list keeps its fixed
        /// entries; saved kinds that have no entry are ignored.
        /// </summary>
        public override bool DeserializeLogic(XmlNode propertiesNode)
        {
            var background = Xml_Helper.GetValueStr(propertiesNode, "SelectedBackground");
            if (string.IsNullOrWhiteSpace(background) || !ThemeBrushes.Contains(background) && !StandardBrushes.Contains(background))
                background = ThemeBrushes[0];
            SelectedBackground = background;

            var ind = Xml_Helper.GetValueInt(propertiesNode, "SelectedLayoutIndex") ?? 0;
            if (ind < 0)
                ind = 0;

            foreach (var layout in Xml_Helper.GetListXmlObjects<TopologyLayout>(propertiesNode, "Layouts"))
            {
                TopologyLayout newLayout = null;
                if (!layout.IsCustom)
                    newLayout = PossibleLayouts.FirstOrDefault(x => x.Kind == layout.Kind);
                else
                {
                    // The logic is read twice at start (the desktop layout's, then the widget's own file), so
                    // the custom layout read first is reused.
                    newLayout = PossibleLayouts.FirstOrDefault(x => x.IsCustom);
                    // A new custom layout goes to index 0, as CustomLayoutAction does, and takes
                    // the saved positions by item key.
                    if (newLayout == null)
                        PossibleLayouts.Insert(0, newLayout = CreateCustomLayout());
                    newLayout.Name = layout.Name;

                    newLayout.PositionsByItem = layout.PositionsByItem;
                }
                if (newLayout != null)
                {
                    newLayout.ZoomFactor = layout.ZoomFactor;
                    newLayout.Offset = layout.Offset;
                    newLayout.IsHorizontal = layout.IsHorizontal;
                    newLayout.AllowTitles = layout.AllowTitles;
                }
            }

            // Setting CurrentLayout saves the layout it replaces and applies the selected one once
            // the diagram exists; selecting the layout that is already current changes nothing.
            CurrentLayout = PossibleLayouts.ElementAt(ind);

            return base.DeserializeLogic(propertiesNode);
        }
    }
}
