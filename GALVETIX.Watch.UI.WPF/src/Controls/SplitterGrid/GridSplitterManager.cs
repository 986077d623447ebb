/*
 * Keeps the parent SplitterGrid's GridSplitter children in step with its row and column counts,
 * and records each splitter in a dictionary keyed by its AbsoluteRowColumnVector position.
 * SplitterGrid calls FitAccordingToVector once per axis with the full definition count for that
 * axis. The method disposes of splitters at or past that count, then has ComposeGridSplitter
 * create any missing splitter at an odd index and add it to both the parent's Children and the
 * dictionary. DisposeGridSplitter removes a splitter from both. ContainsGridSplitter lets the
 * parent tell these splitters apart from any others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace GALVETIX.Watch.UI.WPF.Controls.SplitterGrid
{
	using Grid = System.Windows.Controls.Grid;
	public partial class SplitterGrid
	{
		public class GridSplitterManager
		{
			private SplitterGrid m_parent;
			/// <summary>
			/// This span applies along the axis a splitter does not resize. Because WPF Grid clamps
			/// a span to the definitions that exist, Int32.MaxValue stretches the splitter across
			/// all of them.
			/// </summary>
			private int m_columnSpan = Int32.MaxValue;
			private int m_rowSpan = Int32.MaxValue;
			/// <summary>
			/// AbsoluteRowColumnVector compares by value, so a newly built key finds the entry
			/// stored under an equal one.
			/// </summary>
			private Dictionary<AbsoluteRowColumnVector, GridSplitter> m_gridSplitters = new Dictionary<AbsoluteRowColumnVector, GridSplitter>();

			public GridSplitterManager(SplitterGrid parent)
			{
				m_parent = parent;
				
			}

			/// <summary>
			/// Splitters sit only in odd indices below maxValue, so a value of 5 yields splitters
			/// at 1 and 3; entries at or beyond the value are removed first.
			/// </summary>
			public void FitAccordingToVector(AbsoluteRowColumnVector maxValue)
			{
				var direction = maxValue.GetDirection();
				// A vector with equal coordinates cannot be placed, so a count of 0, which builds
				// Row(0) or Column(0), throws here.
				if (direction.Equals(VectorDirection.Point))
				{
					throw new ArgumentException("GridSplitters can't be located in equable coordinates (Row and Column equals)");
				}

				if (direction.Equals(VectorDirection.Horizontal))
				{
					// ToList copies the matching entries before the loop removes them from the
					// dictionary, because a Dictionary cannot be modified while it is being
					// enumerated.
					var needForDispose = m_gridSplitters.Where(gridSplitter => gridSplitter.Key.Row >= maxValue.Row).ToList();
					if (needForDispose.Count() > 0)
					{
						foreach (var item in needForDispose)
						{
							DisposeGridSplitter(item.Key);
						}
					}

					// Each odd row lies between two even content rows. A count of 3 gives a single
					// splitter at row 1, between content rows 0 and 2.
					for (var i = maxValue.Row - 1; i > 0; i--)
					{
						if (i % 2 == 1)
						{
							var key = new AbsoluteRowColumnVector(new Row(i));
							if (!m_gridSplitters.ContainsKey(key))
							{
								ComposeGridSplitter(key);
							}
						}
					}
				}
				else if (direction.Equals(VectorDirection.Vertical))
				{
					var needForDispose = m_gridSplitters.Where(gridSplitter => gridSplitter.Key.Column >= maxValue.Column).ToList();
					if (needForDispose.Count() > 0)
					{
						foreach (var item in needForDispose)
						{
							DisposeGridSplitter(item.Key);
						}
					}

					// Same steps as the row branch, applied to column positions.
					for (var i = maxValue.Column - 1; i > 0; i--)
					{
						if (i % 2 == 1)
						{
							var key = new AbsoluteRowColumnVector(new Column(i));
							if (!m_gridSplitters.ContainsKey(key))
							{
								ComposeGridSplitter(key);
							}
						}
					}
				}
			}

			public bool ContainsGridSplitter(GridSplitter splitter)
			{
				return m_gridSplitters.ContainsValue(splitter);
			}

			private void ComposeGridSplitter(AbsoluteRowColumnVector position)
			{
				
				// A key on a row resizes rows. A key on a column, which is Vertical, resizes
				// columns.
				var gridResizeDirection = position.GetDirection().Equals(VectorDirection.Horizontal)
					? GridResizeDirection.Rows
					: GridResizeDirection.Columns;

				// A row splitter takes SplitterSize as its height and stretches across with a NaN
				// width, and a column splitter is the transpose of this. PreviousAndNext resizes
				// the definitions on both sides of the splitter.
				var splitter = new GridSplitter()
				{
					ResizeDirection   = gridResizeDirection,
					ResizeBehavior    = GridResizeBehavior.PreviousAndNext,
					Height            = gridResizeDirection.Equals(GridResizeDirection.Columns) ? Double.NaN : m_parent.SplitterSize,
					Width             = gridResizeDirection.Equals(GridResizeDirection.Rows) ? Double.NaN : m_parent.SplitterSize,
					VerticalAlignment = gridResizeDirection.Equals(GridResizeDirection.Columns) ? System.Windows.VerticalAlignment.Stretch : System.Windows.VerticalAlignment.Center,
					HorizontalAlignment = gridResizeDirection.Equals(GridResizeDirection.Rows) ? System.Windows.HorizontalAlignment.Stretch : System.Windows.HorizontalAlignment.Center,
				};

                Grid.SetRow(splitter, position.Row);
                Grid.SetColumn(splitter, position.Column);
                // A row splitter occupies one row and spans every column, and a column splitter
                // does the reverse.
                Grid.SetRowSpan(splitter, gridResizeDirection.Equals(GridResizeDirection.Rows) ? 1 : m_rowSpan);
                Grid.SetColumnSpan(splitter, gridResizeDirection.Equals(GridResizeDirection.Columns) ? 1 : m_columnSpan);

				if (m_gridSplitters.ContainsValue(splitter))
				{
					throw new ArgumentException("Splitter with these properties already existed");
				}

				m_parent.Children.Add(splitter);
				m_gridSplitters.Add(position, splitter);
			}

			private void DisposeGridSplitter(AbsoluteRowColumnVector key)
			{
				// First throws if the key is absent. The only caller passes keys taken from the
				// dictionary itself.
				var disposeTarget =
					m_gridSplitters.First(existedKey => existedKey.Key.Equals(key)).Value;
				if (disposeTarget == null)
				{
					return;
				}

				// Removing the splitter from both the dictionary and Children keeps
				// ContainsGridSplitter in line with what the grid shows.
				m_gridSplitters.Remove(key);
				m_parent.Children.Remove(disposeTarget);
				disposeTarget = null;
			}
		}
	}
}
