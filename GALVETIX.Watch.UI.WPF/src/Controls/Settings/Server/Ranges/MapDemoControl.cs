/*
 * Draws a preview of how a range set colors a map: a background image, centered and cropped to the
 * control, with a fixed group of rectangles laid over it. Each rectangle carries a pseudo-random
 * value, and the bound RangeSetVm's GetColor turns that value into a half-transparent fill. The
 * control subscribes to the current RangeSetVm's PropertyChanged. Any change there, or a new
 * RangeSet, calls InvalidateVisual and leads to a new OnRender pass.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Collections.Generic;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Ranges.Vms;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Ranges
{
    internal class MapDemoControl : UserControl
    {
        #region DP

        /// <summary>
        /// Moves the subscription from the old view model to the new one, so a replaced set no
        /// longer causes redraws, then forces a redraw for the new value.
        /// </summary>
        public static readonly DependencyProperty RangeSetProperty = DependencyProperty.Register(
            nameof(RangeSet),
            typeof(RangeSetVm),
            typeof(MapDemoControl),
            new PropertyMetadata((o, args) =>
            {
                var parent = (MapDemoControl) o;
                if (args.OldValue is RangeSetVm oldRangeSetVm)
                    oldRangeSetVm.PropertyChanged -= parent.OnRangeItemChanged;
                if (args.NewValue is RangeSetVm rangeSetVm)
                    rangeSetVm.PropertyChanged += parent.OnRangeItemChanged;
                parent.OnRangeItemChanged(null, null);
            }));

        public RangeSetVm RangeSet
        {
            get { return (RangeSetVm) GetValue(RangeSetProperty); }
            set { SetValue(RangeSetProperty, value); }
        }

        #endregion

        private void OnRangeItemChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            InvalidateVisual();
        }

        /// <summary>
        /// Stays null if loading the image failed; OnRender then draws only the rectangles.
        /// </summary>
        private BitmapImage m_image;

        /// <summary>
        /// The constructor shifts these by (-503, -230), so the leftmost X of 503 becomes 0.
        /// </summary>
        private List<Rect> m_demoSource = new List<Rect>
        {
            new Rect(503, 276, 45, 49),
            new Rect(548, 249, 46, 50),
            new Rect(548, 299, 46, 49),
            new Rect(594, 254, 45, 40),
            new Rect(639, 276, 45, 49),
            new Rect(684, 249, 46, 50),
            new Rect(684, 299, 46, 49),
            new Rect(730, 254, 45, 40),
            new Rect(731, 322, 45, 49),
            new Rect(776, 295, 46, 50),
            new Rect(776, 345, 46, 49),
            new Rect(822, 300, 45, 40),
            new Rect(879, 312, 45, 49),
            new Rect(924, 285, 46, 50),
            new Rect(924, 335, 46, 49),
            new Rect(970, 290, 45, 40)
        };

        private List<(Rect Rect, double Value)> m_demoData;
        /// <summary>
        /// Horizontal extent of the shifted rectangles. The rightmost one starts at 970 - 503 = 467
        /// and is 45 wide, so the width is 512.
        /// </summary>
        private int m_dataWidth;

        public MapDemoControl()
        {
            try
            {
                m_image = new BitmapImage(
                    new Uri("pack://application:,,,/GALVETIX.Watch.UI.WPF;component/Resources/Images/MapDemoBackground.png"));
            }
            catch (Exception e)
            {
                GALVETIX.Logger.Settings.Logger.WriteLog(e);
            }

            // A fixed seed yields the same values on every construction, so the preview looks the
            // same each time it is opened.
            var random = new Random(666);
            var max = -20;
            var min = -130;
            m_demoData = new List<(Rect Rect, double Value)>(m_demoSource.Count);
            foreach (var rect in m_demoSource)
            {
                // NextDouble lies in [0, 1), so each value falls in [-130, -20); a draw of 0.5
                // gives -75.
                m_demoData.Add(new(new Rect(rect.X - 503, rect.Y - 230, rect.Width, rect.Height),
                    random.NextDouble() * (max - min) + min));
            }

            if (m_demoData.Any())
            {
                // Any() guards First() and Min(), which throw on an empty list.
                var lastElement = m_demoData.OrderByDescending(x => x.Rect.X).First();
                m_dataWidth = (int) (lastElement.Rect.X + lastElement.Rect.Width -
                                     m_demoData.Min(x => x.Rect.X));
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            var viewPortWidth = (int) ActualWidth;
            var viewPortHeight = (int) ActualHeight;

            if (m_image != null)
            {
                var dx = 0;
                var dy = 0;
                // Example: a 1200-pixel-wide image in an 800-wide control gives dx 200 and a crop
                // width of 800, keeping the middle part. A smaller image gets dx 0 and is drawn
                // whole from the top left.
                if (m_image.PixelWidth > viewPortWidth)
                    dx = (m_image.PixelWidth - viewPortWidth) / 2;
                if (m_image.PixelHeight > viewPortHeight)
                    dy = (m_image.PixelHeight - viewPortHeight) / 2;

                var cropWidth = Math.Min(m_image.PixelWidth, viewPortWidth);
                var cropHeight = Math.Min(m_image.PixelHeight, viewPortHeight);

                var croppedImage = new CroppedBitmap(m_image,
                    new Int32Rect(dx, dy, cropWidth, cropHeight));

                drawingContext.DrawImage(croppedImage, new Rect(0, 0, cropWidth, cropHeight));
            }

            var defaultColor = new SolidColorBrush(Colors.Red);
            // Centers the rectangle group horizontally: an 800-wide control and 512 of data give a
            // shift of 144. A narrower control makes the shift negative. Y is not shifted.
            var shiftX = (viewPortWidth - m_dataWidth) / 2;
            foreach (var item in m_demoData)
            {
                Brush brush = null;
                // Without a RangeSet, the opaque red default brush is used.
                if (RangeSet != null)
                {
                    var color = RangeSet.GetColor(item.Value);
                    // Color is a struct, so setting A to 127, about half opacity, changes only
                    // this copy and lets the background show through. Freezing makes the new brush
                    // read-only.
                    color.A = 127;                    
                    brush = new SolidColorBrush(color);
                    brush.Freeze();
                }
                
                var rextToDraw = new Rect(item.Rect.X + shiftX, item.Rect.Y, item.Rect.Width, item.Rect.Height);

                drawingContext.DrawRectangle(brush ?? defaultColor, null, rextToDraw);
            }
        }
    }
}
