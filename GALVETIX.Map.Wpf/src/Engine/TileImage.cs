/*
 * Keeps one map tile's encoded image bytes and decodes them into a frozen WPF bitmap only when
 * asked. updateImage stores incoming bytes and readFromFile loads them from the tile's file on
 * disk. Both drop the cached bitmap, so GetImage decodes the new bytes on its next call. GetImage
 * works under the base class locker and returns nothing if that locker is already held. If reading
 * the file throws, the exception text is rendered as a PNG and stored as the tile's image.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Reflection;
using System.Windows;
using GALVETIX.Map.Common.Tiles;
using GALVETIX.Time;

namespace GALVETIX.Map.Wpf.Engine
{
        /// <summary>
        /// Представляет собой класс, позволяющий работать с изображением Тайла карты
        /// </summary>
        public class TileImage : TileImageBase
        {
                /// <summary>
                /// Decoded form of m_internalImageData, built by the first GetImage call and reused
                /// until disposeInternalImage clears it.
                /// </summary>
                private BitmapSource m_internalImageDataBitmap = null;
                /// <summary>
                /// Encoded image bytes: bytes passed to updateImage, the file's contents, or a
                /// generated error PNG; null means no image.
                /// </summary>
                private byte[] m_internalImageData = null;

                /// <summary>
                /// Both axes default to 96 dpi and the static constructor replaces them with the
                /// system values. CreateImagePngFromString uses these values for its render target.
                /// </summary>
                protected static int m_dpiX = 96;
                protected static int m_dpiY = 96;

                /// <summary>
                /// DpiX and Dpi are non-public static properties of SystemParameters, so they are
                /// read by reflection; X comes from DpiX and Y from Dpi.
                /// </summary>
                static TileImage()
                {
                        PropertyInfo propXinfo = typeof(SystemParameters).GetProperty("DpiX",
                                                                                      BindingFlags.NonPublic |
                                                                                      BindingFlags.Static);

                        PropertyInfo propYinfo = typeof(SystemParameters).GetProperty("Dpi",
                                                                                      BindingFlags.NonPublic |
                                                                                      BindingFlags.Static);

                        m_dpiX = (int)propXinfo.GetValue(null, null);
                        m_dpiY = (int)propYinfo.GetValue(null, null);
                }

                internal TileImage(TileParametersBase parameters)
                        : base(parameters)
                {
                }

                /// <summary>
                /// Returns null when there are no bytes, because GetBitmapImage returns null for
                /// null or empty data.
                /// </summary>
                internal BitmapSource GetImage()
                {
                        // If another caller holds the locker, this returns null at once instead of
                        // waiting, so callers must handle null even when the tile has data.
                        if (m_locker.IsLocked)
                                return null;

                        using (var latch = m_locker.Lock())
                        {
                                if (m_internalImageDataBitmap == null)
                                {
                                        m_internalImageDataBitmap = GetBitmapImage(m_internalImageData);
                                }

                                return m_internalImageDataBitmap;
                        }
                }

                /// <summary>
                /// Runs the base createImage on a new thread with the bytes, so this call returns
                /// before that work finishes; the thread is never joined.
                /// </summary>
                protected override void createImage(byte[] bytes)
                {
                        var thread = new System.Threading.Thread(base.createImage);
                        thread.Start(bytes);
                }

                protected override void updateImage(byte[] bytes)
                {
                        updateImage(this, bytes);
                }

                /// <summary>
                /// IsLoading is cleared before the empty check. Null or empty bytes therefore end
                /// loading but keep the previous image and any earlier exception.
                /// </summary>
                static void updateImage(TileImage tile, byte[] bytes)
                {
                        try
                        {


                                tile.IsLoading = false;
                                if (bytes == null || bytes.Length == 0)
                                        return;

                                // disposeInternalImage nulls the data field, so the new bytes must
                                // be assigned after it. Because the cached bitmap is dropped too,
                                // the next GetImage decodes them.
                                tile.ResetException();
                                disposeInternalImage(tile);
                                tile.m_internalImageData = bytes;
                        }
                        catch (Exception exception)
                        {
                                tile.SetException(exception);
                        }
                }

                protected override void readFromFile()
                {
                        readFromFile(this);
                }

                static void readFromFile(TileImage tile)
                {
                        if (!File.Exists(tile.FullFileName))
                            tile.m_internalImageData = null;

                        // If reading the bytes or the write time throws, the exception is recorded
                        // and its message is rendered as the tile image.
                        try
                        {
                                disposeInternalImage(tile);
                                tile.m_internalImageData = GetImageData(tile.FullFileName);
                                tile.LastWriteTime = File.GetLastWriteTime(tile.FullFileName);
                        }
                        catch (Exception ex)
                        {
                                tile.SetException(ex);
                                createImageFromString(tile, ex.Message);
                        }
                }

                public static BitmapImage GetBitmapImage(byte[] imageData)
                {
                        if (imageData == null || imageData.Length < 1)
                                return null;

                        BitmapImage bitmapImage = new BitmapImage();

                        using (MemoryStream stream = new MemoryStream(imageData))
                        {
                                bitmapImage.BeginInit();
                                // OnLoad makes EndInit read the whole stream, so the MemoryStream
                                // can be disposed when the using block ends. Freeze makes the
                                // bitmap read-only so it can be used from other threads.
                                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                                bitmapImage.StreamSource = stream;
                                bitmapImage.EndInit();
                                bitmapImage.Freeze();
                        }

                        return bitmapImage;
                }

                public static BitmapImage GetBitmapImage(string fileName)
                {
                        if (!File.Exists(fileName))
                                return null;

                        BitmapImage bitmapImage = new BitmapImage();

                        bitmapImage.BeginInit();
                        // fileName must be an absolute path, because new Uri rejects a relative
                        // one; OnLoad reads the file fully during EndInit.
                        bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                        bitmapImage.UriSource = new Uri(fileName);
                        bitmapImage.EndInit();
                        bitmapImage.Freeze();

                        return bitmapImage;
                }

                /// <summary>
                /// Returns null for a missing file; errors thrown by File.ReadAllBytes reach the
                /// caller.
                /// </summary>
                public static byte[] GetImageData(string fileName)
                {
                        if (!File.Exists(fileName))
                                return null;

                        return File.ReadAllBytes(fileName);
                }



                /// <summary>
                /// If rendering throws, the exception is stored and the tile is left with no bytes,
                /// because disposeInternalImage has already cleared them.
                /// </summary>
                static void createImageFromString(TileImage tile, string text)
                {
                        try
                        {
                                disposeInternalImage(tile);
                                tile.m_internalImageData = CreateImagePngFromString(text);
                        }
                        catch (Exception exception)
                        {
                                tile.SetException(exception);
                        }
                }





                /// <summary>
                /// Draws the text in red at size 8, offset 2 DIPs from the top-left corner, onto a
                /// 256 x 256 pixel Pbgra32 target at the system DPI, then encodes it as PNG. The
                /// text is not wrapped, so anything past the edge is cut off. At 96 dpi the target
                /// spans 256 DIPs per side; at 120 dpi it spans 256 × 96 / 120 = 204.8 DIPs, so the
                /// same text fills more of the tile.
                /// </summary>
                public static Byte[] CreateImagePngFromString(string text)
                {
                        FormattedText formattedText = new FormattedText(text,
                                                                        System.Globalization.CultureInfo.CurrentCulture,
                                                                        FlowDirection.LeftToRight,
                                                                        new Typeface(SystemFonts.MessageFontFamily,
                                                                                     FontStyles.Normal, FontWeights.Normal,
                                                                                     new FontStretch()), 8,
                                                                        Brushes.Red);

                        //create image
                        var visualDrawing = new DrawingVisual();

                        // The drawing context must be closed before Render, so that the recorded
                        // text is part of the visual.
                        DrawingContext dr = visualDrawing.RenderOpen();
                        dr.DrawText(formattedText, new Point(2, 2));
                        dr.Close();

                        //create png bitmap
                        var renderTargetBitmap = new RenderTargetBitmap(256, 256, m_dpiX, m_dpiY,
                                                                        PixelFormats.Pbgra32);
                        renderTargetBitmap.Render(visualDrawing);
                        renderTargetBitmap.Freeze();

                        BitmapEncoder pngEncoder = new PngBitmapEncoder();
                        pngEncoder.Frames.Add(BitmapFrame.Create(renderTargetBitmap));

                        byte[] imageData = null;

                        using (var ms = new MemoryStream())
                        {
                                pngEncoder.Save(ms);
                                imageData = ms.ToArray();
                        }
                        return imageData;
                }



                /// <summary>
                /// Drops the byte array and the cached BitmapSource in m_internalImageDataBitmap,
                /// so the next GetImage call decodes the new data.
                /// </summary>
                static void disposeInternalImage(TileImage tile)
                {
                        // практически всегда вызывается для того, чтобы автоматически обнулить саму переменную.
                        tile.m_internalImageData = null;
                        tile.m_internalImageDataBitmap = null;
                }
        }
}
