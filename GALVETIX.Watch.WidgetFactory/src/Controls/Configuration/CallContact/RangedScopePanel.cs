/*
 * Lays out its children as full-height bands across an id axis that runs from Min at the left edge
 * to Max at the right edge. A ContentPresenter holding a CriterionLineItem takes its span and
 * priority from that item; any other child uses the attached Left and Range as start and end id,
 * plus the attached Priority. Children are sorted by descending priority and each one's sort index
 * becomes its ZIndex, so the lowest priority value is drawn on top. A priority of int.MaxValue,
 * which is the attached default, fills the whole panel instead of mapping ids to pixels.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using GALVETIX.Watch.WidgetFactory.Controls.Configuration.CallContact.RuleFilter;

namespace GALVETIX.Watch.WidgetFactory.Controls.Configuration.CallContact
{
	public class RangedScopePanel : Panel
	{
		#region Dependency properties

		public static readonly DependencyProperty MinProperty;
		public static readonly DependencyProperty MaxProperty;

		public static readonly DependencyProperty LeftProperty;
		public static readonly DependencyProperty RangeProperty;
		public static readonly DependencyProperty PriorityProperty;

		#endregion

        /// <summary>
        /// Sorts higher Priority first; for example, priorities 3 and 7 come out as 7, 3. A child
        /// that is not a ContentPresenter holding a CriterionLineItem counts as priority 0 here,
        /// even if it has an attached Priority.
        /// </summary>
        private class PrioirityComparerDescending : IComparer<UIElement>
        {
            public int Compare(UIElement xE, UIElement yE)
            {
                int res = 0;
                int x = 0;
                int y = 0;
                var xcp = xE as ContentPresenter;
                if (xcp != null)
                {
                    if (xcp.Content is CriterionLineItem)
                    {
                        x = (xcp.Content as CriterionLineItem).Priority;
                    }
                }
                var ycp = yE as ContentPresenter;
                if (ycp != null)
                {
                    if (ycp.Content is CriterionLineItem)
                    {
                        y = (ycp.Content as CriterionLineItem).Priority;
                    }
                }
                if (x < y)
                {
                    res = 1;
                }
                if (x > y)
                {
                    res = -1;
                }
                return res;
            }
        }

        /// <summary>
        /// Min and Max default to 0 and uint.MaxValue. The attached properties use
        /// AffectsParentArrange, so changing a child's Left, Range or Priority reruns this panel's
        /// ArrangeOverride.
        /// </summary>
        static RangedScopePanel()
		{
			MinProperty = DependencyProperty.Register("Min", typeof(uint), typeof(RangedScopePanel), new UIPropertyMetadata((uint)0));
			MaxProperty = DependencyProperty.Register("Max", typeof(uint), typeof(RangedScopePanel), new UIPropertyMetadata((uint)uint.MaxValue));

			LeftProperty = DependencyProperty.RegisterAttached("Left", typeof(uint), typeof(RangedScopePanel), new FrameworkPropertyMetadata((uint)0, FrameworkPropertyMetadataOptions.AffectsParentArrange));
			RangeProperty = DependencyProperty.RegisterAttached("Range", typeof(uint), typeof(RangedScopePanel), new FrameworkPropertyMetadata((uint)0, FrameworkPropertyMetadataOptions.AffectsParentArrange));
			PriorityProperty = DependencyProperty.RegisterAttached("Priority", typeof(int), typeof(RangedScopePanel), new FrameworkPropertyMetadata(int.MaxValue, FrameworkPropertyMetadataOptions.AffectsParentArrange));

			DefaultStyleKeyProperty.OverrideMetadata(typeof(RangedScopePanel), new FrameworkPropertyMetadata(typeof(RangedScopePanel)));
		}

		#region Dependency Properties

		public uint Min
		{
			get
			{
				return (uint)GetValue(MinProperty);
			}
			set
			{
				SetValue(MinProperty, value);
			}
		}

		public uint Max
		{
			get
			{
				return (uint)GetValue(MaxProperty);
			}
			set
			{
				SetValue(MaxProperty, value);
			}
		}

		#region Attached dependency properties

		public static uint GetLeft(UIElement element)
		{
			if (element == null)
				throw new System.ArgumentNullException("element");

			return (uint)element.GetValue(LeftProperty);
		}

		public static void SetLeft(UIElement element, uint value)
		{
			if (element == null)
				throw new System.ArgumentNullException("element");

			element.SetValue(LeftProperty, value);
		}

		public static uint GetRange(UIElement element)
		{
			if (element == null)
				throw new System.ArgumentNullException("element");

			return (uint)element.GetValue(RangeProperty);
		}

		public static void SetRange(UIElement element, uint value)
		{
			if (element == null)
				throw new System.ArgumentNullException("element");

			element.SetValue(RangeProperty, value);
		}

		public static int GetPriority(UIElement element)
		{
			if (element == null)
				throw new System.ArgumentNullException("element");

			return (int)element.GetValue(PriorityProperty);
		}

		public static void SetPriority(UIElement element, int value)
		{
			if (element == null)
				throw new System.ArgumentNullException("element");

			element.SetValue(PriorityProperty, value);
		}

		#endregion

		#endregion

		/// <summary>
		/// Children are measured with unlimited space so they report their natural size. The panel
		/// itself asks for no space and relies on the final size its parent gives it.
		/// </summary>
		protected override Size MeasureOverride(Size availableSize)
		{
			foreach (UIElement element in Children)
				if (element != null)
					element.Measure(new Size(System.Double.PositiveInfinity, System.Double.PositiveInfinity));

			return new Size(0, 0);
		}

		protected override Size ArrangeOverride(Size finalSize)
		{
			// The sort works on a copy, so the Children collection keeps its own order and only
			// ZIndex reflects the sort. List.Sort is not stable, so children with equal priority
			// can come out in any order.
			List<UIElement> chldrn = new List<UIElement>();
			foreach (UIElement element in Children)
			{
				chldrn.Add(element);
			}

			List<UIElement> sorted = new List<UIElement>(chldrn);
			sorted.Sort(new PrioirityComparerDescending());

			for (int i = 0; i < sorted.Count; i++)
			{
				UIElement element = sorted[i];
				if (element != null)
				{
					uint fromId = 0;
					uint toId = 0;
					int prior = 0;

					{
						var cpr = element as ContentPresenter;
						if ((cpr != null) && (cpr.Content is CriterionLineItem))
						{
							CriterionLineItem item = ((ContentPresenter)(object)element).Content as CriterionLineItem;
							if (item != null)
							{
								fromId = item.Contact.Id.From;
								toId = item.Contact.Id.To;
								prior = item.Priority;
							}
						}
						else
						{
							fromId = GetLeft(element);
							toId = GetRange(element);
							prior = GetPriority(element);
						}
					}

					Point p1 = new Point();
					Point p2 = new Point();

					// This is the full-panel case, for example a plain child with no attached
					// Priority set.
					if (prior == Int32.MaxValue)
					{
						p1 = new Point(0, 0);
						p2 = new Point(finalSize.Width, finalSize.Height);
					}
					else
					{
						Tuple<Point, Point> t = Id2Px(fromId, toId, finalSize);
						p1 = t.Item1;
						p2 = t.Item2;
					}

					element.Arrange(new Rect(p1, p2));
					// ZIndex follows sort position: with priorities 7 and 3, the 7 gets ZIndex 0
					// and the 3 gets ZIndex 1, so the 3 is drawn above the 7.
					element.SetValue(Panel.ZIndexProperty, i);
				}
			}

			return finalSize;
		}

		/// <summary>
		/// Maps an id span to a full-height rectangle, with x scaled linearly as (id - Min) / (Max
		/// - Min) * width. For example, with Min 1, Max 255 and width 508, ids 128..191 map to x
		/// 254..380. A single id, or a span narrower than the minimum, is widened to a 2-pixel
		/// strip.
		/// </summary>
		private Tuple<Point, Point> Id2Px(uint idFrom, uint idTo, Size finalSize)
		{
			Point p1 = new Point();
			Point p2 = new Point();
			double minSzPx = 2;

			// A single id equal to Max is pinned to the last 2 pixels at the right edge. Any other
			// single id is placed at its scaled x, which for Min is 0.
			if (idFrom == idTo)
			{
				if (Min == idFrom)
				{
					p1 = new Point(0, 0);
					p2 = new Point(minSzPx, finalSize.Height);
				}

				if (Max == idTo)
				{
					p1 = new Point(finalSize.Width - minSzPx, 0);
					p2 = new Point(finalSize.Width, finalSize.Height);
				}
				else
				{
					double pxTo = (idFrom - Min) * 1.0 / ((Max - Min) * 1.0) * 1.0 * finalSize.Width;
					p1 = new Point(pxTo, 0);
					p2 = new Point(pxTo + minSzPx, finalSize.Height);
				}
			}
			else
			{
				if (Min == idFrom && Max == idTo)
				{
					p1 = new Point(0, 0);
					p2 = new Point(finalSize.Width, finalSize.Height);
				}

				double pxFrom = (idFrom - Min) * 1.0 / ((Max - Min) * 1.0) * 1.0 * finalSize.Width;
				double pxTo = (idTo - Min) * 1.0 / ((Max - Min) * 1.0) * 1.0 * finalSize.Width;

				p1 = new Point(pxFrom, 0);
				// Spans narrower than 2 pixels, for example ids 10..11 on an axis of 100000 ids,
				// are widened to 2 pixels from their start so they stay visible.
				if (pxTo - pxFrom < minSzPx)
				{
					pxTo = pxFrom + minSzPx;
				}
				p2 = new Point(pxTo, finalSize.Height);
			}

			return new Tuple<Point, Point>(p1, p2);
		}
	}
}
