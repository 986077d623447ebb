/*
 * Shows an ITree<T> in a DevExpress TreeListControl and keeps the grid in step with the tree's
 * events. In unbound mode, the default, the control builds grid nodes itself from a buffered
 * reader of the tree. Later tree events are queued in BlockingCollections and applied in batches
 * by a long-running consumer task, which marshals grid work onto the UI thread. In bound mode the
 * grid follows TreeVisible, and tree events are applied at once through RefreshNode. Search text,
 * debounced by 500 ms, and AdditionalFilter are ANDed into one predicate that FilterCmd applies.
 * SelectedItem (data node) and SelectedNode (grid node) are kept in sync both ways.
 */
using DevExpress.Mvvm.UI;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;
using GALVETIX.Common.WPF;
using GALVETIX.Common.WPF.AttachedBehaviours;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Common.WPF.Framework.Commands.AsyncCommand;
using GALVETIX.Controls;
using GALVETIX.Tree.Model;
using GALVETIX.Tree.Model.TreeCollection;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Tree.WPF.Utils;
using GALVETIX.Tree.WPF.ViewModel;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using GALVETIX.Common.WPF.Framework.UiResourceLoader;
using Control = System.Windows.Controls.Control;

namespace GALVETIX.Tree.WPF
{
	public partial class XTreeControlGen<T> : Control, INotifyPropertyChanged where T : ITreeElement
	{
		/// <summary>
		/// Pause the consumer makes at the start of each pass before draining its queues. These
		/// four tunables are static and writable, so a change affects every control instance.
		/// </summary>
		public static TimeSpan C_Render_Delay = TimeSpan.FromMilliseconds(250);
		/// <summary>
		/// The tree reader's output is cut into batches by Rx Buffer, which emits after 200 ms or
		/// after 2500 nodes, whichever comes first. Empty batches are then dropped.
		/// </summary>
		public static TimeSpan C_Buffer_Delay = TimeSpan.FromMilliseconds(200);
		public static int      C_Buffer_Size  = 2500;
		/// <summary>
		/// Largest number of data commands taken in one consumer pass. For example, with 25000
		/// queued, 20000 run and the grid data update stays open, so the next pass runs the
		/// remaining 5000 and then ends it.
		/// </summary>
		public static int      C_Banch_Size   = 20000;

		/// <summary>
		/// Set from the template part "treeList" in OnApplyTemplate. Most members dereference it,
		/// so they need the template applied first, and SetTree does nothing until then.
		/// </summary>
		private TreeListControl m_treeView;
		private FilterTextBox   m_filterTextBox;

		/// <summary>
		/// Queues filled by tree events and drained by Consume. m_buffer holds data operations run
		/// on the UI thread in one data update, m_expandCollapseBuffer holds expand and collapse
		/// commands, and m_workerActionBuffer holds actions run on the consumer thread itself.
		/// </summary>
		private readonly BlockingCollection<ICommand> m_buffer  = new BlockingCollection<ICommand>();
		/// <summary>
		/// Drained separately from m_buffer so that expand and collapse run outside the batched
		/// data update. Commands marked mergeable are collapsed so that only the last one in a pass
		/// runs.
		/// </summary>
		private readonly BlockingCollection<ICommand2> m_expandCollapseBuffer = new BlockingCollection<ICommand2>();
		private readonly BlockingCollection<ICommand> m_workerActionBuffer = new BlockingCollection<ICommand>();

		/// <summary>
		/// Maps each data node the control built to its grid node. Filled by OnProcess and the add
		/// operations, pruned by CutNodeOp and emptied by ClearVisualTree. The tree root itself is
		/// never a key, so a missing parent means a top row.
		/// </summary>
		private readonly Dictionary<INode<T>, TreeListNode> m_treeDict = new Dictionary<INode<T>, TreeListNode>();

		private IComparer<T> m_sorter;
		/// <summary>
		/// Combined predicate from GetFilter, or null when neither Search nor AdditionalFilter is
		/// set. It is a snapshot, so it is recomputed whenever either input changes.
		/// </summary>
		private Predicate<INode<T>> m_filter;
		/// <summary>
		/// Filtered copy of m_tree used in bound mode. It holds new nodes with the same Data, so
		/// lookups into it go by Data and not by node identity.
		/// </summary>
		private ITree<T> m_filteredTree;
		/// <summary>
		/// Shared by the current build's reader subscription, its OnProcess and OnComplete
		/// callbacks and the consumer loop. Cancelling it stops all of them together.
		/// </summary>
		private CancellationTokenSource m_cts;

		/// <summary>
		/// used for single selection
		/// </summary>
		private TreeListNode m_prevFocusedNode;
		/// <summary>
		/// Stays at 0 or 1, because TryBeginDataUpdate increments only from 0 and EndDataUpdate
		/// resets it to 0. Nested begins therefore share one grid update, and the first end closes
		/// it.
		/// </summary>
		private int  m_beginDataUpdateCounter;

		/// <summary>
		/// Created by WaitEmptyQueue and completed by the consumer on a pass that finds no data
		/// commands.
		/// </summary>
		private TaskCompletionSource<int> m_tcsQueue;
		/// <summary>
		/// Stores the behaviour attached by whichever checking mode was enabled last. It is null
		/// when neither is enabled, and CheckerPredicate then has nothing to read.
		/// </summary>
		private RecursiveNodeCheckingBehaviour<T> m_checker;

		public new static readonly DependencyProperty AllowRecursiveNodeCheckingProperty;
		public                     bool                       AllowRecursiveNodeChecking
		{
			get => (bool)GetValue(AllowRecursiveNodeCheckingProperty);
			set => SetValue(AllowRecursiveNodeCheckingProperty, value);
		}
		/// <summary>
		/// Turns on the attached recursive checking behaviour for this control, then fetches that
		/// behaviour instance and listens to its NodeChanged. Turning it off unsubscribes and drops
		/// the reference.
		/// </summary>
		private static void OnAutoCheckNodesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (!(d is XTreeControlGen<T> myControl)) return;
			bool v = (bool)e.NewValue;
			d.SetValue(RecursiveNodeCheckingBehaviour<T>.IsEnabledProperty, v);
			if (v)
			{
				myControl.m_checker = FrameworkElementAttachedBehaviourBaseWr<FrameworkElement>
														.Get<RecursiveNodeCheckingBehaviour<T>>(myControl);
				myControl.SubscribeOn(myControl.m_checker);
			}
			else
			{
				myControl.Unsubscribe(myControl.m_checker);
				myControl.m_checker = null;
			}
		}

		private void SubscribeOn(RecursiveNodeCheckingBehaviour<T> checker)
		{
			if (checker != null)
			{
				// Removing before adding keeps a single subscription even when the same checker is
				// subscribed twice.
				checker.NodeChanged             -= checker_NodeChanged;
				checker.NodeChanged             += checker_NodeChanged;
			}
		}

		private void Unsubscribe(RecursiveNodeCheckingBehaviour<T> checker)
		{
			if (checker != null)
			{
				checker.NodeChanged             -= checker_NodeChanged;
			}
		}

		/// <summary>
		/// Passes the behaviour's node change on as IsCheckedChanged, together with the node's
		/// descendants and ancestors, always with the queued flag true.
		/// </summary>
		private void checker_NodeChanged(object sender, NodeTreeNodeEventArgs<T> e)
		{
			var node                = e.Node;
			var ea = new NodeTreeCheckEventArgs<T>(node, Helper.EnumAllChildren(node).ToList(), Helper.EnumParents(node).ToList(), true);
			OnIsNodeCheckedChanged(ea);
		}

		public new static readonly DependencyProperty AllowNoRecursiveNodeCheckingProperty;
		public                     bool                       AllowNoRecursiveNodeChecking
		{
			get => (bool)GetValue(AllowNoRecursiveNodeCheckingProperty);
			set => SetValue(AllowNoRecursiveNodeCheckingProperty, value);
		}
		/// <summary>
		/// Same pattern as OnAutoCheckNodesChanged, but with the Type1 behaviour, stored in the
		/// same m_checker field.
		/// </summary>
		private static void OnCheckNodesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (!(d is XTreeControlGen<T> myControl)) return;
			bool v = (bool)e.NewValue;
			d.SetValue(RecursiveNodeCheckingBehaviourType1<T>.IsEnabledProperty, v);
			if (v)
			{
				myControl.m_checker = FrameworkElementAttachedBehaviourBaseWr<FrameworkElement>
														.Get<RecursiveNodeCheckingBehaviourType1<T>>(myControl);
				myControl.SubscribeOn(myControl.m_checker);
			}
			else
			{
				myControl.Unsubscribe(myControl.m_checker);
				myControl.m_checker = null;
			}
		}

		private bool m_isUnboundedModeChanged;
		public new static readonly DependencyProperty UnboundModeProperty;
		public                     bool               UnboundMode
		{
			get => (bool)GetValue(UnboundModeProperty);
			set => SetValue(UnboundModeProperty, value);
		}
		/// <summary>
		/// WPF calls this only when the value really changes, so keeping the default true never
		/// counts. The first real change is recorded, and any later change throws.
		/// </summary>
		private static void OnUnboundModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is XTreeControlGen<T> control)
			{
				if (control.m_isUnboundedModeChanged)
				{
					throw new InvalidOperationException("You cannot change mode on the fly");
				}
				else
				{
					control.m_isUnboundedModeChanged = true;
				}
				// Kept equal to UnboundMode so that worker-thread code can read the mode without
				// touching the dependency property.
				control.m_isUnboundMode = (bool)e.NewValue;
			}
		}

		private bool m_isUnboundMode = true;

		private ITree<T>        m_tree;
		public ITree<T>        Tree => m_tree;
		public event EventHandler TreeChanged;

		/// <summary>
		/// Swaps the displayed tree. The steps are: record the filter, close any open grid update,
		/// unhook and forget the old tree, hook the new one, sort it, rebuild the grid, reapply
		/// filters, then apply the optional first-row selection, expansion copy and selected item
		/// in that order.
		/// </summary>
		public async Task SetTree(ITree<T>         tree
								, IComparer<T>    sorter = null
								, Predicate<INode<T>> filter = null
								, CancellationToken   token = default
								, bool selectFirstNode = false
								, bool expand = false
								, INode<T> selectedItem = null)
		{
			if (m_treeView == null)
			{
				return;
			}

			// Assigning AdditionalFilter recomputes m_filter and, when the value differs, starts
			// FilterCmd at once, before the tree below is swapped.
			AdditionalFilter     = filter;
			// An open data update is ended so that the build below can begin its own.
			if (m_beginDataUpdateCounter > 0) EndDataUpdate();

			var prevTree = m_tree;
			if (prevTree != null)
			{
				// Unhooking comes first, so events from the previous tree stop reaching the queues
				// before its mappings are cleared.
				UnhookTreeEvents(prevTree);
				m_treeDict.Clear();
				m_filteredTree?.Clear();
				m_filteredTree = null;
			}

			var nextTree = tree;
			m_tree      = nextTree;
			TreeChanged?.Invoke(this, EventArgs.Empty);

			if (nextTree != null)
			{
				HookTreeEvents(nextTree);

				// Sorts the data tree synchronously on the calling thread and stores the comparer
				// for later incremental sorts.
				SortTree(nextTree, m_sorter = sorter, token);

				// The awaited task completes in OnComplete, or at once for an empty tree.
				await BuildVisualTreeAsync(nextTree, filter, true);

				// An active search shows matches with all ancestors expanded. A filter without
				// search is only reapplied to the existing grid.
				if (IsFiltersApplied)
				{
					if (IsSearchApplied)
					{
						Expand();
					}
					else
					{
						await WaitFilter(m_filter);
					}
				}
				OnFilterChanged(new RoutedEventArgs());

				if (selectFirstNode)
				{
					// Row handle 0 is the first row in the grid's current order.
					SelectedNode = GetRowByHandle(0);
				}

				if (expand)
				{
					// Copies each data node's IsExpanded onto its grid node.
					UpdateExpands();
				}

				if (selectedItem != null)
				{
					SelectedItem = selectedItem;
					ScrollToNode(SelectedItem);
				}
			}
		}

		private ITree<T> m_treeVisible;
		public ITree<T> TreeVisible
		{
			get => m_treeVisible;

			private set
			{
			    // Writes are ignored in unbound mode, so TreeVisible stays null there. In bound
			    // mode it holds either m_tree or the filtered copy.
			    if (UnboundMode) return;
				if (value != m_treeVisible)
				{
					m_treeVisible = value;
					OnPropertyChanged();
				}
			}
		}

		private static readonly DependencyPropertyKey IsSearchAppliedPropertyKey;
		public static readonly DependencyProperty     IsSearchAppliedProperty;

		private static void OnIsSearchAppliedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is XTreeControlGen<T>)
			{
				bool newVal = (bool) e.NewValue;
				if (newVal)
				{
					_ = (bool) e.OldValue;
				}
			}
		}

		/// <summary>
		/// Updated through IsSearchAppliedPropertyKey by the deferred search action. It is true
		/// when Search holds any non-whitespace text.
		/// </summary>
		public bool IsSearchApplied
		{
			get => (bool)GetValue(IsSearchAppliedProperty);
			private set => SetValue(IsSearchAppliedProperty, value);
		}

		private static readonly DependencyProperty AdditionalFilterProperty;
		public              Predicate<INode<T>>    AdditionalFilter
		{
			get => (Predicate<INode<T>>) GetValue(AdditionalFilterProperty);
			set => SetValue(AdditionalFilterProperty, value);
		}
		private static void OnAdditionalFilterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			// Recomputes the combined predicate and starts a filter run without awaiting it.
			// NoWarning discards the task.
			if (!(d is XTreeControlGen<T> myControl)) return;
			myControl.m_filter = myControl.GetFilter();
			FilterCmd(myControl).ExecuteAsync(null).NoWarning();
		}


		public static readonly DependencyProperty SelectedItemProperty;
		public              INode<T>               SelectedItem
		{
			get => (INode<T>) GetValue(SelectedItemProperty);
			set => SetValue(SelectedItemProperty, value);
		}

		private bool m_allowChangeSelectedItem = true;
		private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (!(d is XTreeControlGen<T> myControl)) return;
			// Set to false while OnSelectedNodeChanged writes SelectedItem back, so that write
			// does not start a second grid search.
			if (!myControl.m_allowChangeSelectedItem) return;
			// The old item is deselected before the new one is selected, so SelectedNode ends on
			// the new item's grid node.
			SetIsSelectedSlow(myControl, e.OldValue, false);
			SetIsSelectedSlow(myControl, e.NewValue, true);
		}

		/// <summary>
		/// Scans the visible grid nodes and matches on Data by reference, so a node from a filtered
		/// copy that wraps the same Data is still found. When nothing matches, the grid's own
		/// content lookup is used.
		/// </summary>
		private static void SetIsSelectedSlow(XTreeControlGen<T> control, object target, bool value)
		{
			var node = target as INode<T>;
			if (node != null)
			{
				var iterator = new TreeListNodeIterator(control.m_treeView.View.Nodes, true);
				while (iterator.MoveNext())
				{
					var n = iterator.Current?.Content as INode<T>;
					if (n != null && (object) n.Data == (object) node.Data)
					{
						control.SelectedNode = iterator.Current;
						SetIsSelected(iterator.Current, value);
						return;
					}
				}
			}
			var treeListNode = control.m_treeView.View.GetNodeByContent(target);
			control.SelectedNode = treeListNode;
			SetIsSelected(treeListNode, value);
		}

		private static void SetIsSelected(TreeListNode node, bool value)
		{
			if (node != null)
			{
				(node.Content as INode<T>).IsSelected = value;
			}
		}

		private static readonly DependencyProperty SelectedNodeProperty;
		private TreeListNode SelectedNode
		{
			get => (TreeListNode) GetValue(SelectedNodeProperty);
			set => SetValue(SelectedNodeProperty, value);
		}

		/// <summary>
		/// Mirrors the grid selection into the data nodes' IsSelected flags and into SelectedItem,
		/// raises SelectionChanged, and scrolls when EnableAutoScrollToSelection is set.
		/// </summary>
		private static void OnSelectedNodeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (!(d is XTreeControlGen<T> control)) return;
			SetIsSelected(e.OldValue as TreeListNode, false);
			SetIsSelected(e.NewValue as TreeListNode, true);
			var node = ((e.NewValue as TreeListNode)?.Content as INode<T>);
			// The guard is lowered only around this write, so OnSelectedItemChanged skips its grid
			// search for it.
			control.m_allowChangeSelectedItem = false;
			control.SelectedItem = node;
			control.m_allowChangeSelectedItem = true;
			control.OnSelectionChanged(node);
			if (control.EnableAutoScrollToSelection)
			{
				control.ScrollToNode(node);
			}
		}

		public bool EnableAutoScrollToSelection { get; set; }

		/// <summary>
		/// Every ancestor in the data tree is expanded first so that the node gets a visible index.
		/// The node is then positioned inside a tree action. The tree's events are handled only in
		/// unbound mode, so bound mode expands the grid nodes and positions the node at once.
		/// Visible rows run from TopRowIndex up to, but excluding, GetBottomIndex.
		/// </summary>
		private void ScrollToNode(INode<T> node)
		{
			if (node == null) return;
			// Every ancestor in the data tree is expanded first, so the node can get a visible
			// index.
			foreach (var n in Helper.EnumParents(node))
			{
				if (m_isUnboundMode)
				{
					Tree.Expand(n.Data, true);
				}
				else if (TreeControl.View.GetNodeByContent(n) is TreeListNode parentNode)
				{
					parentNode.IsExpanded = true;
				}
			}

			Action<ITree<T>> scroll = x =>
			{
				var tlNode = TreeControl.View.GetNodeByContent(node);

				if (tlNode == null)
				{
					return;
				}
				var rowIndex = tlNode.VisibleIndex;
				if (rowIndex < 0)
				{
					return;
				}
                // GetBottomIndex returns the scroll viewer's ViewportHeight plus VerticalOffset as
                // an int, and that value is compared directly with visible row indexes.
                var topRowIndex = TreeControl.View.TopRowIndex;
				var bottomIndex = GetBottomIndex();
                if (rowIndex >= topRowIndex && rowIndex < bottomIndex)
				{
					//already visible
				    return;
                }
                // A row exactly at the bottom edge that is not fully drawn is brought in by
                // scrolling one row past it and then back to it.
                if (rowIndex == bottomIndex && !IsRowRendered(tlNode.RowHandle))
				{
					TreeControl.View.ScrollIntoView(tlNode.RowHandle + 1);
					TreeControl.View.ScrollIntoView(tlNode.RowHandle);
				}
				else
				{
					// The offset is half the viewport in rows. For top 10, bottom 30 and a row at
					// 40, TopRowIndex is set to 40 + 10 + 1 = 51. The row at visible index 31 is
					// then scrolled into view, or the node itself if that row does not exist.
					TreeControl.View.TopRowIndex = rowIndex >= topRowIndex
						? tlNode.VisibleIndex + (bottomIndex - topRowIndex) / 2 + 1
						: tlNode.VisibleIndex - (bottomIndex - topRowIndex) / 2 + 1;

					var row = TreeControl.View.GetNodeByVisibleIndex(tlNode.VisibleIndex - (bottomIndex - topRowIndex) / 2 + 1);
					TreeControl.View.ScrollIntoView(row?.RowHandle ?? tlNode.RowHandle);
				}
			};
			// In unbound mode the positioning runs as a tree action, after the expands queued
			// above.
			if (m_isUnboundMode)
			{
				Tree?.ExecuteAction(scroll, false);
			}
			else
			{
				scroll(Tree);
			}
		}

		/// <summary>
		/// Returns 0 when the view has no ScrollViewer child. Convert.ToInt32 rounds half to even,
		/// so a height of 20 with an offset of 10.5 gives 30.
		/// </summary>
		public int GetBottomIndex()
		{
			var scrollViewer = LayoutTreeHelper.GetVisualChildren(TreeControl.View).OfType<ScrollViewer>().FirstOrDefault();
		    if (scrollViewer == null)
		    {
		        return 0;
		    }
            return Convert.ToInt32(scrollViewer.ViewportHeight + scrollViewer.VerticalOffset);
		}

		/// <summary>
		/// A row counts as rendered only when it has a row element and both its top and bottom
		/// edges lie inside rowPresenterGrid. A partly clipped row returns false.
		/// </summary>
		public bool IsRowRendered(int rowHandle)
		{
			var rowPresenterGrid = LayoutHelper.FindElementByName(TreeControl, "rowPresenterGrid");
			var row = (RowControl) TreeControl.View.GetRowElementByRowHandle(rowHandle);
			bool result = row != null;
			if (result)
			{
				var newPoint1 = row.TranslatePoint(new Point(0, 0), rowPresenterGrid);
				var newPoint2 = row.TranslatePoint(new Point(0, row.ActualHeight), rowPresenterGrid);
				if (newPoint1.Y < 0 || newPoint2.Y > rowPresenterGrid.ActualHeight)
				{
					result = false;
				}
			}
			return result;
		}


		public void Expand()
		{
			if (m_isUnboundMode)
			{
				// Runs on the consumer's next pass, up to C_Render_Delay later, and only while a
				// consumer is running after a build.
				m_expandCollapseBuffer.Add(new ExpandOp(this));
			}
			else
			{
				RunOnUiSafe(m_treeView.View.ExpandAllNodes);
			}
		}

		public void Collapse()
		{
			if (UnboundMode)
			{
				m_expandCollapseBuffer.Add(new CollapseOp(this));
			}
			else
			{
				// Bound mode calls the grid directly without dispatching, so it must run on the UI
				// thread.
				m_treeView.View.CollapseAllNodes();
			}
		}

		/// <summary>
		/// Bound mode only. Expanded nodes are captured by Data, PropertyChanged for TreeVisible is
		/// raised so listeners re-read it, and the captured state is then applied to
		/// m_treeView.View.Nodes.
		/// </summary>
		public void Refresh(bool preserveExpands = true)
		{
			if (UnboundMode) return;
			HashSet<object> prevState = null;
			if (preserveExpands)
			{
				prevState = GetExpandedNodes();
			}

			OnPropertyChanged(nameof(TreeVisible));

			if (preserveExpands)
			{
				CustomExpand(m_treeView.View.Nodes, prevState);
			}
		}

		/// <summary>
		/// Copies the grid's expansion into each data node's IsExpanded and returns the expanded
		/// ones. The walk includes hidden nodes. UpdateExpands performs the reverse copy.
		/// </summary>
		public IList<INode<T>> SaveExpands()
		{
			var result = new List<INode<T>>();
			foreach (var node in Iterate(false))
			{
				var item = (INode<T>) node.Content;
				item.IsExpanded = node.IsExpanded;
				if (item.IsExpanded)
				{
					result.Add(item);
				}
			}
			return result;
		}

		public void UpdateExpands()
		{
			foreach (var node in Iterate(false))
			{
				var item = (INode<T>) node.Content;
				node.IsExpanded = item.IsExpanded;
			}
		}

		public void SortNodeChildren(INode<T> node)
		{
			// Works only for nodes the control built itself, because it indexes m_treeDict
			// directly. It does nothing when no sorter is set.
			InvokeSort(m_treeDict[node].Nodes, m_sorter);
		}

		public void SortTopNodes()
		{
			InvokeSort(m_treeView.View.Nodes, m_sorter);
		}

		/// <summary>
		/// Bound mode has no queue, so the task is already complete. In unbound mode the task
		/// completes on the next consumer pass that finds m_buffer empty.
		/// </summary>
		public Task WaitEmptyQueue()
		{
			if (!UnboundMode) return Task.CompletedTask;
			m_tcsQueue = new TaskCompletionSource<int>();
			return m_tcsQueue.Task;
		}

		public void DoOnEachRow(Action<TreeListNode> action)
		{
			// The false argument includes nodes hidden by the filter, so the action runs on every
			// grid node.
			var iterator = new TreeListNodeIterator(m_treeView.View.Nodes, false);
			while (iterator.MoveNext())
			{
				action(iterator.Current);
			}
		}

		/// <summary>
		/// Each node is set without the checking cascade and then gets its own IsCheckedChanged
		/// with queued true. Every event carries full descendant and ancestor lists.
		/// </summary>
		public void CheckAllNodes()
		{
			DoOnEachRow(x =>
			{
				var n = GetNode(x);
				SetIsCheckedOnUi(GetNode(x), true);
				FireNodeIsCheckedChanged(n);
			});
		}
		public void UncheckAllNodes()
		{
			DoOnEachRow(x =>
			{
				var n = GetNode(x);
				SetIsCheckedOnUi(n, false);
				FireNodeIsCheckedChanged(n);
			});
		}

		/// <summary>
		/// The value is set silently, and then a refresh of IsChecked is raised so bindings show
		/// it.
		/// </summary>
		private static void SetIsCheckedOnUi(INode<T> n, bool? value)
		{
			n.SetIsCheckedSilently(value);
			n.IsCheckedPropertyRefresh();
		}

		public event EventHandler SearchTextChanged;
		private void OnSearchTextChanged()
		{
			SearchTextChanged?.Invoke(this, EventArgs.Empty);
		}

		public event EventHandler<NodeTreeCheckEventArgs<T>> IsCheckedChanged;
		private void OnIsNodeCheckedChanged(NodeTreeCheckEventArgs<T> ea)
		{
			IsCheckedChanged?.Invoke(this, ea);
		}

		/// <summary>
		/// Builds the event with the node's descendants and ancestors. The queued flag is passed
		/// through unchanged.
		/// </summary>
		public void FireNodeIsCheckedChanged(INode<T> node, bool queued = true)
		{
			var ea = new NodeTreeCheckEventArgs<T>(node, Helper.EnumAllChildren(node).ToList(), Helper.EnumParents(node).ToList(), queued);
			OnIsNodeCheckedChanged(ea);
		}

		public event EventHandler<NodeTreeNodeEventArgs<T>> SelectionChanged;
		private void OnSelectionChanged(INode<T> node)
		{
			SelectionChanged?.Invoke(this, new NodeTreeNodeEventArgs<T>(node));
		}

		public event EventHandler<RoutedEventArgs> FilterChanged;
		private void OnFilterChanged(RoutedEventArgs e)
		{
			// With auto-scroll enabled, a filter change also picks a selection that is still
			// visible and scrolls to it.
			FilterChanged?.Invoke(this, e);
			if (EnableAutoScrollToSelection)
			{
				ProcessFilterChanged();
			}
		}

		public TreeListControl TreeControl => m_treeView;

		public Predicate<INode<T>> CheckerPredicate
		{
			// Requires one of the two checking modes to be enabled, since it reads through
			// m_checker.
			get => m_checker.Predicate;
			set => m_checker.Predicate = value;
		}

		public ICommand ExpandAllCommand { get; set; }

		private void OnExpandAll(object o)
		{
		    Expand();
		}

		public ICommand CollapseAllCommand { get; set; }

		private void OnCollapseAll(object o)
		{
            Collapse();
		}

		public static readonly DependencyProperty SecondColumnTemplateSelectorProperty;
		public DataTemplateSelector SecondColumnTemplateSelector
		{
			get => (DataTemplateSelector) GetValue(SecondColumnTemplateSelectorProperty);
			set => SetValue(SecondColumnTemplateSelectorProperty, value);
		}

		public static readonly DependencyProperty FirstColumnTemplateSelectorProperty;
		public DataTemplateSelector FirstColumnTemplateSelector
		{
			get => (DataTemplateSelector) GetValue(FirstColumnTemplateSelectorProperty);
			set => SetValue(FirstColumnTemplateSelectorProperty, value);
		}

		public static readonly DependencyProperty IsSecondColumnVisibleProperty;
		public bool IsSecondColumnVisible
		{
			get => (bool) GetValue(IsSecondColumnVisibleProperty);
			set => SetValue(IsSecondColumnVisibleProperty, value);
		}
		private static void OnIsSecondColumnVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
		}

		public static readonly DependencyProperty AutoExpandItemsProperty;
		public bool AutoExpandItems
		{
			get => (bool) GetValue(AutoExpandItemsProperty);
			set => SetValue(AutoExpandItemsProperty, value);
		}

		public static readonly DependencyProperty AutoWidthProperty;
		public bool AutoWidth
		{
			get => (bool) GetValue(AutoWidthProperty);
			set => SetValue(AutoWidthProperty, value);
		}

		public static readonly DependencyProperty WatermarkTextSearchProperty;
		public string WatermarkTextSearch
		{
			get => (string) GetValue(WatermarkTextSearchProperty);
			set => SetValue(WatermarkTextSearchProperty, value);
		}

		private DeferredAction m_searchDeferred;
		public static readonly DependencyProperty SearchProperty;
		/// <summary>
		/// Search value from the last filtered run. Empty or null means no search was active, which
		/// is the trigger for capturing expansion state.
		/// </summary>
		private string m_lastSearch = "";
		private HashSet<object> m_filterExpandedNodes;
		public string Search
		{
			get => (string) GetValue(SearchProperty);
			set => SetValue(SearchProperty, value);
		}
		/// <summary>
		/// Debounces typing. The deferred action is created once per control, and each change
		/// pushes it back 500 ms, so several keystrokes within that window cause one filter run.
		/// </summary>
		private static void OnSearchTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (!(d is XTreeControlGen<T> myControl)) return;
            if (myControl.m_searchDeferred == null)
            {
                myControl.m_searchDeferred = DeferredAction.Create(() =>
                {
                	// Runs after the pause: rebuild the predicate, raise SearchTextChanged, update
                	// IsSearchApplied, then start a filter run.
                	myControl.m_filter     = myControl.GetFilter();
                    myControl.OnSearchTextChanged();
                	myControl.SetValue(IsSearchAppliedPropertyKey, !string.IsNullOrWhiteSpace(myControl.Search));
                    FilterCmd(myControl).ExecuteAsync(null).NoWarning();
                });
            }
            myControl.m_searchDeferred.Defer(TimeSpan.FromMilliseconds(500));
		}

		public static readonly DependencyProperty ProgressBarVisibilityProperty;
		public Visibility ProgressBarVisibility
		{
			get => (Visibility) GetValue(ProgressBarVisibilityProperty);
			set => SetValue(ProgressBarVisibilityProperty, value);
		}

		public static readonly DependencyProperty ProgressBarHeightProperty;
		public int ProgressBarHeight
		{
			get => (int) GetValue(ProgressBarHeightProperty);
			set => SetValue(ProgressBarHeightProperty, value);
		}

		public static readonly DependencyProperty ProgressBarControlProperty;
		public Control ProgressBarControl
		{
			get => (Control) GetValue(ProgressBarControlProperty);
			set => SetValue(ProgressBarControlProperty, value);
		}

		public static readonly DependencyProperty ActiveTaskProperty;
		public AsyncCommand<object> ActiveTask
		{
			get => (AsyncCommand<object>) GetValue(ActiveTaskProperty);
			set => SetValue(ActiveTaskProperty, value);
		}

		/// <summary>
		/// Cancels the previous command and waits for it to end. The progress bar is then shown
		/// while the new command runs and hidden when it completes, or hidden at once when the new
		/// value is null.
		/// </summary>
		private static async void OnActiveTaskChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is XTreeControlGen<T> control)
			{
				var oldTask = e.OldValue as AsyncCommand<object>;
				var newTask = e.NewValue as AsyncCommand<object>;
				await CancelCommand(oldTask);

				if (newTask == null)
				{
					control.ProgressBarVisibility = Visibility.Hidden;
				}
				else
				{
					control.ProgressBarVisibility = Visibility.Visible;
					await newTask.Execution.TaskCompleted;
					control.ProgressBarVisibility = Visibility.Hidden;
				}
			}
		}

		public static readonly DependencyProperty ChildrenSelectorProperty;
		public IChildrenSelector ChildrenSelector
		{
			get => (IChildrenSelector)GetValue(ChildrenSelectorProperty);
			set => SetValue(ChildrenSelectorProperty, value);
		}

		public static readonly DependencyProperty TreeListBorderThicknessProperty;
		public int TreeListBorderThickness
		{
			get => (int)GetValue(TreeListBorderThicknessProperty);
			set => SetValue(TreeListBorderThicknessProperty, value);
		}

		public static readonly DependencyProperty TreeListBorderBrushProperty;
		public Brush TreeListBorderBrush
		{
			get => (Brush)GetValue(TreeListBorderBrushProperty);
			set => SetValue(TreeListBorderBrushProperty, value);
		}

		public static readonly DependencyProperty TreeListMarginProperty;
		public Thickness TreeListMargin
		{
			get => (Thickness)GetValue(TreeListMarginProperty);
			set => SetValue(TreeListMarginProperty, value);
		}

		public static readonly DependencyProperty ShowEmptyTextProperty;
		public bool ShowEmptyText
		{
			get => (bool)GetValue(ShowEmptyTextProperty);
			set => SetValue(ShowEmptyTextProperty, value);
		}
	    
		public static readonly DependencyProperty NoRecordsTextProperty;
		public string NoRecordsText
		{
			get => (string)GetValue(NoRecordsTextProperty);
			set => SetValue(NoRecordsTextProperty, value);
		}

		public static readonly DependencyProperty NoRecordsFoundTextProperty;
		public string NoRecordsFoundText
		{
			get => (string)GetValue(NoRecordsFoundTextProperty);
			set => SetValue(NoRecordsFoundTextProperty, value);
		}

		public static readonly DependencyProperty ShowToolbarProperty;
	    public bool ShowToolbar
	    {
	        get => (bool)GetValue(ShowToolbarProperty);
		    set => SetValue(ShowToolbarProperty, value);
	    }

		public static readonly DependencyProperty ShowFilterProperty;
	    public bool ShowFilter
	    {
	        get => (bool)GetValue(ShowFilterProperty);
		    set => SetValue(ShowFilterProperty, value);
	    }

		public static readonly DependencyProperty ToolbarHeightProperty;
		public int ToolbarHeight
		{
			get => (int)GetValue(ToolbarHeightProperty);
			set => SetValue(ToolbarHeightProperty, value);
		}

		public static readonly DependencyProperty ToolbarElementsProperty;
		public ObservableCollection<UIElement> ToolbarElements
		{
			get => (ObservableCollection<UIElement>)GetValue(ToolbarElementsProperty);
			set => SetValue(ToolbarElementsProperty, value);
		}

		public static readonly DependencyProperty SearchBoxHeightProperty;
		public int SearchBoxHeight
		{
			get => (int)GetValue(SearchBoxHeightProperty);
			set => SetValue(SearchBoxHeightProperty, value);
		}

		public static readonly DependencyProperty ExpandButtonCellWidthProperty;
		public int ExpandButtonCellWidth
		{
			get => (int)GetValue(ExpandButtonCellWidthProperty);
			set => SetValue(ExpandButtonCellWidthProperty, value);
		}

		/// <summary>
		/// Static fields of a generic class exist per closed type, so each T registers its own set
		/// of dependency properties.
		/// </summary>
		static XTreeControlGen()
		{
			AllowRecursiveNodeCheckingProperty = DependencyProperty.Register("AllowRecursiveNodeChecking", typeof(bool), typeof(XTreeControlGen<T>), new PropertyMetadata(false, OnAutoCheckNodesChanged));
			AllowNoRecursiveNodeCheckingProperty = DependencyProperty.Register("AllowNoRecursiveNodeChecking", typeof(bool), typeof(XTreeControlGen<T>), new PropertyMetadata(false, OnCheckNodesChanged));			
			UnboundModeProperty = DependencyProperty.Register("UnboundMode", typeof(bool), typeof(XTreeControlGen<T>), new PropertyMetadata(true, OnUnboundModeChanged));									
			IsSearchAppliedPropertyKey = DependencyProperty.RegisterReadOnly("IsSearchApplied", typeof(bool), typeof(XTreeControlGen<T>), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.None, OnIsSearchAppliedChanged));
			IsSearchAppliedProperty = IsSearchAppliedPropertyKey.DependencyProperty;			
			AdditionalFilterProperty = DependencyProperty.Register("AdditionalFilter", typeof(Predicate<INode<T>>), typeof(XTreeControlGen<T>), new PropertyMetadata(null, OnAdditionalFilterChanged));
			SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(INode<T>), typeof(XTreeControlGen<T>), new PropertyMetadata(null, OnSelectedItemChanged));
			SelectedNodeProperty = DependencyProperty.Register("SelectedNode", typeof(TreeListNode), typeof(XTreeControlGen<T>), new PropertyMetadata(null, OnSelectedNodeChanged));	
			FirstColumnTemplateSelectorProperty = DependencyProperty.Register("FirstColumnTemplateSelector", typeof(DataTemplateSelector), typeof(XTreeControlGen<T>), new PropertyMetadata());
			SecondColumnTemplateSelectorProperty = DependencyProperty.Register("SecondColumnTemplateSelector", typeof(DataTemplateSelector), typeof(XTreeControlGen<T>), new PropertyMetadata());
			IsSecondColumnVisibleProperty = DependencyProperty.Register("IsSecondColumnVisible", typeof(bool), typeof(XTreeControlGen<T>),
																		new PropertyMetadata(false, OnIsSecondColumnVisibleChanged));
			AutoExpandItemsProperty = DependencyProperty.Register("AutoExpandItems", typeof(bool), typeof(XTreeControlGen<T>), new PropertyMetadata(false));
			AutoWidthProperty = DependencyProperty.Register("AutoWidth", typeof(bool), typeof(XTreeControlGen<T>), new PropertyMetadata(false));
			WatermarkTextSearchProperty = DependencyProperty.Register("WatermarkTextSearch", typeof(string), typeof(XTreeControlGen<T>), new PropertyMetadata("Search"));
			SearchProperty = DependencyProperty.Register("Search", typeof(string), typeof(XTreeControlGen<T>), new PropertyMetadata(null, OnSearchTextChanged));

			ProgressBarVisibilityProperty = DependencyProperty.Register("ProgressBarVisibility", typeof(Visibility), typeof(XTreeControlGen<T>), new PropertyMetadata(Visibility.Collapsed));
			ProgressBarHeightProperty = DependencyProperty.Register("ProgressBarHeight", typeof(int), typeof(XTreeControlGen<T>), new PropertyMetadata(0));
			ProgressBarControlProperty = DependencyProperty.Register("ProgressBarControl", typeof(Control), typeof(XTreeControlGen<T>));
			ActiveTaskProperty = DependencyProperty.Register("ActiveTask", typeof(AsyncCommand<object>), typeof(XTreeControlGen<T>), new PropertyMetadata(null, OnActiveTaskChanged));
			ChildrenSelectorProperty = DependencyProperty.Register("ChildrenSelector", typeof(IChildrenSelector), typeof(XTreeControlGen<T>), new PropertyMetadata());
			TreeListBorderThicknessProperty = DependencyProperty.Register("TreeListBorderThickness", typeof(int), typeof(XTreeControlGen<T>), new PropertyMetadata(0));
			// Alpha 0 makes the default border brush fully transparent.
			TreeListBorderBrushProperty = DependencyProperty.Register("TreeListBorderBrush", typeof(Brush), typeof(XTreeControlGen<T>), new FrameworkPropertyMetadata(new SolidColorBrush(Color.FromArgb(0x00, 0xFF, 0xFF, 0xFF))));
			TreeListMarginProperty = DependencyProperty.Register("TreeListMargin", typeof(Thickness), typeof(XTreeControlGen<T>), new FrameworkPropertyMetadata(new Thickness(0, 9, 0, 0)));
			ShowEmptyTextProperty = DependencyProperty.Register("ShowEmptyText", typeof(bool), typeof(XTreeControlGen<T>), new PropertyMetadata());
			NoRecordsTextProperty = DependencyProperty.Register("NoRecordsText", typeof(string), typeof(XTreeControlGen<T>), new PropertyMetadata(null, null));
			NoRecordsFoundTextProperty = DependencyProperty.Register("NoRecordsFoundText", typeof(string), typeof(XTreeControlGen<T>), new PropertyMetadata(null, null));
			ShowToolbarProperty = DependencyProperty.Register("ShowToolbar", typeof(bool), typeof(XTreeControlGen<T>), new PropertyMetadata(false));
			ShowFilterProperty = DependencyProperty.Register("ShowFilter", typeof(bool), typeof(XTreeControlGen<T>), new PropertyMetadata(true));
			ToolbarHeightProperty = DependencyProperty.Register("ToolbarHeight", typeof(int), typeof(XTreeControlGen<T>), new PropertyMetadata(38));
			ToolbarElementsProperty = DependencyProperty.Register("ToolbarElements", typeof(ObservableCollection<UIElement>), typeof(XTreeControlGen<T>));
			SearchBoxHeightProperty = DependencyProperty.Register("SearchBoxHeight", typeof(int), typeof(XTreeControlGen<T>), new PropertyMetadata(38));
			ExpandButtonCellWidthProperty = DependencyProperty.Register("ExpandButtonCellWidth", typeof(int), typeof(XTreeControlGen<T>), new PropertyMetadata(22));

			// Non-public grid members are looked up once by reflection. InvokeUpdateRows and
			// InvokeSort call them for in-place sorting.
			s_invokeUpdateRows = typeof(TreeListView).GetMethod("UpdateRows", BindingFlags.NonPublic | BindingFlags.Instance);
			s_invokeSort = typeof(TreeListNodeCollection).GetMethod("SortNodes", BindingFlags.NonPublic | BindingFlags.Instance);
		}

		protected virtual void InitResources()
		{
			UiResourceLoader.InitDxControl(new UiResources(), this, null);
		}

		/// <summary>
		/// Resources load before the defaults, and both commands route to Expand and Collapse.
		/// </summary>
		public XTreeControlGen()
		{
			InitResources();
			ChildrenSelector = new ChildrenSelector();
			ToolbarElements = new ObservableCollection<UIElement>();
			ExpandAllCommand = CommandHelper.Instance.NewCmd(OnExpandAll);
			CollapseAllCommand = CommandHelper.Instance.NewCmd(OnCollapseAll);
		}

		/// <summary>
		/// Needs the template parts "treeList" and "searchBox". The tree list is used at once to
		/// set the filter mode and attach the click and double-click handlers.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			m_treeView = Template.FindName("treeList", this) as TreeListControl;
			m_filterTextBox = Template.FindName("searchBox", this) as FilterTextBox;

			m_treeView.View.FilterMode = TreeListFilterMode.EntireBranch;

			m_treeView.View.MouseDown += View_MouseDown;
			m_treeView.View.RowDoubleClick += ViewOnRowDoubleClick;
			// Captures any Search or AdditionalFilter that was set before the template was
			// applied.
			m_filter = GetFilter();
		}

        /// <summary>
        /// Both casts assume the grid node's Content is an INode&lt;T&gt;, as it is for every node
        /// this control adds.
        /// </summary>
        public static T GetObj(TreeListNode node) { return GetNode(node).Data; }
		public static INode<T> GetNode(TreeListNode node) => (INode<T>) node.Content;

		/// <summary>
		/// Returns false and begins nothing while an update is open. A caller that gets false and
		/// still calls EndDataUpdate also ends the update begun elsewhere.
		/// </summary>
		public bool TryBeginDataUpdate()
		{
			if (m_beginDataUpdateCounter > 0) return false;
			m_treeView.BeginDataUpdate();
			m_beginDataUpdateCounter++;
		    return true;
        }

		/// <summary>
		/// Calls the grid regardless of the counter, so callers that may have no open update check
		/// m_beginDataUpdateCounter first.
		/// </summary>
		public void EndDataUpdate()
		{
			m_beginDataUpdateCounter = 0;
			m_treeView.EndDataUpdate();
		}

		public void RefreshData()
		{
			m_treeView.RefreshData();
		}

		public IList<object> GetNodesData(bool visibleOnly)
		{
			return GetNodesData(m_treeView.View.Nodes, visibleOnly);
		}

		/// <summary>
		/// Collects node contents in iterator order inside a grid update. With visibleOnly false,
		/// hidden nodes are included.
		/// </summary>
		public IList<object> GetNodesData(TreeListNodeCollection startNodes, bool visibleOnly)
		{
			var result = new List<object>();
			TryBeginDataUpdate();
			var iterator = new TreeListNodeIterator(startNodes, visibleOnly);
			while (iterator.MoveNext())
			{
				if (iterator.Current != null)
				{
					result.Add(iterator.Current.Content);
				}
			}
			EndDataUpdate();
			return result;
		}

		/// <summary>
		/// Knows only nodes recorded in m_treeDict, so it returns null for anything the control did
		/// not build.
		/// </summary>
		public TreeListNode GetTreeNode(INode<T> n)
		{
			if (m_treeDict.ContainsKey(n))
			{
				return m_treeDict[n];
			}
			return null;
		}

		/// <summary>
		/// SingleOrDefault throws when the tree holds more than one node with this data.
		/// </summary>
		public bool TryGetNode(T obj, out INode<T> value) { return (value = m_tree.FindNodesWith(obj).SingleOrDefault()) != null; }

	    /// <summary>
	    /// Unlike ScrollToNode, the bottom bound is inclusive. With top 5 and bottom 12 it probes
	    /// indexes 5 to 12 and returns the grid's row objects for those that exist.
	    /// </summary>
	    public IList<object> GetVisibleRowsOnScreen()
		{
			var result = new List<object>();
			var sv = LayoutTreeHelper.GetVisualChildren(m_treeView.View).OfType<ScrollViewer>().FirstOrDefault();
			if (sv == null)
			{
				return result;
			}
			var bottomIndex = Convert.ToInt32(sv.ViewportHeight + sv.VerticalOffset);
			var topRowIndex = m_treeView.View.TopRowIndex;
			for (int i = topRowIndex; i <= bottomIndex; i++)
			{
				var tlNode = m_treeView.View.GetNodeByVisibleIndex(i);
				if (tlNode == null)
				{
					continue;
				}
				var rowHandle = tlNode.RowHandle;
				var row = m_treeView.GetRow(rowHandle);
				result.Add(row);
			}
			return result;
		}

		/// <summary>
		/// Set once the first batch of a build has dropped the tree root, and reset for each new
		/// build.
		/// </summary>
		private bool m_rootAdded;
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Reevaluated on each read from the current Search and AdditionalFilter values.
		/// </summary>
		private bool IsFiltersApplied => GetFilterPredicates().Any();


		/// <summary>
		/// Returns null when nothing is set, so callers can treat null as no filtering. Otherwise a
		/// GroupFilter ANDs the predicates.
		/// </summary>
		private Predicate<INode<T>> GetFilter()
		{
			var filter = new GroupFilter();
			foreach (var predicate in GetFilterPredicates())
			{
				filter.AddPredicate(predicate);
			}
			return filter.Count >= 1 ? filter.Filter : null;
		}

		private List<Predicate<INode<T>>> GetFilterPredicates()
		{
			var predicates = new List<Predicate<INode<T>>>();
			string search = "";
			Predicate<INode<T>> filter = null;
			// These are dependency properties, so they are read on the UI thread, because the
			// consumer thread also calls this method.
			RunOnUiSafe(() =>
			{
				search = Search;
				filter = AdditionalFilter;
			});
			if (!string.IsNullOrWhiteSpace(search))
			{
				// The search string is captured at this moment, so later edits need a new
				// predicate.
				predicates.Add(n => n.Data.SearchTest(search));
			}
			if (filter != null)
			{
				predicates.Add(filter);
			}
			return predicates;
		}

		private static readonly MethodInfo s_invokeSort;
		private static readonly MethodInfo s_invokeUpdateRows;


		/// <summary>
		/// Shows a grid node only if its Data is present in the filtered tree. The handler is
		/// attached only for the duration of the synchronous refresh.
		/// </summary>
		private void WaitFilter(ITree<T> filtered)
		{
			TreeListNodeFilterEventHandler handler = delegate(object sender, TreeListNodeFilterEventArgs e)
			{
				e.Visible = IsPassFilter(filtered, e.Node);
				e.Handled = true;
			};
			m_treeView.View.CustomNodeFilter += handler;
			RefreshData();
			m_treeView.View.CustomNodeFilter -= handler;
		}

		/// <summary>
		/// The handler stays attached across the awaited dispatcher refresh. A null predicate
		/// leaves the grid untouched.
		/// </summary>
		private async Task WaitFilter(Predicate<INode<T>> predicate)
		{
			if (predicate == null) return;
			TreeListNodeFilterEventHandler handler = delegate(object sender, TreeListNodeFilterEventArgs e)
			{
				e.Visible = predicate((INode<T>) e.Node.Content);
				e.Handled = true;
			};
			m_treeView.View.CustomNodeFilter += handler;
			await RunOnUi(RefreshData);
			m_treeView.View.CustomNodeFilter -= handler;
		}

		/// <summary>
		/// Ending the update makes the grid refilter with this handler attached. A null predicate
		/// makes every node visible.
		/// </summary>
		private void EndDataUpdateAndFilter(Predicate<INode<T>> predicate)
		{
			TreeListNodeFilterEventHandler handler = delegate(object sender, TreeListNodeFilterEventArgs e)
			{
				if (predicate == null)
				{
					e.Visible = true;
					e.Handled = true;
					return;
				}
				e.Visible = predicate((INode<T>) e.Node.Content);
				e.Handled = true;
			};
			m_treeView.View.CustomNodeFilter += handler;
			EndDataUpdate();
			m_treeView.View.CustomNodeFilter -= handler;
		}

		/// <summary>
		/// Keeps the current selection when it is still visible. Otherwise it selects the first
		/// visible leaf in iteration order, or clears the selection when there is none, and then
		/// scrolls.
		/// </summary>
		public void ProcessFilterChanged()
		{
			if (SelectedNode != null && SelectedNode.IsVisible)
			{
				ScrollToNode(SelectedItem);
				return;
			}
			var iterator = new TreeListNodeIterator(m_treeView.View.Nodes, false);
			var found = false;
			while (iterator.MoveNext())
			{
				if (iterator.Current != null)
				{
				    var treeNode = iterator.Current;
                    if (treeNode.IsVisible && !treeNode.HasChildren)
					{
						SelectedNode = treeNode;
						found = true;
						break;
					}
				}
			}
			if (!found)
			{
				SelectedNode = null;
			}
			ScrollToNode(SelectedItem);
		}

		public IComparer<T> Sorter => m_sorter;

		/// <summary>
		/// Storing a null or unchanged comparer does nothing further. Otherwise the data tree is
		/// sorted on the thread pool while this call blocks, and the grid is then rebuilt (unbound)
		/// or refreshed (bound).
		/// </summary>
		public async Task SetSorter(IComparer<T> value)
		{
			if (value == m_sorter) return;
			m_sorter = value;
			if (value == null) return;
			ITree<T> t = m_tree;
			if (t == null || t.Count == 0) return;
			// Blocks the calling thread until the sort finishes.
			Task.Run(() => SortTree(t, m_sorter, CancellationToken.None)).Wait();

			if (UnboundMode)
			{
				await ApplySortUnbound(t);
			}
			else
			{
				await ApplySort(TreeVisible);
			}
			if ((SelectedItem != null) && (EnableAutoScrollToSelection))
			{
				ScrollToNode(SelectedItem);
			}
		}

		private async Task ApplySortUnbound(ITree<T> t)
		{
			await BuildVisualTreeAsync(t, GetFilter(), true);
		}

		private async Task ApplySort(ITree<T> tree)
		{
			await SortCmd(this, tree)
				.ExecuteAsync(null);
			Refresh();
		}

		/// <summary>
		/// Sorts the given tree on the thread pool and swallows every exception, cancellation
		/// included. Starting the command makes it ActiveTask, which cancels the previous command
		/// and shows the progress bar.
		/// </summary>
		private static AsyncCommand<Object> SortCmd(XTreeControlGen<T> c, ITree<T> tree)
		{
			var cmd = new AsyncCommand<object>(async (_, ct) =>
			{
				try
				{
					await Task.Run(() => SortTree(tree, c.m_sorter, ct), ct);
				}
				catch (OperationCanceledException)
				{
				}
				catch (Exception)
				{
				}
				return Utils.Extensions.FinisedTask;
			});
			cmd.OnStart = () =>
			{
				c.ActiveTask = cmd;
			};
			return cmd;
		}

		private static void SortTree(ITree<T> tree, IComparer<T> sorter, CancellationToken ct)
		{
			// Null sorter or tree is a no-op. The root's direct children are sorted first, then
			// all descendants.
			if (sorter == null || tree == null) return;
			tree.Root.SortDirectChildren(sorter, ct);
			tree.Root.SortAllChildren(sorter, ct);
		}

	    /// <summary>
	    /// Expanded grid nodes are captured whenever the last recorded search is null or empty,
	    /// which is the state before a search starts, so they can be restored once all filters are
	    /// removed. Bound mode captures their Data, because reassigning TreeVisible regenerates the
	    /// grid nodes. Every filtered run copies Search into m_lastSearch, so with only
	    /// AdditionalFilter active and Search null, the capture is taken again on each run.
	    /// </summary>
	    private static AsyncCommand<object> FilterCmd(XTreeControlGen<T> c)
	    {
		    var cmd = new AsyncCommand<object>(async (a, ct) =>
		    {
				// In unbound mode grid nodes are captured, because they survive filtering there.
				if (String.IsNullOrEmpty(c.m_lastSearch))
				{
					c.m_filterExpandedNodes = c.GetExpandedNodes(c.UnboundMode);
				}
				if (c.IsFiltersApplied)
				{
					if (c.UnboundMode)
					{
						// Unbound mode filters the existing grid nodes in place through
						// CustomNodeFilter.
						await c.WaitFilter(c.m_filter);
						if (c.IsSearchApplied)
						{
							// Expanding each node's data in the tree raises NodeExpaned, which
							// queues one ExpandNodeOp per node for the consumer.
							c.DoOnEachRow(r => c.Tree.Expand(GetNode(r).Data, true));
						}
					}
					else
					{
						// Bound mode filters a new copy of m_tree off the UI thread and shows it
						// through TreeVisible.
						c.TreeVisible = c.m_filteredTree = await FilterTreeAsync(c, c.m_tree, ct, c.GetFilter());
						if (c.IsSearchApplied)
						{
							c.Expand();
						}
					}
					c.m_lastSearch = c.Search;
				}
				else
				{
					if (c.UnboundMode)
					{
						// With no filter left, unbound mode refreshes so that hidden nodes show
						// again.
						c.RefreshData();
					}
					else
					{
						c.TreeVisible = c.m_tree;
					}
					// Restores the captured expansion by grid-node identity (by Data in bound
					// mode), then drops the capture.
					c.CustomExpand(c.Iterate(false), c.m_filterExpandedNodes, c.UnboundMode);
					c.m_filterExpandedNodes = null;
					c.m_lastSearch = "";
				}
				c.OnFilterChanged(new RoutedEventArgs());
				return Utils.Extensions.FinisedTask;
			});
			cmd.OnStart = () =>
			{
				c.ActiveTask = cmd;
			};
		    return cmd;
	    }

		/// <summary>
		/// Weights the source nodes with the predicate, then copies every node whose Weight ends
		/// above zero into the empty tree and returns it.
		/// </summary>
		private static ITree<T> FilterTree(ITree<T> empty, ITree<T> sourceTree, Predicate<INode<T>> predicate)
		{
			ITree<T> result = empty;
			Helper.SetNodeWeight(sourceTree.Root, predicate);
			var iterator = new AddingPredicateEnumerator<T>(result, sourceTree, x => x.Weight > 0);
			iterator.Run();
			return result;
		}

		/// <summary>
		/// FilterTree off the UI thread, into a new empty tree that has the control's comparer and
		/// root data.
		/// </summary>
		private static Task<ITree<T>> FilterTreeAsync(XTreeControlGen<T> c, ITree<T> sourceTree, CancellationToken ct, Predicate<INode<T>> predicate)
		{
			return Task.Run(() => FilterTree(c.NewTree(), sourceTree, predicate), ct);
		}

		private void CancelConsume()
		{
			m_cts?.Cancel();
		}

		/// <summary>
		/// Starts a fresh build. It cancels the previous build and consumer, drops queued events,
		/// closes any open update and makes a new token. A null tree only completes the build task.
		/// An empty tree clears the grid and starts the consumer. doBeginEndUpdate matters only on
		/// the empty path.
		/// </summary>
		private void BuildVisualTree(ITree<T> tree, Predicate<INode<T>> filter, bool doBeginEndUpdate, bool doShowHideProgressBar)
		{
		    if (tree == null)
		    {
		        m_unboundTreeBuild?.SetResult(0);
                return;
		    }
			CancelConsume();
			// Queued events refer to the previous grid nodes, so they are discarded rather than
			// replayed.
			m_buffer.Clear();
			m_expandCollapseBuffer.Clear();
			m_workerActionBuffer.Clear();
			if (m_beginDataUpdateCounter > 0) EndDataUpdate();
			m_rootAdded = false;
			m_cts = new CancellationTokenSource();
			var token = m_cts.Token;

			if (tree.Count == 0)
			{
				RunOnUiSafe(() =>
				{
                    if (doBeginEndUpdate) TryBeginDataUpdate();
                    ClearVisualTree();
                    if (doBeginEndUpdate) EndDataUpdate();
				    m_unboundTreeBuild?.SetResult(0);
                    StartConsume(token);
				});
				return;
			}

            RunOnUiSafe(() =>
			{
			    if (doShowHideProgressBar)
			    {
			        ProgressBarVisibility = Visibility.Visible;
			    }
                // This update stays open across every OnProcess batch and is ended in OnComplete.
                TryBeginDataUpdate();
				ClearVisualTree();
			});
			Helper.CreateTreeReader(tree, m_cts.Token)
				.Buffer(C_Buffer_Delay, C_Buffer_Size)
				.Where(x => x.Any())
				.Subscribe(x => OnProcess(x, token), () => OnComplete(doShowHideProgressBar, filter, token));
		}
        private TaskCompletionSource<int> m_unboundTreeBuild;

	    /// <summary>
	    /// The completion source is created before the build starts, so the build's completion
	    /// signals this call's task.
	    /// </summary>
	    private Task BuildVisualTreeAsync(ITree<T> tree, Predicate<INode<T>> filter, bool doBeginEndUpdate, bool doShowHideProgressBar = true)
	    {
		    m_unboundTreeBuild = new TaskCompletionSource<int>();
            BuildVisualTree(tree, filter, doBeginEndUpdate, doShowHideProgressBar);
		    return m_unboundTreeBuild.Task;
        }

		/// <summary>
		/// Adds one batch of nodes on the UI thread. A child's parent is looked up in m_treeDict,
		/// so each parent must arrive before its children. Duplicate nodes keep their first
		/// mapping.
		/// </summary>
		private void OnProcess(IList<INode<T>> nodes, CancellationToken token)
		{
			RunOnUiSafe(() =>
			{
				if (token.IsCancellationRequested)
				{
					return;
				}
				// The first node of a build is the tree root. It is dropped so that top-level
				// nodes become the grid's top rows. BuildVisualTree resets m_rootAdded for each
				// new build.
				if (!m_rootAdded)
				{
					nodes.RemoveAt(0);
					m_rootAdded = true;
				}
				foreach (var node in nodes)
				{
				    if (token.IsCancellationRequested)
				    {
				        return;
				    }
                    var newNode = node.IsTop ? AddRootNode(node) : AddChildNode(m_treeDict[node.Parent], node);
					if (!m_treeDict.ContainsKey(node))
					{
						m_treeDict.Add(node, newNode);
					}
				}
			});
		}

		/// <summary>
		/// Variant that keeps the root as a grid top row. It waits for the root to be added on the
		/// dispatcher at Background priority before the batch is processed.
		/// </summary>
		private void OnProcessWithRoot(IList<INode<T>> nodes, CancellationToken token)
		{
			if (!m_rootAdded)
			{
				var rootNode = nodes.First();
				nodes.RemoveAt(0);
				RunOnUi(() =>
				{
					var newNode = AddRootNode(rootNode);
					m_treeDict.Add(rootNode, newNode);
				}, DispatcherPriority.Background).Wait();
				m_rootAdded = true;
			}
			OnProcess(nodes, token);
		}

		/// <summary>
		/// Finishes a build on the UI thread. With a filter, an active search expands everything,
		/// otherwise the filter is applied in one refresh. Grid expansion is then copied from each
		/// data node's IsExpanded, the update begun for the build is ended, the build task
		/// completes and the consumer starts. A build cancelled by a newer one does nothing here.
		/// </summary>
		private void OnComplete(bool doShowHideProgressBar, Predicate<INode<T>> filter, CancellationToken token)
		{
			RunOnUiSafe(() =>
			{
				if (token.IsCancellationRequested)
				{
					return;
				}
				// Reset so that the next build drops its root again.
				m_rootAdded = false;
				if (filter != null)
				{
					if (IsSearchApplied)
					{
						Expand();
					}
					else
						WaitFilter(filter);
				}
				else
				{
					RefreshData();
				}
                UpdateExpands();
			    if (doShowHideProgressBar)
			    {
			        ProgressBarVisibility = Visibility.Hidden;
			    }
				EndDataUpdate();
                m_unboundTreeBuild?.TrySetResult(0);
			    StartConsume(token);
			});
		}

		/// <summary>
		/// Runs on the long-running task started by StartConsume until m_buffer is marked complete
		/// or the token is cancelled. Each pass waits C_Render_Delay (shorter if cancelled), then
		/// drains three queues in fixed order: expand and collapse commands from
		/// m_expandCollapseBuffer on the UI thread, worker actions from m_workerActionBuffer on this
		/// thread, then data operations from m_buffer on the UI thread inside one grid data update.
		/// </summary>
		private void Consume(CancellationToken ct)
		{
			while (!m_buffer.IsCompleted)
			{
				if (ct.IsCancellationRequested)
				{
					return;
				}
				ct.WaitHandle.WaitOne(C_Render_Delay);
				// The count is read once, and up to C_Banch_Size commands are taken. The
				// comparison at the end of the pass uses this count to decide whether to close the
				// update.
				var count = m_buffer.Count;
				var n = Math.Min(count, C_Banch_Size);
				var items = new List<ICommand>();
				for (; n > 0; n--)
				{
					items.Add(m_buffer.Take());
				}
				var n2 = m_expandCollapseBuffer.Count;
				var commands = new List<ICommand2>();
				for (; n2 > 0; n2--)
				{
					commands.Add(m_expandCollapseBuffer.Take());
				}
				if (commands.Any() && !ct.IsCancellationRequested)
				{
					RunOnUiSafe(() =>
					{
						// An open data update is closed first so that expand and collapse take
						// effect right away.
						if (m_beginDataUpdateCounter > 0) EndDataUpdate();
						ICommand mergeable = null;
						foreach (var command in commands)
						{
							// Of the mergeable commands, only the last in the pass runs, after all
							// the others. For example, Expand, Collapse, Expand queued together
							// results in a single DoExpand.
							if (command.CanMerge(null))
							{
								mergeable = command;
							}
							else
							{
								if (!ct.IsCancellationRequested)
								{
									command.Execute(null);

								}
							}
						}
						if (mergeable != null && !ct.IsCancellationRequested)
						{
							mergeable.Execute(null);
						}
					});
				}
				var n3 = m_workerActionBuffer.Count;
				var actions = new List<ICommand>();
				for (; n3 > 0; n3--)
				{
					actions.Add(m_workerActionBuffer.Take());
				}
				if (actions.Any() && !ct.IsCancellationRequested)
				{
					foreach (var command in actions)
					{
						if (ct.IsCancellationRequested)
						{
							break;
						}
						if (command.CanExecute(null))
						{
							command.Execute(null);
						}
					}
				}
				// With no data commands, waiters on WaitEmptyQueue are released and the pass skips
				// the update and sort work.
				if (!items.Any())
				{
					m_tcsQueue?.TrySetResult(0);
					continue;
				}
				RunOnUiSafe(() => TryBeginDataUpdate());
				// Filled by the executed commands with the parents whose children changed. Only
				// those parents are resorted.
				var sortInfo = new SortInfo();
				try
				{
					RunOnUiSafe(() =>
					{
						foreach (var command in items)
						{
							if (ct.IsCancellationRequested)
							{
								break;
							}
							if (command.CanExecute(null))
							{
								command.Execute(sortInfo);
							}
						}
						if (m_sorter != null && sortInfo.HasStuffToSort && !ct.IsCancellationRequested)
						{
							foreach (var node in sortInfo.DataParents)
							{
								if (ct.IsCancellationRequested)
									break;
								// Only the tree root or nodes still attached to a parent are
								// sorted, so detached nodes are skipped.
								if (node is NodeTree<T>.RootObject || node.Parent != null)
								{
									node.SortDirectChildren(m_sorter, ct);
								}
							}
							foreach (var node in sortInfo.NodeParents)
							{
								if (ct.IsCancellationRequested)
									break;
								InvokeSort(node.Nodes, m_sorter);
							}
							if (sortInfo.SortLevel0)
							{
								InvokeSort(m_treeView.View.Nodes, m_sorter);
							}
							// Makes the grid redraw rows after the in-place sorts.
							InvokeUpdateRows(m_treeView.View);
						}
					});
				}
				catch (OperationCanceledException)
				{
					// ignored
				}
				// When more than C_Banch_Size were queued, the update stays open for the next
				// pass. Otherwise it ends, and the active filter is reapplied as it ends.
				if (count <= C_Banch_Size)
				{
					if (IsFiltersApplied)
					{
						RunOnUiSafe(() => EndDataUpdateAndFilter(m_filter));
					}
					else
					{
						RunOnUiSafe(EndDataUpdate);
					}
				}
			}
		}

		/// <summary>
		/// LongRunning gives the loop its own thread, because it blocks on waits between passes.
		/// </summary>
		private void StartConsume(CancellationToken ct)
		{
			Task.Factory.StartNew(() => Consume2(ct), ct, TaskCreationOptions.LongRunning, TaskScheduler.Default);
		}

		private void Consume2(CancellationToken ct)
		{
			Consume(ct);
		}

		/// <summary>
		/// Builds a filtered copy synchronously, then sets each grid node's internal IsVisible
		/// according to whether its Data is in that copy.
		/// </summary>
		private void SyncTrees()
		{
			var filteredTree = FilterTreeAsync(this, m_tree, CancellationToken.None, m_filter).Result;
			RunOnUiSafe(() =>
			{
				foreach (TreeListNode node in Iterate(false))
				{
					SetIsVisible(node, IsPassFilter(filteredTree, node));
				}
			});
		}

		/// <summary>
		/// Builds a Data lookup of the filtered tree on every call.
		/// </summary>
		private static bool IsPassFilter(ITree<T> filtered, TreeListNode node) { return Helper.GetTreeDict(filtered).ContainsKey(((INode<T>) node.Content).Data); }

		private static void SetIsVisible(TreeListNode node, bool value)
		{
			// IsVisible has no public setter on TreeListNode, so it is set through reflection.
			node.GetType().GetProperty("IsVisible", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(node, value);
		}

		/// <summary>
		/// Wraps the T comparer so grid nodes are ordered by their data. Does nothing without a
		/// comparer.
		/// </summary>
		private static void InvokeSort(TreeListNodeCollection collection, IComparer<T> comparer)
		{
			if (comparer == null) return;
			s_invokeSort.Invoke(collection, new object[] {new TreeListNodeComparer(comparer)});
		}

		private static void InvokeUpdateRows(TreeListView treeView)
		{
			s_invokeUpdateRows.Invoke(treeView, new object[] { });
		}

		/// <summary>
		/// Sorts by the column named "First". Order comes from m_sorter through a CustomColumnSort
		/// handler that is attached only for that call.
		/// </summary>
		private void WaitSort()
		{
			if (m_sorter == null) return;
			TreeListCustomColumnSortEventHandler sortHandler = delegate(object sender, TreeListCustomColumnSortEventArgs e)
			{
				e.Result = m_sorter.Compare(((INode<T>) e.Node1.Content).Data, ((INode<T>) e.Node2.Content).Data);
				e.Handled = true;
			};
			RunOnUiSafe(() =>
			{
				m_treeView.View.CustomColumnSort += sortHandler;
				TryBeginDataUpdate();
				m_treeView.SortBy("First");
				EndDataUpdate();
				m_treeView.View.CustomColumnSort -= sortHandler;
			});
		}

		/// <summary>
		/// Run by ClearTreeOp on the UI thread. It completes any pending build task and forgets the
		/// captured expansion.
		/// </summary>
		private void Clear()
		{
            m_unboundTreeBuild?.TrySetResult(0);
			m_filterExpandedNodes = null;
			ClearVisualTree();
		}

        public bool FocusAndClearFilter()
        {
            // The assignment yields an empty string, which is never null, so the result equals
            // Focus's result. The text is cleared only when focus succeeded.
            return m_filterTextBox.Focus() && (m_filterTextBox.Text = string.Empty) != null;
        }

		#region HelperMethods
		/// <summary>
		/// Runs synchronously. Off the UI thread the caller blocks until the action finishes, which
		/// is how the consumer waits for each UI step.
		/// </summary>
		private void RunOnUiSafe(Action action)
		{
			if (!m_treeView.Dispatcher.CheckAccess())
			{
				Dispatcher.Invoke(action, DispatcherPriority.Normal);
			}
			else
			{
				action();
			}
		}

		/// <summary>
		/// Turns a dispatcher operation into a Task. Checking the status after subscribing also
		/// covers an operation that finished before the handlers were attached. An aborted
		/// operation becomes OperationCanceledException. Without an Application, nothing runs and
		/// the task is already complete.
		/// </summary>
		private static Task RunOnUi(Action a, DispatcherPriority priority = DispatcherPriority.Background)
		{
			if (Application.Current == null)
				return Task.CompletedTask;
			var operation = Application.Current.Dispatcher.BeginInvoke(a, priority);
			var tcs = new TaskCompletionSource<object>();

			operation.Aborted += (sender, args) 
				=> tcs.TrySetException(new OperationCanceledException());

			operation.Completed += (sender, args) 
				=> tcs.TrySetResult(null);

			switch (operation.Status)
			{
				case DispatcherOperationStatus.Completed:
					tcs.TrySetResult(null);
					break;
				case DispatcherOperationStatus.Aborted:
					tcs.TrySetException(new OperationCanceledException());
					break;
			}
			return tcs.Task;
		}

		/// <summary>
		/// Same as the non-generic version but passes on the delegate's result. It returns
		/// default(T0) when there is no Application.
		/// </summary>
		private static Task<T0> RunOnUi<T0>(Func<T0> f, DispatcherPriority priority = DispatcherPriority.Background)
		{
			if (Application.Current == null)
				return Task.FromResult<T0>(default(T0));
			var operation = Application.Current.Dispatcher.BeginInvoke(f, priority);
			var tcs = new TaskCompletionSource<T0>();

			operation.Aborted += (sender, args) 
				=> tcs.TrySetException(new OperationCanceledException());

			operation.Completed += (sender, args) 
				=> tcs.TrySetResult((T0) operation.Result);

			switch (operation.Status)
			{
				case DispatcherOperationStatus.Completed:
					tcs.TrySetResult((T0)operation.Result);
					break;
				case DispatcherOperationStatus.Aborted:
					tcs.TrySetException(new OperationCanceledException());
					break;
			}
			return tcs.Task;
		}

		/// <summary>
		/// Bound-mode refresh. A top-level or root node, when allowed, resorts the visible root's
		/// children and refreshes the whole tree. Any other node resorts its subtree and reloads
		/// only its grid children, showing the expand button only when children exist.
		/// </summary>
		private void RefreshNode(INode<T> node, bool canRefreshRootNodes, bool expandChildren, bool expandParents, bool preserveExpands)
		{
			if (canRefreshRootNodes && (node.IsTop || node.IsRoot))
			{
				if (m_sorter != null)
				{
					var rootNode = TreeVisible.Root;
					rootNode.SortDirectChildren(m_sorter, CancellationToken.None);
				}
				Refresh(preserveExpands);
				if (expandChildren)
				{
					Expand();
				}
				return;
			}
			if (this.m_sorter != null)
			{
				node.SortAllChildren(m_sorter, CancellationToken.None);
			}
			// Unbound mode looks the node up in the map. Bound mode asks the grid for the node by
			// content.
			TreeListNode treeListNode = UnboundMode ? m_treeDict[node] : m_treeView.View.GetNodeByContent(node);
			if (treeListNode == null) return;
			m_treeView.View.ReloadChildNodes(treeListNode);
			var hasChildren = treeListNode.HasChildren;
			treeListNode.IsExpandButtonVisible = hasChildren ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
			if (expandChildren && hasChildren)
			{
				treeListNode.ExpandAll();
			}
			if (expandParents)
			{
				ExpandParent(treeListNode);
			}
		}

		/// <summary>
		/// Yields ancestors nearest first, with the tree root last.
		/// </summary>
		public static IEnumerable<INode<T>> EnumParents(INode<T> node)
		{
			var parentNode = node.Parent;
			while (parentNode != null)
			{
				yield return parentNode;
				parentNode = parentNode.Parent;
			}
		}

		/// <summary>
		/// Climbs from node until some node's Data appears in commonTree and returns every distinct
		/// match for it. The root matches commonTree's root by Data reference. A null node gives an
		/// empty list.
		/// </summary>
		private static IEnumerable<INode<T>> FindCommonParents(INode<T> node, ITree<T> commonTree)
		{
			if (node == null) return new List<INode<T>>();
			if (node.IsRoot && (object) node.Data == (object) commonTree.Root.Data) return new List<INode<T>> {commonTree.Root};
			var result = commonTree.FindNodesWith(node.Data).Distinct().ToList();
			return result.Any() ? result : FindCommonParents(node.Parent, commonTree);
		}

		/// <summary>
		/// Finds the deepest ancestor of node that exists in commonTree at the same depth, matching
		/// Data level by level. Example: for Root &gt; A &gt; B &gt; C, node C looks for A at depth
		/// 1 and B at depth 2, and returns the match for B, or for A if B is missing, or null. The
		/// node needs at least one ancestor, or RemoveAt(0) throws.
		/// </summary>
		private static INode<T> FindCommonDownMostParent(INode<T> node, ITree<T> commonTree)
		{
			INode<T> result = null;
		    List<INode<T>> parents = EnumParents(node).ToList();
            parents.Reverse();
            parents.RemoveAt(0);
			// The root is at depth 0, so the first ancestor below it is at depth 1.
			int i = 1;
			foreach (var parent in parents)
			{
				var currentDepth = i;
				var sel = commonTree.FindNodesWith(parent.Data).Where(x => x.Depth == currentDepth).FirstOrDefault();
				if (sel == null)
				{
					break;
				}
				result = sel;
				i++;
			}
			return result;
		}

		/// <summary>
		/// Collects nodes from start upward until the root or a node whose Data is stopData by
		/// reference, and returns them top-down. For Root &gt; A &gt; B &gt; C with start C and
		/// stop A, the result is [B, C].
		/// </summary>
		private static List<INode<T>> BuildChain(INode<T> start, T stopData)
		{
			var temp = start;
			List<INode<T>> result = new List<INode<T>>();
			while (temp != null && !temp.IsRoot && (object) temp.Data != (object) stopData)
			{
				result.Insert(0, temp);
				temp = temp.Parent;
			}
			return result;
		}

		/// <summary>
		/// Copy is followed by setting root data and comparer from the source, so the copy matches
		/// it in both.
		/// </summary>
		private static ITree<T> CopyTree(ITree<T> item)
		{
			var result = item.Copy();
			result.Root.Data = item.Root.Data;
			result.DataComparer = item.DataComparer;
			return result;
		}

		/// <summary>
		/// Returns an empty tree with m_tree's comparer and root data, which FilterTree fills.
		/// m_tree must be set.
		/// </summary>
		private ITree<T> NewTree()
		{
			var result = NodeTree<T>.NewTree(m_tree.DataComparer);
			result.Root.Data = m_tree.Root.Data;
			return result;
		}

		/// <summary>
		/// Lazy, so the grid must not change while a caller is still enumerating.
		/// </summary>
		private IEnumerable<TreeListNode> Iterate(bool onlyVisible)
		{
			var iterator = new TreeListNodeIterator(m_treeView.View.Nodes, onlyVisible);
			while (iterator.MoveNext())
			{
				if (iterator.Current != null)
				{
					yield return iterator.Current;
				}
			}
		}

		/// <summary>
		/// Walks every node, so the result is the last one in iterator order, or null for an empty
		/// grid.
		/// </summary>
		private TreeListNode GetLastNode(bool onlyVisible)
		{
			TreeListNode result = null;
			var iterator = new TreeListNodeIterator(m_treeView.View.Nodes, onlyVisible);
			while (iterator.MoveNext())
			{
				if (iterator.Current != null)
				{
					result = iterator.Current;
				}
			}
			return result;
		}

		private int GetNodeCount(bool onlyVisible)
		{
			var result = 0;
			var iterator = new TreeListNodeIterator(m_treeView.View.Nodes, onlyVisible);
			while (iterator.MoveNext())
			{
				if (iterator.Current != null)
				{
					result++;
				}
			}
			return result;
		}

		/// <summary>
		/// With useNode it stores grid nodes by identity. Otherwise it stores Data, which needs
		/// Content to be a NodeTree&lt;T&gt;. An unapplied template gives an empty set.
		/// </summary>
		private HashSet<object> GetExpandedNodes(bool useNode = false)
		{
			var result = new HashSet<object>();
			if (m_treeView == null)
			{
				return result;
			}
			foreach (var node in Iterate(false))
			{
				if (node == null) continue;
				if (node.IsExpanded)
				{
					if(useNode)
						result.Add(node);
					else
					result.Add(((NodeTree<T>) node.Content).Data);
				}
			}
			return result;
		}

		private TreeListNode AddRootNode(INode<T> node)
		{
			var newNode = new TreeListNode(node);
			m_treeView.View.Nodes.Add(newNode);
			return newNode;
		}

		private bool RemoveFromRootNodes(TreeListNode node)
		{
			return m_treeView.View.Nodes.Remove(node);
		}

		private delegate TreeListNode AddToRootNodesDelegate(INode<T> data);

		private delegate bool RemoveFromRootNodesDelegate(TreeListNode node);

		/// <summary>
		/// The caller records the returned node in m_treeDict.
		/// </summary>
		private TreeListNode AddChildNode(TreeListNode parentNode, INode<T> childNode)
		{
			var newNode = new TreeListNode(childNode);
			parentNode.Nodes.Add(newNode);
			return newNode;
		}


		/// <summary>
		/// Returns a node only when the hit is on a row or its indent, and null elsewhere.
		/// </summary>
		private TreeListNode GetRowByCoordinates(Point position)
		{
			var hitInfo = m_treeView.View.CalcHitInfo(position);
			if (hitInfo == null) return null;
			if (hitInfo.InNodeIndent || hitInfo.InRow)
				return m_treeView.View.GetNodeByRowHandle(hitInfo.RowHandle);
			return null;
		}

		private TreeListNode GetRowByDependencyObject(DependencyObject obj)
		{
			var hitInfo = m_treeView.View.CalcHitInfo(obj);
			if (hitInfo == null) return null;
			if (hitInfo.InNodeIndent || hitInfo.InRow)
				return m_treeView.View.GetNodeByRowHandle(hitInfo.RowHandle);
			return null;
		}

		private TreeListNode GetRowByHandle(int rowHandle)
		{
			return m_treeView.View.GetNodeByRowHandle(rowHandle);
		}

		/// <summary>
		/// Drops the filtered copy and the map before clearing the grid, so no stale mapping
		/// outlives its grid node.
		/// </summary>
		private void ClearVisualTree()
		{
			m_filteredTree?.Clear();
			m_filteredTree = null;
			m_treeDict.Clear();
			m_treeView.View.Nodes.Clear();
			RefreshData();
		}

		/// <summary>
		/// Clears children depth first, then the collection itself.
		/// </summary>
		private static void RemoveChildren(TreeListNodeCollection collection)
		{
			foreach (var node in collection)
			{
				RemoveChildren(node.Nodes);
			}
			collection.Clear();
		}

		/// <summary>
		/// Every node is set from membership, so nodes missing from the set collapse. A null set
		/// leaves expansion untouched. Node state is saved before the update ends.
		/// </summary>
		private void CustomExpand(IEnumerable<TreeListNode> allNodes, HashSet<object> expandedSet, bool useNode = false)
		{
			if (expandedSet == null) return;
			TryBeginDataUpdate();
			foreach (var node in allNodes)
			{
				if (useNode)
				{
					node.IsExpanded = expandedSet.Contains(node);
				}
				else
				{
					node.IsExpanded = expandedSet.Contains(((NodeTree<T>)node.Content).Data);
				}
			}
			m_treeView.View.SaveNodesState();
			EndDataUpdate();
		}

		/// <summary>
		/// Expands the node itself and every ancestor up to a top row.
		/// </summary>
		private void ExpandParent(TreeListNode node)
		{
			node.IsExpanded = true;
			if (node.ParentNode != null)
			{
				ExpandParent(node.ParentNode);
			}
		}

		/// <summary>
		/// m_filter is applied through CustomNodeFilter while all nodes expand, so the expansion
		/// keeps the filter.
		/// </summary>
		private void DoExpand()
		{
			m_treeView.View.CustomNodeFilter += View_CustomNodeFilter;
			m_treeView.View.ExpandAllNodes();
			m_treeView.View.CustomNodeFilter -= View_CustomNodeFilter;
		}

		private void DoCollapse(bool beginEndUpdate = false)
		{
			if (beginEndUpdate) TryBeginDataUpdate();
			m_treeView.View.CollapseAllNodes();
			if (beginEndUpdate)
			{
				m_treeView.View.SaveNodesState();
				EndDataUpdate();
			}
		}

		private void DoCollapse2()
		{
			m_treeView.View.CustomNodeFilter += View_CustomNodeFilter;
			m_treeView.View.CollapseAllNodes();
			m_treeView.View.CustomNodeFilter -= View_CustomNodeFilter;
		}

		/// <summary>
		/// Does nothing for a null or finished command. Otherwise it requests cancellation and
		/// waits until the command ends.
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

		private static AsyncCommand<object> CastToAsyncCommand(ICommand cmd)
		{
			return (AsyncCommand<object>) cmd;
		}

		private void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion

		/// <summary>
		/// Must stay in step with UnhookTreeEvents, which SetTree calls on the previous tree.
		/// </summary>
		private void HookTreeEvents(ITree<T> tree)
		{
			tree.Cleared += Tree_Cleared;
			tree.Setting += Tree_Setting;
			tree.SetDone += Tree_SetDone;
			tree.Inserted += Tree_Inserted;
			tree.CutDone += Tree_CutDone;
			tree.NodeExpaned += Tree_NodeExpaned;
			tree.NodeSelected += Tree_NodeSelected;
			tree.ActionExecuted += Tree_ActionExecuted;
		}

		private void UnhookTreeEvents(ITree<T> tree)
		{
			tree.Cleared -= Tree_Cleared;
			tree.Setting -= Tree_Setting;
			tree.SetDone -= Tree_SetDone;
			tree.Inserted -= Tree_Inserted;
			tree.CutDone -= Tree_CutDone;
			tree.NodeExpaned -= Tree_NodeExpaned;
			tree.NodeSelected -= Tree_NodeSelected;
			tree.ActionExecuted -= Tree_ActionExecuted;
		}

		private void HookNodeEvents(INode<T> node)
		{
			node.Inserted += Node_Inserted;
			node.Cutting += Node_Cutting;
			node.CutDone += Node_CutDone;
		}

		private void UnhookNodeEvents(INode<T> node)
		{
			node.Inserted -= Node_Inserted;
			node.Cutting -= Node_Cutting;
			node.CutDone -= Node_CutDone;
		}

		/// <summary>
		/// The RunOnUiSafe call waits for the UI thread before continuing. Unbound mode queues the
		/// clear for the consumer, while bound mode drops mappings and refreshes without keeping
		/// expansion.
		/// </summary>
		private void Tree_Cleared(object sender, EventArgs e)
		{
			XTreeControlGen<T> cs = null; 
			RunOnUiSafe(() => cs = this);
			if (m_isUnboundMode)
			{
				m_buffer.Add(new ClearTreeOp(cs));
			}
			else
			{
				m_treeDict.Clear();
				m_filteredTree?.Clear();
				m_filteredTree = null;
				Refresh(false);
			}
		}
		private void Tree_Setting(object sender, NodeTreeDataEventArgs<T> e)
		{
		}

		private void Tree_SetDone(object sender, NodeTreeDataEventArgs<T> e)
		{
		}

		private void Tree_Inserted(object sender, NodeTreeInsertEventArgs<T> e)
		{
			var node = (INode<T>) sender;
			INode<T> parent = null;
			var insertedNode = e.Node;
			// The grid parent is the sender for Child and Tree inserts, and the inserted node's
			// own parent for Before and After.
			switch (e.Operation)
			{
				case NodeTreeInsertOperation.Child:
					parent = node;
					break;
				case NodeTreeInsertOperation.Before:
				case NodeTreeInsertOperation.After:
					parent = e.Node.Parent;
					break;
				case NodeTreeInsertOperation.Tree:
					parent = node;
					break;
			}
			if (m_isUnboundMode)
			{
				OnInsertUnbound(parent, insertedNode);
			}
			else
			{
				OnInsertBound(parent, insertedNode);
			}
		}

		private void OnInsertBound(INode<T> parent, INode<T> insertedNode)
		{
			// With filters active, an insert that fails the filter is ignored. Otherwise the
			// missing part of its ancestor chain is added under the deepest matching node of the
			// filtered copy, or its root, and everything is then expanded.
			if (IsFiltersApplied)
			{
				if (!m_filter(insertedNode))
				{
					return;
				}
				var common = FindCommonDownMostParent(insertedNode, m_filteredTree) ?? m_filteredTree.Root;

				INode<T> dataTreeNode = common;
				var chain = BuildChain(insertedNode, common.Data);

				RunOnUiSafe(() =>
				{
					foreach (var y in chain)
					{
						dataTreeNode = dataTreeNode.AddChild(y.Data);
						RefreshNode(dataTreeNode.Parent, true, true, false, false);
					}
				});
				Expand();
			}
			else
			{
				// Without filters, only the parent is refreshed, or the whole tree when the parent
				// is the root, and expansion is kept.
				RunOnUiSafe(() => RefreshNode(parent, parent.IsRoot, false, false, true));
			}
		}

		private void OnInsertUnbound(INode<T> parent, INode<T> insertedNode)
		{
			// A parent missing from m_treeDict, such as the tree root, makes the node a new top
			// row.
			m_buffer.Add(new AddNodeOp(AddRootNode, m_treeDict, parent, insertedNode));
		}

		private void Tree_CutDone(object sender, NodeTreeNodeEventArgs<T> e)
		{
		    // The sender is the removed node, and the event carries its former parent.
		    var deleted = (INode<T>) sender;
			var parent = e.Node;
			if (m_isUnboundMode)
			{
				m_buffer.Add(new CutNodeOp(deleted, parent, m_treeDict, RemoveFromRootNodes));
			}
			else
			{
				RunOnUiSafe(Ui);

				void Ui()
				{
					if (IsFiltersApplied)
					{
						// The cut node is already detached, so the lookup starts from its former parent.
						var common = FindCommonParents(parent, m_filteredTree).FirstOrDefault() ?? m_filteredTree.Root;
						foreach (var node in common.DirectChildren.Nodes)
						{
							// Removes the first child of the matching node whose Data equals the
							// removed node's Data by the default equality comparer.
							if (EqualityComparer<T>.Default.Equals(node.Data, deleted.Data))
							{
								node.Remove();
								break;
							}
						}
						RefreshNode(common, true, false, false, true);
					}
					else
					{
						RefreshNode(parent, true, false, false, true);
					}
				}
			}
		}
		
		private void Tree_NodeExpaned(object sender, NodeTreeExpandEventArgs<T> e)
		{
			// Handled only in unbound mode. Each expand is queued as non-mergeable, so all of them
			// run in arrival order.
			if (!m_isUnboundMode) throw new NotSupportedException();
			XTreeControlGen<T> cs = null;
			RunOnUiSafe(() => cs = this);
			m_expandCollapseBuffer.Add(new ExpandNodeOp(e.Data, e.IsExpaneded, cs, false));
		}

		private void Tree_NodeSelected(object sender, NodeTreeSelectEventArgs<T> e)
		{
			if (!m_isUnboundMode) throw new NotSupportedException();
			XTreeControlGen<T> cs = null;
			RunOnUiSafe(() => cs = this);
			// Queued with the data commands. The grid node is located on the UI thread by its full
			// Data path.
			m_buffer.Add(new SelectNodeOp(e.Path, e.IsSelected, e.Comparer, cs));
		}

		private void Tree_ActionExecuted(object sender, NodeTreeExecuteEventArgs<T> e)
		{
			if (!m_isUnboundMode) throw new NotSupportedException();
			// Worker-thread actions run on the consumer thread before the pass's data batch. The
			// others run on the UI thread within the batch.
			if (e.OnWorkerThread)
			{
				m_workerActionBuffer.Add(new ExecuteActionOp(e.Action, m_tree));
			}
			else
			{
				m_buffer.Add(new ExecuteActionOp(e.Action, m_tree));
			}
		}

		private void Node_Inserted(object sender, NodeTreeInsertEventArgs<T> e)
		{
			throw new NotSupportedException();
		}

		private void Node_Cutting(object sender, EventArgs e)
		{
			throw new NotSupportedException();
		}

		private void Node_CutDone(object sender, EventArgs e)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// With no filter every node is visible. Otherwise visibility comes from m_filter on the
		/// node's content.
		/// </summary>
		private void View_CustomNodeFilter(object sender, TreeListNodeFilterEventArgs e)
		{
			if (m_filter == null)
			{
				e.Visible = true;
			}
			else
			{
				e.Visible = m_filter((INode<T>) e.Node.Content);
			}
			e.Handled = true;
		}

		#region ExperimentalStuff
		
		/// <summary>
		/// Collects every visual hit and keeps hit testing going through all of them.
		/// </summary>
		private HitTestResultBehavior MyHitTestResult(HitTestResult result)
		{
			m_hitResultsList.Add(result.VisualHit);
			return HitTestResultBehavior.Continue;
		}
		
		private List<object> m_hitResultsList = new List<object>();
		#endregion

		#region EventHandlers

		/// <summary>
		/// Single-selection handler that clears IsSelected on the last clicked node and sets it on
		/// the new one. Clicking the same row again does nothing.
		/// </summary>
		private void View_PreviewMouseDownOld(object sender, MouseButtonEventArgs e)
		{
			var node = GetRowByDependencyObject(e.OriginalSource as DependencyObject);
			if (node == null) return;
			if (node == m_prevFocusedNode) return;
			if (m_prevFocusedNode != null)
			{
				(m_prevFocusedNode.Content as INode<T>).IsSelected = false;
			}
			(node.Content as INode<T>).IsSelected = true;
			m_prevFocusedNode = node;
			m_treeView.SelectedItem = node.Content;
		}

		/// <summary>
		/// A click on a row or its indent routes selection through SelectedNode, which updates
		/// SelectedItem and raises SelectionChanged.
		/// </summary>
		private void View_MouseDown(object sender, MouseButtonEventArgs e)
		{
			var node = GetRowByDependencyObject(e.OriginalSource as DependencyObject);
			if (node != null)
			{
				SelectedNode = node;
			}
			
		}

		private void ViewOnRowDoubleClick(object sender, RowDoubleClickEventArgs e)
		{
			// Double-clicking a row toggles its expansion.
			var node = (sender as TreeListView)?.GetNodeByRowHandle(e.HitInfo.RowHandle);
			if (node != null)
			{
				node.IsExpanded = !node.IsExpanded;
			}
		}

		#endregion
		
		#region Classes
		/// <summary>
		/// ANDs its predicates and stops at the first false. With none, every node passes. Filter
		/// is bound to InternalFilter once, so predicates added later also apply.
		/// </summary>
		private class GroupFilter
		{
			private readonly List<Predicate<INode<T>>> m_predicates;
			public Predicate<INode<T>> Filter { get; private set; }

			public GroupFilter()
			{
				m_predicates = new List<Predicate<INode<T>>>();
				Filter = InternalFilter;
			}

			public int Count => m_predicates.Count;

			private bool InternalFilter(INode<T> n)
			{
				foreach (var predicate in m_predicates)
				{
					if (!predicate(n)) return false;
				}
				return true;
			}

			public void AddPredicate(Predicate<INode<T>> filter)
			{
				m_predicates.Add(filter);
			}

			public void RemovePredicate(Predicate<INode<T>> filter)
			{
				if (m_predicates.Contains(filter))
				{
					m_predicates.Remove(filter);
				}
			}
		}

		/// <summary>
		/// Collected while a batch runs. HasStuffToSort ignores DataParents, so data parents are
		/// resorted only when some grid sort is pending too.
		/// </summary>
		private class SortInfo
		{
			public bool SortLevel0 { get; set; }
			public HashSet<INode<T>> DataParents { get; set; }
			public HashSet<TreeListNode> NodeParents { get; set; }

			public SortInfo()
			{
				DataParents = new HashSet<INode<T>>();
				NodeParents = new HashSet<TreeListNode>();
			}

			public bool HasStuffToSort => SortLevel0 || NodeParents.Any();
		}

		private class TreeListNodeComparer : IComparer<TreeListNode>
		{
			private readonly IComparer<T> m_comparer;

			public TreeListNodeComparer(IComparer<T> comparer)
			{
				m_comparer = comparer;
			}

			public int Compare(TreeListNode x, TreeListNode y)
			{
				return m_comparer.Compare(((INode<T>) x.Content).Data, ((INode<T>) y.Content).Data);
			}
		}

		#region OperationsWithMerge

		private interface IOperation : ICommand
		{
			bool CanCombine(IOperation command);
			bool Combine(IOperation command);
		}

		private interface ICommand2 : ICommand
		{
			/// <summary>
			/// Consume calls it with null. True means that only the last such command in a pass
			/// runs.
			/// </summary>
			bool CanMerge(ICommand2 other);
		}

		/// <summary>
		/// Applied on the UI thread by the consumer. It needs a SortInfo as the parameter, because
		/// it records which parent or level must be resorted.
		/// </summary>
		private class AddNodeOp : ICommand
		{
			private AddToRootNodesDelegate m_addToRootNodes;
			private INode<T>           m_parent;
			private INode<T>           m_insertedNode;
			private Dictionary<INode<T>, TreeListNode> m_treeDict;
			public AddNodeOp(AddToRootNodesDelegate addToRootNodes, Dictionary<INode<T>, TreeListNode> treeDict, INode<T> parent, INode<T> insertedNode)
			{
				m_treeDict = treeDict;
				m_insertedNode = insertedNode;
				m_parent = parent;
				m_addToRootNodes = addToRootNodes;
			}

			public bool CanExecute(object parameter)
			{
				return true;
			}

			public void Execute(object parameter)
			{
				var sortInfo = (SortInfo) parameter;
				sortInfo.DataParents.Add(m_parent);
				TreeListNode x;
				if (!m_treeDict.ContainsKey(m_parent))
				{
					// The parent has no grid node, so the new node becomes a top row and level 0
					// needs sorting.
					x = m_addToRootNodes(m_insertedNode);
					sortInfo.SortLevel0 = true;
				}
				else
				{
					m_treeDict[m_parent].Nodes.Add(x = new TreeListNode(m_insertedNode));
					sortInfo.NodeParents.Add(x.ParentNode);
				}
				if (!m_treeDict.ContainsKey(m_insertedNode))
				{
					m_treeDict.Add(m_insertedNode, x);
				}
			}

			public event EventHandler CanExecuteChanged;
		}

		/// <summary>
		/// Adds an insert into the filtered copy and the grid together. CanExecute checks the
		/// filter on the node's Data, and map lookups go by the copy's own nodes.
		/// </summary>
		private class AddNodeWithFilterOp : ICommand
		{
			private readonly TreeListControl m_treeView;
			private readonly INode<T> m_parent;
			private readonly INode<T> m_insertedNode;
			private readonly NodeTreeInsertOperation m_mode;
			private readonly Dictionary<INode<T>, TreeListNode> m_treeDict;
			private readonly Predicate<T> m_filter;
			private readonly ITree<T> m_filteredTree;

			public AddNodeWithFilterOp(Predicate<T> filter, TreeListControl treeView, Dictionary<INode<T>, TreeListNode> dict,
				ITree<T> filteredTree, INode<T> parent, INode<T> insertedNode, NodeTreeInsertOperation mode)
			{
				m_treeDict = dict;
				m_mode = mode;
				m_insertedNode = insertedNode;
				m_parent = parent;
				m_filter = filter;
				m_treeView = treeView;
				m_filteredTree = filteredTree;
			}

			public bool CanExecute(object parameter) { return m_filter(m_insertedNode.Data); }

			public void Execute(object parameter) { OnOperation((SortInfo) parameter); }


			private void OnOperation(SortInfo sortInfo)
			{
				var common = FindCommonDownMostParent(m_insertedNode, m_filteredTree) ?? m_filteredTree.Root;
				INode<T> dataTreeNode = common;

				foreach (var x in BuildChain(m_insertedNode, common.Data))
				{
					// Tree root entries are skipped because the root never has a grid row.
					if (x.IsRoot)
						continue;
					if (x.IsTop)
					{
						dataTreeNode = dataTreeNode.AddChild(x.Data);
						CreateRootNode(dataTreeNode);
						sortInfo.SortLevel0 = true;
					}
					else
					{
						var an = m_treeDict[dataTreeNode];
						dataTreeNode = dataTreeNode.AddChild(x.Data);
						CreateChildNode(an, dataTreeNode);
						sortInfo.NodeParents.Add(an);
						an.IsExpanded = true;
					}
				}
			}

			private TreeListNode CreateRootNode(INode<T> dataObject)
			{
				var newNode = new TreeListNode(dataObject);
				m_treeView.View.Nodes.Add(newNode);
				if (!m_treeDict.ContainsKey(dataObject))
				{
					m_treeDict.Add(dataObject, newNode);
				}
				return newNode;
			}

			private TreeListNode CreateChildNode(TreeListNode parentNode, INode<T> dataObject)
			{
				var newNode = new TreeListNode(dataObject);
				parentNode.Nodes.Add(newNode);
				if (!m_treeDict.ContainsKey(dataObject))
				{
					m_treeDict.Add(dataObject, newNode);
				}
				return newNode;
			}

			public event EventHandler CanExecuteChanged;
		}

		/// <summary>
		/// Removes the grid node of a cut data node, either from the top rows when its parent is
		/// not mapped or from the parent's children. The removed node must be mapped. Its fields
		/// are cleared after running, so each instance runs once.
		/// </summary>
		private class CutNodeOp : ICommand
		{
			private INode<T> m_deleted;
			private INode<T> m_parent;
			private Dictionary<INode<T>, TreeListNode> m_treeDict;
			private RemoveFromRootNodesDelegate m_removeFromRootNodes;

			public CutNodeOp(INode<T> deleted,
				INode<T> parent,
				Dictionary<INode<T>, TreeListNode> treeDict,
				RemoveFromRootNodesDelegate removeFromRootNodes)
			{
				m_deleted = deleted;
				m_parent = parent;
				m_treeDict = treeDict;
				m_removeFromRootNodes = removeFromRootNodes;
			}

			public bool CanExecute(object parameter)
			{
				return true;
			}

			public void Execute(object parameter)
			{
				var deleted = m_treeDict[m_deleted];
				if (!m_treeDict.ContainsKey(m_parent))
				{
					m_removeFromRootNodes(deleted);
				}
				else
				{
				    var node = m_treeDict[m_deleted];
				    m_treeDict[m_parent].Nodes.Remove(node);
				}
				m_treeDict.Remove(m_deleted);

				m_deleted = null;
				m_parent = null;
				m_treeDict = null;
				m_removeFromRootNodes = null;
			}

			public event EventHandler CanExecuteChanged;
		}
		#endregion

		private class ClearTreeOp : ICommand
		{
			private XTreeControlGen<T> m_c;

			public ClearTreeOp(XTreeControlGen<T> c)
			{
				m_c = c;
			}

			public bool CanExecute(object parameter)
			{
				return true;
			}

			// it requires dispatcher
			public void Execute(object parameter)
			{
				m_c.Clear();
			}

			public event EventHandler CanExecuteChanged;
		}

		/// <summary>
		/// Always mergeable, so only the last collapse or expand queued in a pass is carried out.
		/// </summary>
		private class CollapseOp : ICommand2
		{
			private XTreeControlGen<T> m_control;

			public CollapseOp(XTreeControlGen<T> control)
			{
				m_control = control;
			}

			public bool CanExecute(object parameter)
			{
				return true;
			}

			public void Execute(object parameter)
			{
				m_control.DoCollapse2();
			}

			public event EventHandler CanExecuteChanged;
			public bool CanMerge(ICommand2 other) { return true; }
		}

		private class ExpandOp : ICommand2
		{
			private XTreeControlGen<T> m_control;

			public ExpandOp(XTreeControlGen<T> control)
			{
				m_control = control;
			}

			public bool CanExecute(object parameter)
			{
				return true;
			}

			public void Execute(object parameter)
			{
				m_control.DoExpand();
			}

			public event EventHandler CanExecuteChanged;
			public bool CanMerge(ICommand2 other) { return true; }
		}

		/// <summary>
		/// Looks up the first node holding the item in m_tree, sets its IsExpanded and mirrors that
		/// onto its grid node when one is mapped.
		/// </summary>
		private class ExpandNodeOp : ICommand2
		{
			private T m_item;
			private bool m_isExpanded;
			private XTreeControlGen<T> m_control;
			private bool m_isMergeable;

			public ExpandNodeOp(T item, bool isExpanded, XTreeControlGen<T> control, bool isMergeable) { m_item = item; m_isExpanded = isExpanded; m_control = control; m_isMergeable = isMergeable; }

			public bool CanExecute(object parameter) { return true; }

			public void Execute(object parameter)
			{
				var nodes = m_control.m_tree.FindNodesWith(m_item);
				var node = nodes.FirstOrDefault();
				if (node != null)
				{
					node.IsExpanded = m_isExpanded;
					if (m_control.m_treeDict.ContainsKey(node))
					{
						m_control.m_treeDict[node].IsExpanded = node.IsExpanded;
					}
				}
			}

			public event EventHandler CanExecuteChanged;
			public bool CanMerge(ICommand2 other) { return m_isMergeable; }
		}

		private class SelectNodeOp : ICommand
		{
			private List<T> m_path;
			private bool m_isSelected;
			private XTreeControlGen<T> m_control;
			private IEqualityComparer<T> m_comparer;

			public SelectNodeOp(List<T> path, bool isSelected, IEqualityComparer<T> comparer, XTreeControlGen<T> control) { m_path = path; m_isSelected = isSelected; m_control = control; m_comparer = comparer; }

			public bool CanExecute(object parameter)
			{
				return true;
			}

			/// <summary>
			/// Builds each grid node's Data path from its top row down and compares it with m_path
			/// using the comparer. For grid nodes A &gt; B the path must be [A, B]. The first match
			/// becomes SelectedNode.
			/// </summary>
			public void Execute(object parameter)
			{
				foreach (var node in m_control.Iterate(false))
				{
					var lst = EnumParents(node).ToList();
					lst.Insert(0, node);
					var lst2 = lst.Select(x => ((INode<T>) x.Content).Data).Reverse().ToList();
					if (m_path.SequenceEqual(lst2, m_comparer))
					{
						m_control.SelectedNode = node;
						break;
					}
				}
			}

			private static IEnumerable<TreeListNode> EnumParents(TreeListNode node)
			{
				var parentNode = node.ParentNode;
				while (parentNode != null)
				{
					yield return parentNode;
					parentNode = parentNode.ParentNode;
				}
			}

			public event EventHandler CanExecuteChanged;
		}

		/// <summary>
		/// Runs the action with the tree captured when the command was queued.
		/// </summary>
		private class ExecuteActionOp : ICommand
		{
			private Action<ITree<T>> m_action;
			private ITree<T> m_tree;

			public ExecuteActionOp(Action<ITree<T>> action, ITree<T> tree) { m_action = action; m_tree = tree; }

			public bool CanExecute(object parameter)
			{
				return true;
			}

			public void Execute(object parameter) { m_action(m_tree); }

			public event EventHandler CanExecuteChanged;
		}
		#endregion
	}
}
