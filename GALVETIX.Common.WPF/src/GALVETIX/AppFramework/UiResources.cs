using System.Collections.Generic;
using GALVETIX.Common.WPF.Framework.UiResourceLoader;

namespace GALVETIX.AppFramework
{
    /// <summary>
    /// Resource dictionaries of the application framework; its controls are built in code and need
    /// none.
    /// </summary>
    public class UiResources : IUiResources
    {
        public IEnumerable<string> Enumerate()
        {
            yield break;
        }
    }
}
