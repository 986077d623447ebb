/*
 * Lays its children out in a single row or column and gives TextBlock children whatever space is
 * left over along that axis. During measuring, every other child is measured first with unlimited
 * room along the main axis. The remaining length is then split equally among the TextBlocks, which
 * are measured against that share. Arranging places the children one after another at their
 * desired sizes, and each child's alignment decides its cross-axis offset.
 */
using System.Windows;
using System.Windows.Controls;

namespace GALVETIX.Watch.UI.WPF.Controls
{
    public class SlipPanel : Panel
    {
        /// <summary>
        /// Registered without metadata, so the default is the enum's zero value,
        /// Orientation.Horizontal.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.Register("Orientation",
                typeof(Orientation),
                typeof(SlipPanel));

        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }
        protected override Size MeasureOverride(Size availableSize)
        {
            // Non-text children get unlimited room along the main axis, so they report their
            // natural length there.
            Size childSize;
            if (Orientation == Orientation.Horizontal)
                childSize = new Size(double.PositiveInfinity, availableSize.Height);
            else
                childSize = new Size(availableSize.Width, double.PositiveInfinity);
            // TextBlocks are only counted in this pass; they are measured later, once the space
            // left for them is known.
            int countTextBlock = 0;
            double size = 0;
            double maxSize = 0;
            for (int index = 0; index < InternalChildren.Count; ++index)
            {
                if (InternalChildren[index] is TextBlock)
                {
                    countTextBlock++;

                }
                else
                {
                    InternalChildren[index].Measure(childSize);
                    if (Orientation == Orientation.Horizontal)
                    {
                        size += InternalChildren[index].DesiredSize.Width;
                        if (maxSize < InternalChildren[index].DesiredSize.Height)
                            maxSize = InternalChildren[index].DesiredSize.Height;
                    }
                    else
                    {
                        size += InternalChildren[index].DesiredSize.Height;
                        if (maxSize < InternalChildren[index].DesiredSize.Width)
                            maxSize = InternalChildren[index].DesiredSize.Width;
                    }
                }
            }
            // Example, horizontal: available width 300, two buttons 50 and 70 wide and two
            // TextBlocks leave 180, so each TextBlock is offered 90 wide.
            double longTextLine;
            if (Orientation == Orientation.Horizontal)
            {
                longTextLine = availableSize.Width - size;
            }
            else
            {
                longTextLine = availableSize.Height - size;
            }
            // Clamped so that when the other children already overflow, TextBlocks are offered
            // zero rather than a negative length.
            if (longTextLine < 0)
                longTextLine = 0;
            // With no TextBlocks the division by zero yields infinity or NaN, but the result is
            // only used by TextBlock children, so nothing reads it.
            foreach (UIElement child in InternalChildren)
            {
                double height;
                double width;

                if (Orientation == Orientation.Horizontal)
                {
                    height = availableSize.Height;
                    width = longTextLine / countTextBlock;
                }
                else
                {
                    height = longTextLine / countTextBlock;
                    width = availableSize.Width;
                }
                if (child is TextBlock)
                {
                    // size keeps accumulating here, so after this loop it holds the main-axis
                    // length of all children together.
                    child.Measure(new Size(width, height));
                    if (Orientation == Orientation.Horizontal)
                    {
                        size += child.DesiredSize.Width;
                        if (maxSize < child.DesiredSize.Height)
                            maxSize = child.DesiredSize.Height;
                    }
                    else
                    {
                        size += child.DesiredSize.Height;
                        if (maxSize < child.DesiredSize.Width)
                            maxSize = child.DesiredSize.Width;
                    }
                }
            }
            // Main-axis total and cross-axis maximum are swapped into width and height to match
            // the orientation.
            if (Orientation == Orientation.Horizontal)
                return new Size(size, maxSize);
            return new Size(maxSize, size);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {

            // The largest cross-axis size is recomputed from desired sizes, so it includes the
            // TextBlocks measured in the second pass.
            double maxSize = 0;
            foreach (UIElement child in InternalChildren)
            {
                if (Orientation == Orientation.Horizontal)
                {
                    if (child.DesiredSize.Height > maxSize)
                        maxSize = child.DesiredSize.Height;
                }
                else
                {
                    if (child.DesiredSize.Width > maxSize)
                        maxSize = child.DesiredSize.Width;
                }
            }
            // x and y advance by each child's desired length, so children are placed end to end
            // without gaps.
            double x = 0;
            double y = 0;
            foreach (FrameworkElement child in InternalChildren)
            {
                double left;
                double top;
                if (Orientation == Orientation.Horizontal)
                {
                    left = x;
                    switch (child.VerticalAlignment)
                    {
                        case VerticalAlignment.Top: top = 0; break;
                        // Center uses the tallest child rather than finalSize, so a shorter child
                        // is centred within the row's content height.
                        case VerticalAlignment.Center: top = (maxSize - child.DesiredSize.Height) / 2; break;
                        // Bottom uses finalSize.Height, so the child is pinned to the panel's
                        // bottom edge even when the panel is taller than its content.
                        case VerticalAlignment.Bottom: top = finalSize.Height - child.DesiredSize.Height; break;
                        // Stretch is treated like Top; the child keeps its desired height and is
                        // not stretched.
                        case VerticalAlignment.Stretch: top = 0; break;
                        default: top = 0; break;
                    }
                }
                else
                {
                    top = y;
                    switch (child.HorizontalAlignment)
                    {
                        case HorizontalAlignment.Left: left = 0; break;
                        case HorizontalAlignment.Center: left = (maxSize - child.DesiredSize.Width) / 2; break;
                        case HorizontalAlignment.Right: left = finalSize.Width - child.DesiredSize.Width; break;
                        case HorizontalAlignment.Stretch: left = 0; break;
                        default: left = 0; break;
                    }
                }
                // Every child is arranged at exactly its desired size, so the alignment only
                // shifts the child and never resizes it.
                child.Arrange(new Rect(new Point(left, top), new Size(child.DesiredSize.Width, child.DesiredSize.Height)));
                if (Orientation == Orientation.Horizontal)
                    x += child.DesiredSize.Width;
                else
                    y += child.DesiredSize.Height;
            }
            // The reported size comes from the children's combined desired sizes, not from
            // finalSize.
            if (Orientation == Orientation.Horizontal)
                return new Size(x, maxSize);
            return new Size(maxSize, y);
        }
    }
}
