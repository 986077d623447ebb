/*
 * A TextBlock behavior that turns on word-ellipsis trimming and shows the full Text as a tooltip
 * only while the text does not fit. Fit is judged by measuring the text with a FormattedText built
 * from the TextBlock's font settings and comparing it with the space inside the padding. The check
 * runs once on the first Loaded, then on every SizeChanged.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using System.Windows.Media;

namespace GALVETIX.CompositeConsole.FrameworkPart.TabSelector
{
    /// <summary>
    /// Обработчик всплывающей подсказки для TextBlock
    /// </summary>
    internal sealed class TextBlockAutoTooltip : Behavior<TextBlock>
    {
        protected override void OnAttached()
        { 
            base.OnAttached();
            AssociatedObject.TextTrimming = TextTrimming.WordEllipsis;
            AssociatedObject.Loaded += this.AssociatedObject_Loaded;
        }

        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            // The null args are fine because SizeChanged reads only the sender.
            SizeChanged(AssociatedObject, null);

            // Only the first Loaded attaches SizeChanged, so later Loaded events add no duplicate
            // handler.
            AssociatedObject.Loaded -= this.AssociatedObject_Loaded;
            AssociatedObject.SizeChanged += SizeChanged;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.SizeChanged -= SizeChanged;
        }

        private static void SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (sender is TextBlock textBlock)
            {
                var isTrimmed = IsTextTrimmed(textBlock);
                // Setting null removes the tooltip once the text fits again.
                ToolTipService.SetToolTip(textBlock, isTrimmed ? textBlock.Text : null);
            }
        }

        private static bool IsTextTrimmed(TextBlock textBlock) => IsTextTrimmed(textBlock, textBlock.Text);

        private static bool IsTextTrimmed(TextBlock textBlock, string text)
        {
            if (textBlock.FontFamily == null || text == null) return false;
            
            var formattedText = new FormattedText(
                text,
                System.Globalization.CultureInfo.CurrentCulture,
                textBlock.FlowDirection,
                new Typeface(textBlock.FontFamily, textBlock.FontStyle, textBlock.FontWeight,
                    textBlock.FontStretch),
                textBlock.FontSize,
                textBlock.Foreground,
                new NumberSubstitution(
                    NumberSubstitution.GetCultureSource(textBlock),
                    NumberSubstitution.GetCultureOverride(textBlock),
                    NumberSubstitution.GetSubstitution(textBlock)),
                TextOptions.GetTextFormattingMode(textBlock),
                GetPhysicalPixelSize(textBlock).Height
            );

            var width = textBlock.ActualWidth - textBlock.Padding.Left - textBlock.Padding.Right;
            var height = textBlock.ActualHeight - textBlock.Padding.Top - textBlock.Padding.Bottom;

            // With wrapping, capping the width makes overflow show up in the height test. With
            // NoWrap, the width test catches it.
            if (textBlock.TextWrapping != TextWrapping.NoWrap)
            {
                formattedText.MaxTextWidth = width;
            }

            // Flooring plus the tolerance ignores sub-pixel excess. For example, a measured width
            // of 100.6 against 100 available floors to 100, a difference of 0, so the text counts
            // as not trimmed.
            return System.Math.Floor(formattedText.Height) - height > 0.0001 ||
                System.Math.Floor(formattedText.Width) - width > 0.0001;
        }

        private static Size GetPhysicalPixelSize(FrameworkElement self)
        {
            // M11 and M22 are the horizontal and vertical scale factors from device units. The
            // height is passed to FormattedText as its pixels-per-DIP argument.
            var matrix = PresentationSource.FromVisual(self)
                .CompositionTarget
                .TransformFromDevice;

            var height = matrix.M22;
            var width = matrix.M11;

            return new Size(width, height);
        }
    }
}
