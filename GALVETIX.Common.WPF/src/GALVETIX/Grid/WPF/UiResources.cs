using System.Collections.Generic;
using System.Globalization;
using GALVETIX.Common.WPF.Framework.UiResourceLoader;

namespace GALVETIX.Grid.WPF
{
    /// <summary>
    /// Resource dictionaries of the grid, and the culture the grids format their cells in.
    /// </summary>
    public class UiResources : IUiResources
    {
        /// <summary>
        /// The culture the grids made from now on format their cells in.
        /// </summary>
        public static CultureInfo Culture { get; private set; } = CultureInfo.CurrentCulture;

        public static void SetCulture(CultureInfo culture)
        {
            Culture = culture;
        }

        /// <summary>
        /// The grid is styled by its view and the callers' dictionaries; it needs none of its own.
        /// </summary>
        public IEnumerable<string> Enumerate()
        {
            yield break;
        }
    }
}
