/*
 * Contract for a performance monitor that draws its debug readout at a given point and returns the
 * rectangle that readout took up.
 */
using System.Windows;
using System.Windows.Media;

namespace GALVETIX.Map.Wpf.Engine
{
        public interface IRenderPerfMon
        {
                /// <summary>
                /// Возвратить размер и начертание перфомчика
                /// </summary>
                Rect DrawDebug(DrawingContext dc, Point point, Brush background, Brush foreground, Typeface font, double dpi);
        }

}
