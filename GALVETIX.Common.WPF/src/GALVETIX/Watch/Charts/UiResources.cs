using System.Collections.Generic;
using System.Globalization;
using GALVETIX.Common.WPF.Framework.UiResourceLoader;

namespace GALVETIX.Watch.Charts
{
    /// <summary>
    /// Resource dictionaries of the charts, and the culture the charts format their values in.
    /// </summary>
    public class UiResources : IUiResources
    {
        public UiResources(CultureInfo culture)
        {
            Culture = culture;
        }

        /// <summary>
        /// The culture the charts format values in, set when the charts' resources are loaded.
        /// </summary>
        public static CultureInfo Culture { get; private set; } = CultureInfo.CurrentCulture;

        public IEnumerable<string> Enumerate()
        {
            yield break;
        }
    }
}
