/*
 * Turns a themed icon into a bitmap sized for the display it appears on. A shared
 * ThemeResourceConverter resolves the first bound value to a DataTemplate, which is laid out in a
 * standalone ContentPresenter. The result is painted into a RenderTargetBitmap whose pixel size
 * follows the DPI of the visual found from the second bound value. The third value is only
 * counted, never read.
 */
using GALVETIX.Common.WPF;
using GALVETIX.Common.WPF.Controls;
using GALVETIX.Common.WPF.Controls.Converters;
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Common.WPF.Helpers;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.TextFormatting;

namespace GALVETIX.Watch.UI.WPF.Converters
{
    internal class IconToImageThemedConverter : MarkupExtension, IMultiValueConverter
    {
        /// <summary>
        /// One static instance serves every converter instance and only resolves the icon key in
        /// values[0].
        /// </summary>
        private static ThemeResourceConverter s_converter = new ThemeResourceConverter();

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values != null && values.Length == 3)
            {
                var dependencyObject = values[1] as DependencyObject;
                if(dependencyObject != null)
                {
                    var dataTemplate = s_converter.Convert(new Object[] { values[0] }, targetType, parameter, culture) as DataTemplate;                    
                    if(dataTemplate != null)
                    { 
                        var cp = new ContentPresenter()
                        {
                            ContentTemplate = dataTemplate
                        };

                        // Measuring with infinite space gives the template its natural size;
                        // arranging at that size fills RenderSize, which stays zero without a
                        // layout pass.
                        cp.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                        cp.Arrange(new Rect(cp.DesiredSize));

                        // Without a visual ancestor a 1:1 scale is used, which means 96 pixels per
                        // inch.
                        var dpiScale = VisualHelper.FindAncestor<Visual>(dependencyObject) is Visual v 
                            ? VisualTreeHelper.GetDpi(v) : new DpiScale(1, 1);

                        // Pixel size is layout size times DPI scale, truncated: a 16×16 icon at
                        // scale 1.5 gives a 24×24 bitmap at 144 pixels per inch.
                        var bitmap = new RenderTargetBitmap((int)(cp.RenderSize.Width * dpiScale.DpiScaleX), (int)(cp.RenderSize.Height * dpiScale.DpiScaleY),
                                dpiScale.PixelsPerInchX, dpiScale.PixelsPerInchY, PixelFormats.Pbgra32);


                        // The presenter is drawn through a VisualBrush onto a rectangle of its own
                        // size, placing its content at the bitmap's origin.
                        VisualBrush sourceBrush = new VisualBrush(cp);
                        DrawingVisual drawingVisual = new DrawingVisual();
                        DrawingContext drawingContext = drawingVisual.RenderOpen();
                        using (drawingContext)
                        {
                            drawingContext
                                .DrawRectangle(sourceBrush, null, new Rect(new Point(0,0), 
                                    new Point(cp.RenderSize.Width, cp.RenderSize.Height)));
                        }

                        bitmap.Render(drawingVisual);       

                        return bitmap;
                    }
                }
            }

            return Binding.DoNothing;
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public override Object ProvideValue(IServiceProvider serviceProvider) => this;
    }
}
