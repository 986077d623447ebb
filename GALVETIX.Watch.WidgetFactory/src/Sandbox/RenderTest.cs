/*
 * Renders a fresh copy of the control held in FE off-screen, draws that image over this control
 * and writes it to test.png on every render pass. GetContent builds the copy and GetBitmap lays it
 * out and rasterizes it.
 */
using GALVETIX.Watch.UI.WPF.Controls.MonitoringObjectControl;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace GALVETIX.Watch.WidgetFactory.Sandbox
{
	public class RenderTest : Control
	{
		public static readonly DependencyProperty FEProperty = DependencyProperty.Register(nameof(FE), typeof(MonitoringObjectControl), typeof(RenderTest), new PropertyMetadata());
		/// <summary>
		/// Must be set before rendering, since GetContent reads its Width, Content and DataContext.
		/// </summary>
		public MonitoringObjectControl FE
		{
			get { return (MonitoringObjectControl)GetValue(FEProperty); }
			set { SetValue(FEProperty, value); }
		}

		protected override void OnRender(DrawingContext drawingContext)
		{
			var dpi= new DpiScale(96,96);
			var bitmap =  GetBitmap(dpi);
			drawingContext.DrawImage(bitmap, new Rect(0, 0, Width, Height));
			// FileMode.Create overwrites the file in the current working directory on each render.
			saveCroppedBitmap(bitmap, "test.png");
		}
		
		protected FrameworkElement GetContent()
		{
			var b = FE.Width;
			var el = new MonitoringObjectControl
			{
				Content = FE.Content,
				DataContext = FE.DataContext,
				Background = Brushes.White,
				BorderSize = b,
				ShowPushpin = true
			};
			el.Width = b;
			// Extra height leaves room for the pushpin, e.g. width 100 and PinSize 20 give 120.
			el.Height = b + el.PinSize;
			return el;

		}
		private CroppedBitmap GetBitmap(DpiScale dpi)
		{
			var control = GetContent();
			// The copy is in no visual tree, so it needs its own measure and arrange pass to get a
			// nonzero ActualWidth.
			control.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
			control.Arrange(new Rect(0, 0, control.DesiredSize.Width, control.DesiredSize.Height));

			int width = (int)control.ActualWidth;
			int height = (int)(control.ActualHeight);

			RenderTargetBitmap bitmap = new RenderTargetBitmap(width, height, dpi.DpiScaleX, dpi.DpiScaleY, PixelFormats.Default);
			bitmap.Render(control);

			return new CroppedBitmap(bitmap, new Int32Rect(0, 0, width, height));
		}

		private void saveCroppedBitmap(CroppedBitmap image, string path)
		{
			using (var fs = new FileStream(path, FileMode.Create))
			{
				var encoder = new PngBitmapEncoder ();
				encoder.Frames.Add(BitmapFrame.Create(image));
				encoder.Save(fs);
			}
		}
	}
}
