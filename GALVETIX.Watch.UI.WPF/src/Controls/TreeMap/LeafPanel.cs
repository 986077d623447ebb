/*
 * Lays out a tree-map leaf as a top-left caption over a centre block, shrinking fonts and hiding
 * parts to fit the tile height. Measuring gathers the caption and every TextBlock reachable
 * through Panels in the centre. It starts each one at its attached MaxFontSize and lowers all of
 * them by 2 toward MinFontSize while the estimated height overflows. Heights come from a per-font
 * cache of a one-letter sample. The leftover height then sizes the centre's first Viewbox, and any
 * shortage collapses the caption or the centre; arranging stacks the caption above the centre.
 */
using DevExpress.Xpf.TreeMap;
using GALVETIX.Common.WPF.Helpers;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GALVETIX.Watch.UI.WPF.Controls.TreeMap
{
    class LeafPanel : Panel
    {
        /// <summary>
        /// The panel adds this caption to its own Children during measure, so it is supplied
        /// through this property rather than as a child.
        /// </summary>
        public static readonly DependencyProperty TopLeftTextBlockProperty =
            DependencyProperty.Register(nameof(TopLeftTextBlock), typeof(TextBlock), typeof(LeafPanel), new PropertyMetadata());

        /// <summary>
        /// Also added to Children during measure. Its TextBlocks, found through nested Panels, and
        /// its first Viewbox take part in the fitting.
        /// </summary>
        public static readonly DependencyProperty CenterContentProperty =
            DependencyProperty.Register(nameof(CenterContent), typeof(FrameworkElement), typeof(LeafPanel), new PropertyMetadata());
        /// <summary>
        /// Defaults to true. When true, the centre is hidden as soon as the whole text does not
        /// fit. When false, the caption is dropped first and the centre stays while its own height
        /// fits.
        /// </summary>
        public static readonly DependencyProperty HideFirstCenterProperty =
            DependencyProperty.Register(nameof(HideFirstCenter), typeof(bool), typeof(LeafPanel), new PropertyMetadata(true));



        /// <summary>
        /// Attached to each fitted TextBlock as the floor of the shrinking loop, default 11.
        /// </summary>
        public static readonly DependencyProperty MinFontSizeProperty =
            DependencyProperty.RegisterAttached("MinFontSize", typeof(double), typeof(LeafPanel), new FrameworkPropertyMetadata(11d));
        /// <summary>
        /// Attached starting size for each fitted TextBlock, default 35. Every measure pass resets
        /// the font to it before shrinking, so the result depends only on the current height.
        /// </summary>
        public static readonly DependencyProperty MaxFontSizeProperty =
            DependencyProperty.RegisterAttached("MaxFontSize", typeof(double), typeof(LeafPanel), new FrameworkPropertyMetadata(35d));


        public TextBlock TopLeftTextBlock
        {
            get => (TextBlock) GetValue(TopLeftTextBlockProperty);
            set => SetValue(TopLeftTextBlockProperty, value);
        }

        public FrameworkElement CenterContent
        {
            get => (FrameworkElement) GetValue(CenterContentProperty);
            set => SetValue(CenterContentProperty, value);
        }

        public bool HideFirstCenter
        {
            get => (bool) GetValue(HideFirstCenterProperty);
            set => SetValue(HideFirstCenterProperty, value);
        }

        public static void SetMinFontSize(TextBlock tb, double value)
        {
            tb.SetValue(MinFontSizeProperty, value);
        }

        public static double GetMinFontSize(TextBlock tb)
        {
            return (double)tb.GetValue(MinFontSizeProperty);
        }

        public static void SetMaxFontSize(TextBlock tb, double value)
        {
            tb.SetValue(MaxFontSizeProperty, value);
        }

        public static double GetMaxFontSize(TextBlock tb)
        {
            return (double)tb.GetValue(MaxFontSizeProperty);
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            // Adding here rather than on property change means a caption or centre set later still
            // joins the visual tree on the next measure.
            if (TopLeftTextBlock != null && !this.Children.Contains(TopLeftTextBlock))
                this.Children.Add(TopLeftTextBlock);

            if (CenterContent != null && !this.Children.Contains(CenterContent))
                this.Children.Add(CenterContent);

            // Reset to Visible on every pass, so a part hidden in a small tile reappears when the
            // tile grows.
            if (CenterContent != null)
                CenterContent.Visibility = Visibility.Visible;

            if (TopLeftTextBlock != null)
                TopLeftTextBlock.Visibility = Visibility.Visible;

            var textBlocks = new List<TextBlock>();
            double verticalMarginSum = 0d;
            if (TopLeftTextBlock != null)
            {
                textBlocks.Add(TopLeftTextBlock);
                // The vertical margins of the caption and of each TextBlock and Panel met in the
                // centre are summed once and added to every height estimate.
                verticalMarginSum += TopLeftTextBlock.Margin.Top + TopLeftTextBlock.Margin.Bottom;
            }

            if (CenterContent != null)
                textBlocks.AddRange(GetTextBlocks(CenterContent, ref verticalMarginSum));

            foreach (var textBlock in textBlocks)
                textBlock.FontSize = GetMaxFontSize(textBlock);

            double stTextBlockHeight = 0d;
            double totalHeight;
            do
            {
                totalHeight = verticalMarginSum;
                foreach (var textBlock in textBlocks)
                {
                    // Each TextBlock counts as one line of its font, so wrapped or multi-line text
                    // adds no extra height.
                    var (textBlockWidth, textBlockHeight) = GetCachedSize(new FontSpecs(textBlock, textBlock.FontSize));
                    totalHeight += textBlockHeight;
                    if (textBlock == TopLeftTextBlock)
                        stTextBlockHeight = textBlockHeight + TopLeftTextBlock.Margin.Top + TopLeftTextBlock.Margin.Bottom;
                }

                if (totalHeight > availableSize.Height)
                {
                    // All blocks shrink together and are then clamped to their own minimum. With
                    // the defaults 35 and 11, sizes run 35, 33 … 13, 11, which takes at most 12
                    // steps.
                    foreach (var textBlock in textBlocks)
                        textBlock.FontSize -= 2;

                    foreach (var textBlock in textBlocks)
                    {
                        if (textBlock.FontSize < GetMinFontSize(textBlock))
                            textBlock.FontSize = GetMinFontSize(textBlock);
                    }

                    // The loop stops once every block sits at its minimum, even if the text still
                    // overflows, and the hiding steps below deal with the rest.
                    bool shouldRepeat = false;
                    foreach (var textBlock in textBlocks)
                    {
                        if (textBlock.FontSize > GetMinFontSize(textBlock))
                        {
                            shouldRepeat = true;
                            break;
                        }
                    }

                    if (!shouldRepeat)
                        break;
                }
                else
                    break;
            }
            while (true);

            // The first Viewbox gets a stepped height from what the text leaves. For example, an
            // available 100 and a text total of 60 leave 40, which picks 32; anything under 24
            // collapses it.
            if (TryGetViewBox(CenterContent, out var viewBox))
            {
                viewBox.Visibility = Visibility.Visible;
                var remainingHeight = availableSize.Height - totalHeight;
                if (remainingHeight >= 48d)
                    viewBox.Height = 48d;
                else if (remainingHeight >= 32d)
                    viewBox.Height = 32d;
                else if (remainingHeight >= 24d)
                    viewBox.Height = 24d;
                else
                    viewBox.Visibility = Visibility.Collapsed;
            }
            // totalHeight includes the caption, so totalHeight minus stTextBlockHeight is the
            // centre alone. In this branch the centre goes as soon as everything does not fit, and
            // the caption goes only if even it alone does not fit.
            if (HideFirstCenter && CenterContent != null && TopLeftTextBlock != null)
            {
                if (availableSize.Height < totalHeight)
                    CenterContent.Visibility = Visibility.Collapsed;
                if (availableSize.Height < stTextBlockHeight)
                    TopLeftTextBlock.Visibility = Visibility.Collapsed;
            }
            else if (TopLeftTextBlock != null && CenterContent != null)
            {
                // The caption is dropped when the space left after the centre is below its height,
                // and the centre only when it alone does not fit. For example, available 50,
                // caption 20 and centre 40 hide the caption but keep the centre.
                if ((availableSize.Height - (totalHeight - stTextBlockHeight)) < stTextBlockHeight)
                    TopLeftTextBlock.Visibility = Visibility.Collapsed;
                if (availableSize.Height < (totalHeight - stTextBlockHeight))
                    CenterContent.Visibility = Visibility.Collapsed;
            }
            // The caption is measured only to its line height. The centre gets the rest, or the
            // full height when the caption is hidden.
            if (TopLeftTextBlock?.Visibility != Visibility.Collapsed)
            { TopLeftTextBlock?.Measure(new Size(availableSize.Width, stTextBlockHeight)); }
            if (CenterContent?.Visibility != Visibility.Collapsed)
            { CenterContent?.Measure(new Size(availableSize.Width, TopLeftTextBlock?.Visibility == Visibility.Collapsed ? availableSize.Height : availableSize.Height - stTextBlockHeight)); }
            // The desired size is the larger of the two parts in each direction, not their sum.
            double? width = TopLeftTextBlock?.DesiredSize.Width;
            double? height = TopLeftTextBlock?.DesiredSize.Height;
            if (CenterContent?.DesiredSize.Width > width)
                width = CenterContent?.DesiredSize.Width;
            if (CenterContent?.DesiredSize.Height > height)
                height = CenterContent?.DesiredSize.Height;
            return new Size(width ?? 0d, height ?? 0d);
        }

        /// <summary>
        /// Set once the style is placed or no such resource exists, so the visual-tree search stops
        /// after that.
        /// </summary>
        private bool m_childStyleHacked;
        protected override Size ArrangeOverride(Size finalSize)
        {
            if (!m_childStyleHacked)
            {
                // Storing the style on the first Canvas below the panel, keyed by its TargetType,
                // makes it the implicit style for that type inside the canvas. If no Canvas exists
                // yet, the flag stays false and the next arrange tries again.
                var hideBorderStyle = System.Windows.Application.Current.Resources["HideBorderStyle"] as Style;
                if (hideBorderStyle != null)
                {
                    var canvas = VisualHelper.FindChild<Canvas>(this);
                    if (canvas != null)
                    {
                        canvas.Resources[hideBorderStyle.TargetType] = hideBorderStyle;
                        m_childStyleHacked = true;
                    }
                }
                else
                    m_childStyleHacked = true;
            }

            var offset = new Point(0, 0);
            var finalRemainingSize = finalSize;
            // The caption sits at the origin at its desired size. The centre starts just below it
            // and gets the remaining height, clamped to 0 when the caption is taller than the
            // tile.
            if (TopLeftTextBlock != null)
            {
                TopLeftTextBlock.Arrange(new Rect(offset, TopLeftTextBlock.DesiredSize));
                var remainingHeight = finalRemainingSize.Height - TopLeftTextBlock.DesiredSize.Height;
                if (remainingHeight < 0d)
                    remainingHeight = 0d;
                finalRemainingSize = new Size(finalRemainingSize.Width, remainingHeight);
                offset = new Point(0, TopLeftTextBlock.DesiredSize.Height);
            }
            CenterContent?.Arrange(new Rect(offset, finalRemainingSize));

            return finalSize;
        }

        /// <summary>
        /// Recurses only through Panels, collecting TextBlocks and adding the vertical margins of
        /// each Panel and TextBlock. Any other element, such as a Viewbox or Border, is not
        /// entered.
        /// </summary>
        private List<TextBlock> GetTextBlocks(UIElement uiElement, ref double verticalMarginSum)
        {
            var textBlocks = new List<TextBlock>();

            if (uiElement is TextBlock textBlock)
            {
                textBlocks.Add(textBlock);
                verticalMarginSum += textBlock.Margin.Top + textBlock.Margin.Bottom;
            }
            else if (uiElement is Panel panel)
            {
                verticalMarginSum += panel.Margin.Top + panel.Margin.Bottom;
                foreach (UIElement child in panel.Children)
                    textBlocks.AddRange(GetTextBlocks(child, ref verticalMarginSum));
            }

            return textBlocks;
        }

        /// <summary>
        /// Depth-first search through Panels for the first Viewbox. A null element or a non-panel
        /// wrapper ends that branch with false.
        /// </summary>
        private bool TryGetViewBox(UIElement element, out Viewbox viewBox)
        {
            if (element is Viewbox directViewbox)
            {
                viewBox = directViewbox;
                return true;
            }

            if (element is Panel panel)
            {
                foreach (UIElement child in panel.Children)
                {
                    if (TryGetViewBox(child, out var childViewbox))
                    {
                        viewBox = childViewbox;
                        return true;
                    }
                }
            }

            viewBox = null;
            return false;
        }

        /// <summary>
        /// Keyed by font combination and never cleared, so each combination is measured once per
        /// panel.
        /// </summary>
        private Dictionary<FontSpecs, (double width, double height)> m_cache = new();
        private (double width, double height) GetCachedSize(FontSpecs fontSpecs)
        {
            if (m_cache.TryGetValue(fontSpecs, out var size))
                return size;
            // A single letter measured in unbounded space, whose height stands in for one line of
            // this font.
            var measureTb = new TextBlock()
            {
                Text = "A",
                FontFamily = fontSpecs.FontFamily,
                FontSize = fontSpecs.FontSize,
                FontStyle = fontSpecs.FontStyle,
                FontStretch = fontSpecs.FontStretch,
                FontWeight = fontSpecs.FontWeight
            };
            measureTb.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
            measureTb.Arrange(new Rect(measureTb.DesiredSize));
            m_cache[fontSpecs] = (measureTb.ActualWidth, measureTb.ActualHeight);
            return (measureTb.ActualWidth, measureTb.ActualHeight);
        }

        /// <summary>
        /// Cache key with value equality over family, size, style, stretch and weight, hashed with
        /// a 397 multiplier so equal specs share a bucket.
        /// </summary>
        private struct FontSpecs : IEquatable<FontSpecs>
        {
            public FontFamily FontFamily;
            public double FontSize;
            public FontStyle FontStyle;
            public FontStretch FontStretch;
            public FontWeight FontWeight;

            public FontSpecs(TextBlock src, double fontSize)
            {
                FontFamily = src.FontFamily;
                FontSize = fontSize;
                FontStyle = src.FontStyle;
                FontStretch = src.FontStretch;
                FontWeight = src.FontWeight;
            }

            public bool Equals(FontSpecs other)
            {
                return Equals(FontFamily, other.FontFamily) && FontSize.Equals(other.FontSize) && FontStyle.Equals(other.FontStyle) && FontStretch.Equals(other.FontStretch) && FontWeight.Equals(other.FontWeight);
            }

            public override bool Equals(object obj)
            {
                return obj is FontSpecs other && Equals(other);
            }

            public override int GetHashCode()
            {
                unchecked
                {
                    var hashCode = (FontFamily != null ? FontFamily.GetHashCode() : 0);
                    hashCode = (hashCode * 397) ^ FontSize.GetHashCode();
                    hashCode = (hashCode * 397) ^ FontStyle.GetHashCode();
                    hashCode = (hashCode * 397) ^ FontStretch.GetHashCode();
                    hashCode = (hashCode * 397) ^ FontWeight.GetHashCode();
                    return hashCode;
                }
            }
        }
    }
}
