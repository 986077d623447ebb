/*
 * Lays out child elements left to right and wraps them into rows, like a wrap panel, then shifts
 * each row left, center or right by HorizontalContentAlignment. MeasureOverride and
 * ArrangeOverride walk the children with the same line-breaking rule: a child starts a new row
 * when it would push the current row past the available width. A child wider than the whole width
 * gets a row of its own. ArrangeOverride collects each row's index range and height and hands them
 * to ArrangeLine, which places the children.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace GALVETIX.Map.Wpf.UI.Controls
{
    /// <summary>
    /// Панелька с выравниванием контрлов по горизонтали
    /// </summary>
    public class AlignmentWrapPanel : Panel
    {
        public HorizontalAlignment HorizontalContentAlignment
        {
            get { return (HorizontalAlignment)GetValue( HorizontalContentAlignmentProperty); }
            set { SetValue( HorizontalContentAlignmentProperty, value); }
        }

        /// <summary>
        /// Registered with AffectsArrange only, because alignment moves children within their rows
        /// without changing any desired size, so a change re-runs arrange but not measure.
        /// </summary>
        public static readonly DependencyProperty HorizontalContentAlignmentProperty =
            DependencyProperty.Register("HorizontalContentAlignment", typeof(HorizontalAlignment), typeof(AlignmentWrapPanel),
            new FrameworkPropertyMetadata(HorizontalAlignment.Left, FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>
        /// Returns the widest row as the panel width and the sum of row heights as its height; with
        /// an infinite constraint width nothing ever wraps and everything forms one row.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            Size curLineSize = new Size();
            Size panelSize = new Size();

            var children = InternalChildren;
            for (int i = 0; i < children.Count; i++)
            {
                UIElement child = children[i];
                child.Measure(constraint);

                Size sz = child.DesiredSize;

                // Example with constraint width 100 and child widths 40, 50, 30: the rows fill to
                // 40 and then 90, and 90 + 30 = 120 exceeds 100, so the first row closes at width
                // 90 and 30 starts a second row.
                if (curLineSize.Width + sz.Width > constraint.Width) //need to switch to another line
                {
                    panelSize.Width = Math.Max(curLineSize.Width, panelSize.Width);
                    panelSize.Height += curLineSize.Height;
                    // The current child opens the new row, so its size becomes the row's starting
                    // size.
                    curLineSize = sz;

                    if (sz.Width > constraint.Width) // if the element is wider then the constraint - give it a separate line
                    {
                        panelSize.Width = Math.Max(sz.Width, panelSize.Width);
                        panelSize.Height += sz.Height;
                        // The oversized child's row is already closed, so the next child starts an
                        // empty row.
                        curLineSize = new Size();
                    }
                }
                else //continue to accumulate a line
                {
                    // A row is as wide as the sum of its children and as tall as its tallest
                    // child.
                    curLineSize.Width += sz.Width;
                    curLineSize.Height = Math.Max(sz.Height, curLineSize.Height);
                }
            }

            // the last line size, if any should be added
            panelSize.Width = Math.Max(curLineSize.Width, panelSize.Width);
            // Adds the row still open after the loop; when it is empty this adds zero.
            panelSize.Height += curLineSize.Height;

            return panelSize;
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            // firstInLine is the index of the first child in the row being built; the row spans
            // firstInLine up to but not including the current index.
            var firstInLine = 0;
            Size curLineSize = new Size();
            double accumulatedHeight = 0;

            var children = InternalChildren;
            for (int i = 0; i < children.Count; i++)
            {
                Size sz = children[i].DesiredSize;

                // Both sides are rounded to 10 decimal places, so a sum that differs from the
                // width only by floating-point error counts as fitting and does not send the last
                // child to a new row.
                if ((Math.Round(curLineSize.Width + sz.Width, 10)) > Math.Round(arrangeBounds.Width, 10)) //need to switch to another line 
                {
                    // Places the row that has just closed at the current vertical offset; if the
                    // very first child is oversized the range is empty and nothing is placed.
                    ArrangeLine(accumulatedHeight, curLineSize, arrangeBounds.Width, firstInLine, i);

                    accumulatedHeight += curLineSize.Height;
                    curLineSize = sz;

                    firstInLine = i;
                    if (sz.Width > arrangeBounds.Width) //if the element is wider then the constraint - give it a separate line						
                    {
                        // firstInLine steps past the oversized child, so the next line does not place it again
                        // and starts at the next child.
                        ArrangeLine(accumulatedHeight, sz, arrangeBounds.Width, i, i + 1);
                        accumulatedHeight += sz.Height;
                        curLineSize = new Size();
                        firstInLine = i + 1;
                    }
                }
                else //continue to accumulate a line
                {
                    curLineSize.Width += sz.Width;
                    curLineSize.Height = Math.Max(sz.Height, curLineSize.Height);
                }
            }

            // Places the last open row unless the final child was an oversized one already placed
            // on its own row.
            if (firstInLine < children.Count)
                ArrangeLine(accumulatedHeight, curLineSize, arrangeBounds.Width, firstInLine, children.Count);

            // The panel claims the whole space it was given, not just the area the rows cover.
            return arrangeBounds;
        }

        /// <summary>
        /// Any alignment other than Center or Right, Stretch included, starts the row at x = 0.
        /// Example: with bounds 200 and a row 90 wide, Center starts at 55 and Right at 110; a
        /// centered 140-wide child in 100 bounds starts at -20. Every child gets the full row
        /// height and its own desired width.
        /// </summary>
        private void ArrangeLine(double y, Size lineSize, double boundsWidth, int start, int end)
        {
            double x = 0.0;
            if (HorizontalContentAlignment == HorizontalAlignment.Center)
                x += (boundsWidth - lineSize.Width) / 2;
            else if (HorizontalContentAlignment == HorizontalAlignment.Right)
                x = boundsWidth - lineSize.Width;

            UIElementCollection children = InternalChildren;
            for (int i = start; i < end; i++)
            {
                UIElement child = children[i];
                child.Arrange(new Rect(x, y, child.DesiredSize.Width, lineSize.Height));
                x += child.DesiredSize.Width;
            }
        }
    }
}
