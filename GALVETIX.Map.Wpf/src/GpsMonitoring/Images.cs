/*
 * Supplies toolbar icons as WPF Image controls, picking the dark or light bitmap from the global
 * theme at the moment each getter runs, plus helpers that turn GDI images into WPF image sources.
 * Icon bitmaps load once from pack URIs in static initializers, so every Image returned shares the
 * same BitmapImage instance. LoadImage builds those bitmaps with an optional decode size, while
 * ImageSourceForBitmap and ConvertToBitmapImage convert System.Drawing images through an HBITMAP
 * handle and through a PNG stream.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using GALVETIX.Common.Annotations;
using GALVETIX.Common.WPF.Framework.Theming;
using Image = System.Windows.Controls.Image;

namespace GALVETIX.Map.Wpf.GpsMonitoring
{
    /// <summary>
    /// Themed toolbar icons loaded from pack resources in the GALVETIX.Map.Wpf assembly.
    /// </summary>
    public class Images
    {
       
        /// <summary>
        /// Pack URIs name resources compiled into the GALVETIX.Map.Wpf assembly; a path resolves
        /// only if the file is included there as a resource.
        /// </summary>
        const string C_ALARM16_2_IMAGE_PATH = "pack://application:,,,/GALVETIX.Map.Wpf;component/Images/alarm16_1.png";
        const string C_POINT_IMAGE_PATH = "pack://application:,,,/GALVETIX.Map.Wpf;component/Images/add_point.png";
        const string C_ATTENTION_IMAGE_PATH = "pack://application:,,,/GALVETIX.Map.Wpf;component/Images/add_attention.png";
        const string C_POLICE_IMAGE_PATH = "pack://application:,,,/GALVETIX.Map.Wpf;component/Images/add_police.png";
        const string C_AMBULANCE_IMAGE_PATH = "pack://application:,,,/GALVETIX.Map.Wpf;component/Images/add_ambulance.png";
        const string C_FIRE_IMAGE_PATH = "pack://application:,,,/GALVETIX.Map.Wpf;component/Images/add_fire_department.png";
        const string C_HOUSE_IMAGE_PATH = "pack://application:,,,/GALVETIX.Map.Wpf;component/Images/add_house.png";
        const string C_CAMERA_IMAGE_PATH = "pack://application:,,,/GALVETIX.Map.Wpf;component/Images/add_camera.png";

        const string C_DELETE_DARK_IMAGE_PATH = "pack://application:,,,/GALVETIX.Map.Wpf;component/Images/Dark/delete.png";
        const string C_DELETE_LIGHT_IMAGE_PATH = "pack://application:,,,/GALVETIX.Map.Wpf;component/Images/Light/delete.png";
        const string C_HOME_DARK_IMAGE_PATH = "pack://application:,,,/GALVETIX.Map.Wpf;component/Images/Dark/default_view.png";
        const string C_HOME_LIGHT_IMAGE_PATH = "pack://application:,,,/GALVETIX.Map.Wpf;component/Images/Light/default_view.png";
        const string C_ADD_DARK_IMAGE_PATH = "pack://application:,,,/GALVETIX.Map.Wpf;component/Images/Dark/Add.png";
        const string C_ADD_LIGHT_IMAGE_PATH = "pack://application:,,,/GALVETIX.Map.Wpf;component/Images/LIGHT/Add.png";
        /// <summary>
        /// Both place paths point to the same file, so the theme does not change that icon.
        /// </summary>
        const string C_PLACE_DARK_IMAGE_PATH = "pack://application:,,,/GALVETIX.Map.Wpf;component/Images/address.png";
        const string C_PLACE_LIGHT_IMAGE_PATH = "pack://application:,,,/GALVETIX.Map.Wpf;component/Images/address.png";
        const string C_PATH_MAP_WHITE_IMAGE_PATH = "pack://application:,,,/GALVETIX.Map.Wpf;component/Images/path_map_white.png";


        static Dictionary<string, ImageSource> s_cachedImages = new Dictionary<string, ImageSource>();

        /// <summary>
        /// Loaded in declaration order the first time the class is used; the Get methods hand out
        /// these shared instances instead of loading again.
        /// </summary>
        static BitmapImage s_alaram16_2Image = LoadImage(C_ALARM16_2_IMAGE_PATH);
        static BitmapImage s_deleteDarkImage = LoadImage(C_DELETE_DARK_IMAGE_PATH);
        static BitmapImage s_deleteLightImage = LoadImage(C_DELETE_LIGHT_IMAGE_PATH);
        static BitmapImage s_homeLightImage = LoadImage(C_HOME_LIGHT_IMAGE_PATH);
        /// <summary>
        /// Only the Add icons are decoded at 24x24 pixels; the rest keep their native pixel size.
        /// </summary>
        static BitmapImage s_addLightImage = LoadImage(C_ADD_LIGHT_IMAGE_PATH, 24, 24);
        static BitmapImage s_placeLightImage = LoadImage(C_PLACE_LIGHT_IMAGE_PATH);

        static BitmapImage s_homeDarkImage = LoadImage(C_HOME_DARK_IMAGE_PATH);
        static BitmapImage s_addDarkImage = LoadImage(C_ADD_DARK_IMAGE_PATH, 24, 24);
        static BitmapImage s_placeDarkImage = LoadImage(C_PLACE_DARK_IMAGE_PATH);
        static BitmapImage s_pathMapWhiteImage = LoadImage(C_PATH_MAP_WHITE_IMAGE_PATH);
        
        /// <summary>
        /// Releases the GDI handle that Bitmap.GetHbitmap creates.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        public static ImageSource ImageSourceForBitmap(Bitmap bmp)
        {
            if (bmp == null) return null;
            // GetHbitmap allocates a new GDI bitmap on each call; the finally block deletes it
            // even when conversion throws, otherwise every call would leak a GDI handle.
            IntPtr hBitmap = bmp.GetHbitmap();
            try
            {
                // Int32Rect.Empty takes the whole bitmap, and empty size options keep its original
                // dimensions.
                return System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, System.Windows.Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            }
            finally
            {
                DeleteObject(hBitmap);
            }
        }

        [NotNull]
        public static Image GetHome()
        {
            var image = new Image();
            // The theme is read only here, so an Image already handed out keeps its old source
            // after a theme switch.
            if (GlobalThemeHelper.Instance.SelectedThemeType == ThemeType.Dark)
            {
                image.Source = s_homeDarkImage;
            }
            else
            {
                image.Source = s_homeLightImage;
            }

            // Display size is fixed at 24x24 for home, add and delete, and at 20x20 for place,
            // independent of the bitmap's decoded size.
            image.Height = 24;
            image.Width = 24;

            return image;
        }

        [NotNull]
        public static Image GetAdd()
        {
            var image = new Image();
            if (GlobalThemeHelper.Instance.SelectedThemeType == ThemeType.Dark)
            {
                image.Source = s_addDarkImage;
            }
            else
            {
                image.Source = s_addLightImage;
            }
            image.Height = 24;
            image.Width = 24;

            return image;
        }

        [NotNull]
        public static Image GetDelete()
        {
            var image = new Image();
            if (GlobalThemeHelper.Instance.SelectedThemeType == ThemeType.Dark)
            {
                image.Source = s_deleteDarkImage;
            }
            else
            {
                image.Source = s_deleteLightImage;
            }

            image.Height = 24;
            image.Width = 24;

            return image;
        }

        [NotNull]
        public static Image GetPlace()
        {
            var image = new Image();
            if (GlobalThemeHelper.Instance.SelectedThemeType == ThemeType.Dark)
            {
                image.Source = s_placeDarkImage;
            }
            else
            {
                image.Source = s_placeLightImage;
            }

            image.Height = 20;
            image.Width = 20;

            return image;
        }

        /// <summary>
        /// The same shared bitmap is returned for both themes.
        /// </summary>
        [NotNull]
        public static BitmapImage GetPathMapWhiteImage()
        {
            return s_pathMapWhiteImage;
        }
        
        /// <summary> Загрузить изображение по определённому пути </summary>
        /// <param name="uriString"> Путь </param>
        /// <param name="width"> Ширина </param>
        /// <param name="height"> Высота </param>
        public static BitmapImage LoadImage(string uriString, int? width = null, int? height = null)
        {
            Uri uri = new Uri(uriString);
            BitmapImage bitmap = new BitmapImage();
            // Settings made between BeginInit and EndInit take effect together; the decode size
            // must be set in this window.
            bitmap.BeginInit();
            bitmap.UriSource = uri;
            // Each decode dimension is applied only when given; WPF keeps the aspect ratio when
            // just one of them is set, e.g. height 24 alone scales the width proportionally.
            if (height != null)
                bitmap.DecodePixelHeight = height.Value;
            if (width != null)
                bitmap.DecodePixelWidth = width.Value;
            bitmap.EndInit();
            return bitmap;
        }

        /// <summary> Конвертировать Image в BitmapImage </summary>
        /// <param name="image"> Image </param>
        /// <param name="width"> Ширина </param>
        /// <param name="height"> Высота </param>
        public static BitmapImage ConvertToBitmapImage([NotNull] System.Drawing.Image image, int? width = null, int? height = null)
        {
            using (var ms = new MemoryStream())
            {
                image.Save(ms, ImageFormat.Png);
                // Save leaves the position at the end of the stream; rewinding lets the decoder
                // read from the first byte.
                ms.Position = 0;

                BitmapImage bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                // OnLoad makes EndInit read the whole stream at once, which is required because
                // the MemoryStream is disposed when the using block ends.
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;

                if (height.HasValue)
                    bitmapImage.DecodePixelHeight = height.Value;

                if (width.HasValue)
                    bitmapImage.DecodePixelWidth = width.Value;
          
                bitmapImage.StreamSource = ms;
                bitmapImage.EndInit();
                // Freezing makes the bitmap read-only and usable from threads other than the one
                // that created it.
                bitmapImage.Freeze();
                return bitmapImage;
            }
        }
    }
}
