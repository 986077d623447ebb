using System.Collections.Generic;
using GALVETIX.Common.WPF.Framework.UiResourceLoader;

namespace GALVETIX.Controls
{
    /// <summary>
    /// Resource dictionaries of the controls; the controls are built in code, CustomWindow takes its style from here.
    /// </summary>
    public class UiResources : IUiResources
    {
        public IEnumerable<string> Enumerate()
        {
            yield return "Themes/CustomWindow.xaml";
        }
    }
}
