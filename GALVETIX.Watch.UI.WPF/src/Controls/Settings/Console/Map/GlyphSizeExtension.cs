/*
 * Maps each GlyphSize member to its square pixel size, either as a WPF Size or as a plain int edge
 * length. The two switches share the same four cases and must stay in step: ToSize(s24) yields
 * 24×24 and ToInt(s24) yields 24, and any other value makes both throw.
 */
using System;
using System.Windows;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Console.Map
{
    public static class GlyphSizeExtension
    {
        /// <summary>
        /// Size is a struct, so ToSize returns copies and callers cannot change these cached values
        /// through the result.
        /// </summary>
        private static Size s_16 = new Size(16, 16);
        private static Size s_24 = new Size(24, 24);
        private static Size s_32 = new Size(32, 32);
        private static Size s_48 = new Size(48,48);
    

        /// <summary>
        /// Only the four named members map; an out-of-range value, such as an integer cast to
        /// GlyphSize, throws ArgumentOutOfRangeException.
        /// </summary>
        public static Size ToSize(this GlyphSize imgSize)
        {
            switch (imgSize)
            {
                case GlyphSize.s16: return s_16;
                case GlyphSize.s24: return s_24;
                case GlyphSize.s32: return s_32;
                case GlyphSize.s48: return s_48;
                default:
                    throw new ArgumentOutOfRangeException(nameof(imgSize), imgSize, null);
            }
        }

        /// <summary>
        /// Uses the same mapping as ToSize, so a new GlyphSize member needs a case in both methods.
        /// </summary>
        public static int ToInt(this GlyphSize glyphSize)
        {
            switch (glyphSize)
            {
                case GlyphSize.s16:
                    return 16;
                case GlyphSize.s24:
                    return 24;
                case GlyphSize.s32:
                    return 32;
                case GlyphSize.s48:
                    return 48;
                default:
                    throw new ArgumentOutOfRangeException(nameof(glyphSize), glyphSize, null);
            }
        }
        
    }
}
