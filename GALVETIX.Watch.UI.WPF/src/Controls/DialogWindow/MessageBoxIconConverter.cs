/*
 * Turns a MessageBoxImage value into a WPF BitmapSource of the matching standard system icon. The
 * icon is drawn to a GDI+ bitmap and passed to WPF through a native bitmap handle. That handle is
 * then freed with the GDI DeleteObject call declared below, and each call builds a new image.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Data;
using System.Windows.Interop;
using System.Windows.Markup;
using MediaImaging = System.Windows.Media.Imaging;

namespace GALVETIX.Watch.UI.WPF.Controls.DialogWindow
{
    public class MessageBoxIconConverter : MarkupExtension, IValueConverter
    {
        /// <summary>
        /// Конвертировать
        /// </summary>
        [SuppressMessage("Microsoft.Portability", "CA1346:MakeOverloadsOptionalParametersBehave")]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is MessageBoxImage image))
                return null;

            Icon icon = null;
            // Several enum members share values, so Asterisk also covers Information, Hand covers
            // Error and Stop, and Exclamation covers Warning. None and any other value give no
            // icon.
            switch (image)
            {
                case MessageBoxImage.Asterisk:
                    icon = SystemIcons.Asterisk;
                    break;
                case MessageBoxImage.Hand:
                    icon = SystemIcons.Error;
                    break;
                case MessageBoxImage.Exclamation:
                    icon = SystemIcons.Exclamation;
                    break;
                case MessageBoxImage.Question:
                    icon = SystemIcons.Question;
                    break;
            }

            if (icon == null)
                return null;

            using (Bitmap bitmap = icon.ToBitmap())
            {
                // GetHbitmap allocates a GDI object that the caller must delete. The finally block
                // frees it even when creating the BitmapSource throws.
                IntPtr hBitmap = bitmap.GetHbitmap();
                try
                {
                    // Passes no palette, takes the whole bitmap and uses default sizing, so the
                    // image keeps the icon's native size.
                    return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty,
                        MediaImaging.BitmapSizeOptions.FromEmptyOptions());
                }
                finally
                {
                    DeleteObject(hBitmap);
                }
            }
        }

        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool DeleteObject(IntPtr hObject);

        [SuppressMessage("Microsoft.Portability", "CA1346:MakeOverloadsOptionalParametersBehave")]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
