using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace GALVETIX.Common.WPF.Helpers.ImageCreator
{
    /// <summary>
    /// Keeps the images of an icon set as files: Images\{icon set Guid}\{ImageSize}.png under the
    /// application folder.
    /// </summary>
    public class ImageHelper
    {
        private static readonly ImageHelper s_instance = new ImageHelper();

        public static ImageHelper Instance
        {
            get { return s_instance; }
        }

        /// <summary>
        /// The folder of the icon sets.
        /// </summary>
        public string ImagesFolder { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images");

        /// <summary>
        /// Writes the image as the file of that size in the icon set, replacing one that is there.
        /// </summary>
        public void CreateImageByImage(Bitmap image, ImageSize imageSize, Guid iconSetGuid)
        {
            string folder = Path.Combine(ImagesFolder, iconSetGuid.ToString("D"));
            Directory.CreateDirectory(folder);
            image.Save(Path.Combine(folder, imageSize + ".png"), ImageFormat.Png);
        }
    }
}
