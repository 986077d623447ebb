using System.Drawing;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace GALVETIX.Watch.UI.WPF.Converters
{
    /// <summary>
    /// Turns a Windows Forms icon into an image WPF can show (a window icon, an Image source).
    /// </summary>
    public static class IconExtensions
    {
        /// <summary>
        /// A bitmap of the icon at its own size; null for a null icon.
        /// </summary>
        public static ImageSource ToImageSource(this Icon icon)
        {
            if (icon == null)
                return null;

            var source = Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            // frozen, so windows on other threads can share it
            source.Freeze();
            return source;
        }
    }
}
