/*
 * A Grid that places its visible children, other than GridSplitters, in cells with splitters
 * between them. RearrangeItems works out the content grid size and has RowColumnDefinitionsManager
 * build definitions with Auto gaps at odd indices. GridSplitterManager then places splitters in
 * those gaps. Each child is wrapped in a SplitterGridItemContainer and set at the next even row
 * and column. MeasureOverride runs the rearrangement again only when the counts of children or
 * definitions have changed. Changes to MaxRows, SplitterSize or ItemContainerStyle rerun it at
 * once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace GALVETIX.Watch.UI.WPF.Controls.SplitterGrid
{
	using Grid = System.Windows.Controls.Grid;
	public partial class SplitterGrid : Grid
	{
		private GridSplitterManager           m_splittersManager;
		private RowColumnDefinitionsManager   m_definitionsManager;
		private int                           m_hashOnLastRearrange;
		/// <summary>
		/// ToList takes a snapshot, so RearrangeItems can remove and re-add children while it
		/// iterates. Collapsed children are left out and keep whatever row and column they already
		/// had.
		/// </summary>
		private IEnumerable<UIElement>        PureChildrens =>
			Children.Cast<FrameworkElement>().Where(children => children.GetType() != typeof(GridSplitter) &&
			                                                    !children.Visibility.Equals(Visibility.Collapsed))
			        .ToList();
		
		/// <summary>
		/// The default of 1 puts every child side by side in a single content row.
		/// </summary>
		public static readonly DependencyProperty MaxRowsProperty = DependencyProperty.Register("MaxRows",
			typeof(int),
			typeof(SplitterGrid), new FrameworkPropertyMetadata(1, OnMaxRowsChanged)
			                      {
				                      AffectsArrange = true,
				                      AffectsMeasure = true,
			                      },
			IsValidMaxRows);

		public int MaxRows
		{
			get => (int)GetValue(MaxRowsProperty);
			set => SetValue(MaxRowsProperty, value);
		}

		/// <summary>
		/// The splitter's thickness across its resize axis, in device-independent pixels.
		/// </summary>
		public static readonly DependencyProperty SplitterSizeProperty = DependencyProperty.Register("SplitterSize", typeof(int), typeof(SplitterGrid), new FrameworkPropertyMetadata(5, SplitterSizeChanged)
		{
			AffectsArrange = true, AffectsMeasure = true,
		});

		public int SplitterSize
		{
			get => (int)GetValue(SplitterSizeProperty);
			set => SetValue(SplitterSizeProperty, value);
		}

		public static readonly DependencyProperty ItemContainerStyleProperty = DependencyProperty.Register("ItemContainerStyle", typeof(Style), typeof(SplitterGrid), new FrameworkPropertyMetadata(null, OnItemContainerTemplateChanged));

		public Style ItemContainerStyle
		{
			get => (Style)GetValue(ItemContainerStyleProperty);
			set => SetValue(ItemContainerStyleProperty, value);
		}

		/// <summary>
		/// Even columns form the outer loop and even rows the inner loop, both with inclusive
		/// bounds, so cells fill top to bottom within a column before moving right. Odd indices are
		/// skipped because they hold splitters.
		/// </summary>
		private IEnumerable<RowColumnVector> NextRowColumnVector(int columnsNeeded, int rowsNeeded)
		{
			for (var column = 0; column <= columnsNeeded; column++)
			{
				if (column % 2 == 0)
				{
					for (var row = 0; row <= rowsNeeded; row++)
					{
						if (row % 2 == 0)
						{
							yield return new RowColumnVector(new Row(row), new Column(column));
						}
					}
				}
			}
		}

		private void RearrangeItems()
		{
			// When this returns early, the hash is not stored, so the next measure pass tries
			// again.
			if (Children.Count <= 0)
			{
				return;
			}

			var totalChildrens = PureChildrens.Count();
			if (totalChildrens == 0)
			{
				return;
			}

			// MaxRows caps the first value. For example, 5 children with MaxRows 2 give
			// columnsNeeded 2 and rowsNeeded 3, so realColumnCount is 3 and realRowCount is 5. The
			// first becomes the row count and the second the column count below, which gives 2
			// content rows by 3 content columns.
			var columnsNeeded = totalChildrens > MaxRows ? MaxRows : totalChildrens;
			var rowsNeeded = (int)Math.Ceiling((totalChildrens * 1.0) / (columnsNeeded * 1.0));

			var realColumnCount = columnsNeeded * 2 - 1;
			var realRowCount = rowsNeeded * 2 - 1;
			
			// Definitions must exist before the splitters and containers are assigned rows and
			// columns within them.
			m_definitionsManager.Update(realColumnCount, realRowCount);
			m_splittersManager.FitAccordingToVector(new AbsoluteRowColumnVector(new Row(realColumnCount)));
			m_splittersManager.FitAccordingToVector(new AbsoluteRowColumnVector(new Column(realRowCount)));

			// GridSplitters that the manager did not create, such as ones declared directly as
			// children, are collected here and removed at the end.
			var splitters =
				Children.Cast<UIElement>().Where(child =>
					child.GetType().Equals(typeof(GridSplitter)) &&
					!m_splittersManager.ContainsGridSplitter((GridSplitter)child)).ToList();

			using (var vectorsEnumerator = NextRowColumnVector(realRowCount, realColumnCount).GetEnumerator())
			{
				foreach (var child in PureChildrens)
				{
					// The enumerator yields columnsNeeded × rowsNeeded slots, which is never fewer
					// than the child count, so every child gets a cell.
					if (vectorsEnumerator.MoveNext())
					{
						// The child leaves Children before it is wrapped, since an element still
						// parented by the grid cannot also become a container's Content. An
						// existing container goes through the same removal and is added back.
						Children.Remove(child);
						SplitterGridItemContainer container;
						if (child.GetType().Equals(typeof(SplitterGridItemContainer)))
						{
							container = (SplitterGridItemContainer) child;
						}
						else
						{
							container = new SplitterGridItemContainer()
							{
								Content = child
							};
						}

						// A style already set on a container is kept. Only containers with no
						// style take ItemContainerStyle.
						if (container.Style == default)
						{
							container.Style = ItemContainerStyle;
						}

						SetRow(container, vectorsEnumerator.Current.Row);
						SetColumn(container, vectorsEnumerator.Current.Column);
						Children.Add(container);
					}
				}
			}
            
			if (splitters.Count() > 0)
			{
				foreach (var splitter in splitters)
				{
					Children.Remove(splitter);
				}
			}

			m_hashOnLastRearrange = HashChanges();
		}

		/// <summary>
		/// Joins the three counts as text. For example, 3 children, 3 rows and 5 columns give
		/// "335".
		/// </summary>
		private int HashChanges()
		{
			var builder = new StringBuilder();
			builder.Append(Children.Count);
			builder.Append(RowDefinitions.Count);
			builder.Append(ColumnDefinitions.Count);
			
			return builder.ToString().GetHashCode();
		}

		protected override Size ArrangeOverride(Size arrangeSize)
		{
            
			return base.ArrangeOverride(arrangeSize);
		}

		protected override Size MeasureOverride(Size constraint)
		{
			// Rearranging before base.MeasureOverride means the new definitions and cell
			// assignments take part in this measure pass.
			if (!m_hashOnLastRearrange.Equals(HashChanges()))
			{
				RearrangeItems();
			}

			return base.MeasureOverride(constraint);
		}
		
		/// <summary>
		/// The GetType comparison is exact, so a subclass instance is not rearranged here.
		/// </summary>
		private static void SplitterSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			d.InvalidateProperty(e.Property);
			if (d.GetType() == typeof(SplitterGrid))
			{
				((SplitterGrid)d).RearrangeItems();
			}
		}

		/// <summary>
		/// Rejecting zero and negative values keeps columnsNeeded at 1 or more, so the division in
		/// RearrangeItems never divides by zero.
		/// </summary>
		private static bool IsValidMaxRows(object value)
		{
			if (value == null || !value.GetType().Equals(typeof(int)))
			{
				return false;
			}

			return (int) value > 0;
		}

		/// <summary>
		/// Rearranges straight away rather than waiting for a count change, since MaxRows alters
		/// the layout without changing the hashed counts.
		/// </summary>
		private static void OnMaxRowsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			d.InvalidateProperty(e.Property);
			if (d.GetType() == typeof(SplitterGrid))
			{
				((SplitterGrid) d).RearrangeItems();
			}
		}

		private static void OnItemContainerTemplateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			d.InvalidateProperty(e.Property);
			if (d.GetType() == typeof(SplitterGrid))
			{
				((SplitterGrid)d).RearrangeItems();
			}
		}

		static SplitterGrid()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(SplitterGrid), new FrameworkPropertyMetadata(
				typeof(SplitterGrid)));
		}

        
		/// <summary>
		/// Both managers keep a reference to this grid and work directly on its Children and
		/// definitions.
		/// </summary>
		public SplitterGrid()
		{
			m_splittersManager = new GridSplitterManager(this);
			m_definitionsManager = new RowColumnDefinitionsManager(this);
		}
	}
}
