/*
 * Arranges children top to bottom in equal slots of the panel's height, never smaller than
 * MinChildHeight. When a slot is below a child's own minimum, the child is either scaled down with
 * a queued LayoutTransform or kept at full height, which reports overflow. PanelOverflow and
 * PanelCanTakeMore are raised after each pass, so an owner can remove rows or add them.
 * m_minHeightCached keeps the largest child minimum seen and feeds MinChildHeight when scaling is
 * off.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;


namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.OverviewControl
{
	public class MyPanel : Panel
	{
		public static readonly DependencyProperty MinChildHeightProperty =
			DependencyProperty.Register(nameof(MinChildHeight), typeof(int), typeof(MyPanel),
				new FrameworkPropertyMetadata(30, FrameworkPropertyMetadataOptions.None, (o, args) =>
				{
					MyPanel _this = (MyPanel)o;
					_this.ArrangeOverride(_this.RenderSize);
				}));
		public int MinChildHeight
		{
			get
			{
				// With scaling off, the getter returns the larger of the stored value and the
				// largest child minimum seen; for example, a stored 30 and a cached 48 give 48.
				if (AllowScaleTransform)
				{
					return (int)GetValue(MinChildHeightProperty);
				}
				else
				{
					int res = (int)GetValue(MinChildHeightProperty);
					if (res > m_minHeightCached)
						return res;
					else
						return (int)m_minHeightCached;
				}
			}
			set
			{
				SetValue(MinChildHeightProperty, value);
				// The cache is reset so the next arrange pass rebuilds it from the current
				// children.
				m_minHeightCached = 0;
				ArrangeOverride(this.RenderSize);
			}
		}

		public static readonly DependencyProperty AllowScaleTransformProperty =
		   DependencyProperty.Register(nameof(AllowScaleTransform), typeof(bool), typeof(MyPanel),
			   new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.None, (o, args) =>
			   {
				   MyPanel _this = (MyPanel)o;
				   _this.ArrangeOverride(_this.RenderSize);
			   }));

		public bool AllowScaleTransform
		{
			get { return (bool)GetValue(AllowScaleTransformProperty); }
			set
			{
				SetValue(AllowScaleTransformProperty, value);
				ArrangeOverride(this.RenderSize);
			}
		}

		public EventHandler PanelOverflow { get; set; }
		public EventHandler PanelCanTakeMore { get; set; }

		private System.Threading.CancellationTokenSource m_cts;
		private double m_minHeightCached;
		protected override Size ArrangeOverride(Size finalSize)
		{
			m_cts?.Cancel();
			m_cts = new System.Threading.CancellationTokenSource();

			Size res = base.ArrangeOverride(finalSize);
			int c = Children.Count;
			if (c == 0)
			{
				// With no children, the panel asks for more whenever its height exceeds one
				// minimum row.
				if (finalSize.Height > MinChildHeight) PanelCanTakeMore?.Invoke(this, EventArgs.Empty);
				return res;
			}
			// For example, a height of 300 with 5 children gives slots of 60; with MinChildHeight
			// 30 there is no overflow, and 300 / 30 = 10 > 5 keeps more true.
			double chHeight = finalSize.Height / c;
			bool overflow = chHeight < MinChildHeight;
			// The short-circuit skips the division when MinChildHeight is 0, which leaves more
			// true.
			bool more = !(MinChildHeight > 0 && ((int)(finalSize.Height / MinChildHeight)) <= Children.Count);
			// Slots never shrink below MinChildHeight, so under overflow the rows extend past
			// finalSize.
			chHeight = Math.Max(chHeight, MinChildHeight);
			for (int i = 0; i < Children.Count; i++)
			{
				if (m_cts.IsCancellationRequested) break;
				FrameworkElement child = (FrameworkElement)Children[i];
				child.Measure(new Size(finalSize.Width, chHeight));
				double minHeight = 0;
				// Without its own MinHeight, a child takes the first direct visual child with a
				// nonzero MinHeight, plus that element's vertical margins; if none is found,
				// minHeight stays 0.
				if (child.MinHeight == 0)
				{
					for (int j = 0; j < VisualTreeHelper.GetChildrenCount(child); j++)
					{
						DependencyObject obj = VisualTreeHelper.GetChild(child, j);
						if (obj is FrameworkElement)
						{
							FrameworkElement ch = obj as FrameworkElement;
							if (ch.MinHeight != 0)
							{
								minHeight = ch.MinHeight + ch.Margin.Top + ch.Margin.Bottom;
								break;
							}
						}
					}
				}
				else
				{
					minHeight = child.MinHeight + child.Margin.Top + child.Margin.Bottom;
				}
				if (m_minHeightCached < minHeight)
					m_minHeightCached = minHeight;
				// A child's minimum can also block growth; for example, 300 / 70 = 4 rows is not
				// more than 5 children.
				if (((int)(finalSize.Height / minHeight)) <= Children.Count) more = false;

				if (chHeight < minHeight) // если уменьшенная высота меньше его минимума
				{
					if (AllowScaleTransform)
					{
						// The index is copied so that the queued lambda uses this iteration's
						// value of i.
						int ch = i;
						// Scaling runs later on the dispatcher at Normal priority with a Y factor
						// of chHeight / minHeight; for example, 40 / 60 gives about 0.67.
						child.Dispatcher.InvokeAsync(() =>
						{
							child.BeginInit();
							child.LayoutTransform = new ScaleTransform(1, chHeight / minHeight);
							child.UpdateLayout();
							child.Arrange(new Rect(0, chHeight * ch, finalSize.Width, chHeight));
							child.EndInit();
						}, DispatcherPriority.Normal, m_cts.Token);
					}
					else
					{
						// The child keeps its full minimum height and overlaps the next slot, so
						// overflow is reported.
						overflow = true;
						child.Arrange(new Rect(0, chHeight * i, finalSize.Width, Math.Max(minHeight, chHeight)));

					}
				}
				else
				{
					// A child that fits again loses the scale applied in an earlier pass.
					if (child.LayoutTransform != Transform.Identity)
					{
						child.LayoutTransform = Transform.Identity;
					}
					child.Arrange(new Rect(0, chHeight * i, finalSize.Width, Math.Max(minHeight, chHeight)));
				}

			}
			m_cts.Dispose();
			m_cts = null;
			// Both events fire only after every child has been arranged.
			if (overflow) PanelOverflow?.Invoke(this, EventArgs.Empty);
			if (more) PanelCanTakeMore?.Invoke(this, EventArgs.Empty);

			return res;
		}

	}

}
