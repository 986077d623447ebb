using System.Collections.Generic;
using GALVETIX.Common.WPF.Framework.UiResourceLoader;

namespace GALVETIX.Common.WPF
{
    /// <summary>
    /// Resource dictionaries of the WPF base merged at start-up; the colour themes are merged by
    /// GlobalThemeHelper instead.
    /// </summary>
    public class UiResources : IUiResources
    {
        public IEnumerable<string> Enumerate()
        {
            yield break;
        }
    }
}
