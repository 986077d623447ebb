using System.Collections.Generic;
using GALVETIX.Common.WPF.Framework.UiResourceLoader;

namespace GALVETIX.Controls
{
    /// <summary>
    /// Resource dictionaries of the controls; the controls are built in code and need none.
    /// </summary>
    public class UiResources : IUiResources
    {
        public IEnumerable<string> Enumerate()
        {
            yield break;
        }
    }
}
