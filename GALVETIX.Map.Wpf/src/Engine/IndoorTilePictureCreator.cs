/*
 * Stitches a folder of square PNG tiles into one bitmap. Tiles are read from <folder of
 * imagePath>\<zoom>\<column>\<row>.png, where the column count is the number of subfolders and the
 * row count is the number of files in the first subfolder. Each tile is resized to a square of the
 * chosen size and drawn at (column × size, row × size). One overload takes the tile size directly,
 * logs any exception and returns null; the other derives the tile size from the requested
 * dimensions and lets exceptions propagate.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;

namespace GALVETIX.Map.Wpf.Engine
{
    public static class IndoorTilePictureCreator
    {
        /// <summary>
        /// Сшивка тайлов в одну картинку
        /// </summary>
        public static Image GetFullPicture(int pictureZoom, int sizeH, int sizeW, string imagePath, int tileSize)
        {
            try
            {
                
                var fullImagePath = Path.GetDirectoryName(imagePath) + '\\' + pictureZoom;
                var numberh = Directory.GetFiles(Directory.GetDirectories(fullImagePath)[0]).Length;
                var numberw = Directory.GetDirectories(fullImagePath).Length;
                // For example, 4 column folders with 3 files each and tileSize 256 give a 1024 ×
                // 768 bitmap.
                var wid = numberw * tileSize;
                var hei = numberh * tileSize;
                var pic = new Bitmap(wid, hei);
                var g = Graphics.FromImage(pic);
                for (var i = 0; i < numberw; i++)
                {
                    for (var j = 0; j < numberh; j++)
                    {
                        using (var img = Image.FromFile(Path.Combine(fullImagePath, i.ToString(CultureInfo.InvariantCulture), j.ToString(CultureInfo.InvariantCulture) + ".png")))
                        {
                            using (var bitmap = new Bitmap(img, tileSize, tileSize))
                            {
                                g.DrawImage(bitmap, new PointF(i * tileSize, j * tileSize));
                                img.Dispose();
                                bitmap.Dispose();
                            }
                        }
                    }
                }
                return pic;
            }
            catch (Exception e)
            {
                GALVETIX.Logger.Settings.Logger.WriteLog(e);
            }
            return null;
        }

        /// <summary>
        /// Сшивка тайлов в одну картинку
        /// </summary>
        public static Image GetFullPicture(double maxZoom, int sizeH, int sizeW, string imagePath)
        {
            // A comma decimal separator becomes a period, so 2.5 maps to the folder "2.5" under
            // any culture.
            var directoryName = maxZoom.ToString(CultureInfo.CurrentCulture).Replace(",", ".");

            var fullImagePath = Path.GetDirectoryName(imagePath) + '\\' + directoryName ;

            var numberHeight = Directory.GetFiles(Directory.GetDirectories(fullImagePath)[0]).Length;
            var numberWidth = Directory.GetDirectories(fullImagePath).Length;

            int tileSize;
            // With no requested size, tiles are fitted within 7000 pixels per side and capped at
            // 256. For example, 40 rows and 20 columns give min(175, 350) = 175, a 3500 × 7000
            // bitmap.
            if (sizeH == 0 && sizeW == 0)
            {
                if (Math.Min(7000 / numberHeight, 7000 / numberWidth) > 256)
                    tileSize = 256;
                else
                    tileSize = Math.Min(7000 / numberHeight, 7000 / numberWidth);
            }
            else if(Math.Max(sizeH / numberHeight, sizeW / numberWidth) > 256)
            {
                tileSize = 256;
            }
            else
            {
                // Integer division, and the larger quotient wins. For example, 1000 / 10 = 100 and
                // 600 / 4 = 150 give 150, so one side can exceed its requested size.
                tileSize = Math.Max(sizeH / numberHeight, sizeW / numberWidth);
            }

            var pic = new Bitmap(numberWidth * tileSize, numberHeight * tileSize,
                System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            var g = Graphics.FromImage(pic);
            // Starts from a fully transparent 32-bit ARGB canvas, so transparent tile pixels stay
            // transparent in the result.
            g.Clear(Color.Transparent);
            for (var i = 0; i < numberWidth; i++)
            {
                for (var j = 0; j < numberHeight; j++)
                {
                    using (var img = Image.FromFile(Path.Combine(fullImagePath, i.ToString(CultureInfo.InvariantCulture), j.ToString(CultureInfo.InvariantCulture) + ".png")))
                    {
                        using (var bitmap = new Bitmap(img, tileSize, tileSize))
                        {
                            img.Dispose();
                            g.DrawImage(bitmap, new PointF(i * tileSize, j * tileSize));
                        }
                    }
                }
            }
            return pic;
        }
    }
}
