using System.Collections.Generic;

namespace GALVETIX.Common.WPF.Framework.UiResourceLoader
{
    /// <summary>
    /// The resource dictionaries (paths relative to the implementing assembly) that an assembly
    /// merges into the application resources, in load order.
    /// </summary>
    public interface IUiResources
    {
        IEnumerable<string> Enumerate();
    }
}
