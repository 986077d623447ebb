using System;
using Size = System.Drawing.Size;

namespace GALVETIX.Common.WPF.Helpers.ImageCreator
{
    /// <summary>
    /// Sizes of object images: SizeNN are the icon sizes of an icon set (NN pixels square); the
    /// map sizes ImageSizeNNN are tenths of a pixel (ImageSize565: 56.5, drawn 56 pixels square).
    /// </summary>
    public enum ImageSize
    {
        Size16,
        Size20,
        Size24,
        Size32,
        Size48,
        ImageSize200,
        ImageSize320,
        ImageSize565,
        ImageSize640
    }

    public static class ImageSizeExtensions
    {
        public static Size ToSize(this ImageSize imageSize)
        {
            double side;
            switch (imageSize)
            {
                case ImageSize.Size16: side = 16; break;
                case ImageSize.Size20: side = 20; break;
                case ImageSize.Size24: side = 24; break;
                case ImageSize.Size32: side = 32; break;
                case ImageSize.Size48: side = 48; break;
                case ImageSize.ImageSize200: side = 20; break;
                case ImageSize.ImageSize320: side = 32; break;
                case ImageSize.ImageSize565: side = 56.5; break;
                case ImageSize.ImageSize640: side = 64; break;
                default: throw new ArgumentOutOfRangeException(nameof(imageSize));
            }
            return new Size((int)side, (int)side);
        }
    }
}
