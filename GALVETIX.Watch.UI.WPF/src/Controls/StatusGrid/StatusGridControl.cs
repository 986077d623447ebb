/*
 * Lays out its visible children in rows, filling each row left to right up to a column count.
 * Normally the count is Columns. Once the visible children exceed Columns × MinRows, the count
 * switches to MaxColumns, and each ISizable child is told to use its minimal view. Measure reports
 * the widest row and the sum of row heights. Arrange gives each column its widest child and each
 * row its tallest child, then spreads any spare space evenly. Collapsed children are skipped in
 * every pass and take no cell.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace GALVETIX.Watch.UI.WPF.Controls.StatusGrid
{
    public class StatusGridControl : Panel
    {
        #region dependency properties

        /// <summary>
        /// Defaults to 2. The coercion callback clamps the value to MaxColumns, so setting 5 while
        /// MaxColumns is 3 stores 3.
        /// </summary>
        public static readonly DependencyProperty ColumnsProperty =
            DependencyProperty.Register(nameof(Columns), typeof(int), typeof(StatusGridControl), new PropertyMetadata(2, (o,args) =>
            {
            }, (o,value) =>
            {
                var sender = (StatusGridControl)o;
                var ival = (int)value;
                return ival < sender.MaxColumns ? ival : sender.MaxColumns;
            }));

        public int Columns
        {
            get => (int)GetValue(ColumnsProperty);
            set => SetValue(ColumnsProperty, value);
        }


        /// <summary>
        /// Defaults to 3. Changing it re-coerces Columns, so lowering the maximum clamps the
        /// current Columns at once.
        /// </summary>
        public static readonly DependencyProperty MaxColumnsProperty =
            DependencyProperty.Register(nameof(MaxColumns), typeof(int), typeof(StatusGridControl),
                new PropertyMetadata(3, (o, args) => ((StatusGridControl)o).CoerceValue(ColumnsProperty)));

        public int MaxColumns
        {
            get => (int)GetValue(MaxColumnsProperty);
            set => SetValue(MaxColumnsProperty, value);
        }

        /// <summary>
        /// Defaults to 2. With the defaults, the fifth visible child (5 &gt; 2 × 2) switches the
        /// layout to 3 columns.
        /// </summary>
        public static readonly DependencyProperty MinRowsProperty =
            DependencyProperty.Register(nameof(MinRows), typeof(int), typeof(StatusGridControl), new PropertyMetadata(2));

        public int MinRows
        {
            get => (int)GetValue(MinRowsProperty);
            set => SetValue(MinRowsProperty, value);
        }
        #endregion

        /// <summary>
        /// Desired width is the widest row. Height is the sum of the row heights, including the
        /// last row.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            var result = new Size();
            var tch = 0.0;
            var vc = CalcVisibleCount();
            // b is the min-view flag, and columns is the count actually used for this pass.
            var b = CalcColumnsCountAndMinSize(vc, out int columns);
            var ci = 0;
            var tcw = 0.0;
            var trh = 0.0;

            foreach (UIElement child in InternalChildren)
            {
                if (child.Visibility == Visibility.Collapsed) continue;
                // The flag is set before Measure so the child's desired size reflects the view it
                // will be shown in.
                if (child is ISizable isz) 
                    isz.MinView = b;
                // An unbounded size lets each child report its natural size, whatever space the
                // panel was offered.
                child.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));

                // The child that starts a new row first closes the previous row, then is counted
                // in the new row. With 2 columns, a third child starts the second row.
                if (ci >= columns)
                {
                    ci = 0;
                    tch += trh;
                    tcw = 0.0;
                    trh = 0.0;
                }

                if (trh < child.DesiredSize.Height)
                    trh = child.DesiredSize.Height;

                ci++;
                tcw += child.DesiredSize.Width;
                if (result.Width < tcw)
                    result.Width = tcw;
            }

            // The loop only closes a row when the next one starts, so the last row's height is
            // added here.
            tch += trh;
            result.Height = tch;
            return result;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            var xi = 0;
            var yi = 0;
            var vc = CalcVisibleCount();
            // The same calculation as in measure, so both passes agree on the column count.
            CalcColumnsCountAndMinSize(vc, out int columns);
            var w = new double[columns];
            // The row count is rounded up, e.g. 5 visible children in 2 columns need 3 rows.
            var h = new double[(int)Math.Ceiling(vc / (double)columns)];

            foreach (UIElement child in InternalChildren)
            {
                if (child.Visibility == Visibility.Collapsed) continue;
                // A column is as wide as its widest child and a row as tall as its tallest, so
                // cells line up across the grid.
                if (w[xi] < child.DesiredSize.Width)
                    w[xi] = child.DesiredSize.Width;
                if (h[yi] < child.DesiredSize.Height)
                    h[yi] = child.DesiredSize.Height;
                if (xi < columns - 1)
                    xi++;
                else
                {
                    xi = 0;
                    yi++;
                }
            }

            var fw = w.Sum();

            // Spare width is shared equally, e.g. columns of 100 and 60 in a final width of 200
            // become 120 and 80. When space is short, nothing shrinks.
            if (fw < finalSize.Width)
            {
                var sz = (finalSize.Width - fw) / w.Length;
                for (var i = 0; i < w.Length; i++)
                {
                    w[i] += sz;
                }
            }

            var fh = h.Sum();

            // Spare height is shared over the rows in the same way as width.
            if (fh < finalSize.Height)
            {
                var sz = (finalSize.Height - fh) / h.Length;
                for (var i = 0; i < h.Length; i++)
                {
                    h[i] += sz;
                }
            }

            xi = 0;
            yi = 0;
            var tx = 0.0;
            var ty = 0.0;

            foreach (UIElement child in InternalChildren)
            {
                if (child.Visibility == Visibility.Collapsed) continue;
                // Each child fills its whole cell. Its position is the running total of the widths
                // and heights already placed.
                child.Arrange(new Rect(tx, ty, w[xi], h[yi]));
                if (xi < columns - 1)
                {
                    tx += w[xi];
                    xi++;
                }
                else
                {
                    tx = 0.0;
                    xi = 0;
                    ty += h[yi];
                    yi++;
                }
            }

            // Returns the grown totals, which can exceed finalSize when the content did not fit.
            return new Size(w.Sum(),h.Sum());
        }

        private int CalcVisibleCount()
        {
            var vc = 0;
            foreach (UIElement child in InternalChildren)
            {
                if(child.Visibility != Visibility.Collapsed)
                    vc++;
            }

            return vc;
        }

        /// <summary>
        /// Returns true when the minimal view is needed. For example, Columns 2, MinRows 2 and 5
        /// visible give true and MaxColumns columns. Otherwise it gives false and Columns.
        /// </summary>
        private bool CalcColumnsCountAndMinSize(int visibleCount, out int columnsCount)
        {
            columnsCount = Columns;

            var minview = false;
            if (visibleCount > Columns * MinRows)
            {
                minview = true;
                columnsCount = MaxColumns;
            }
            
            return minview;
        }
    }
}
