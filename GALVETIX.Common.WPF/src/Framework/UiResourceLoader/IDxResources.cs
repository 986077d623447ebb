using System.Collections.Generic;

namespace GALVETIX.Common.WPF.Framework.UiResourceLoader
{
    /// <summary>
    /// The resource dictionaries (paths relative to the implementing assembly) that one control
    /// merges into its own resources, in load order.
    /// </summary>
    public interface IDxResources
    {
        IEnumerable<string> Enumerate();
    }
}
