/*
 * Supplies the single no-records tree style path to the resource loader.
 */
using System.Collections.Generic;
using GALVETIX.Common.WPF.Framework.UiResourceLoader;

namespace GALVETIX.Watch.UI.WPF.Controls.Xtree;

class XtreeResources : IDxResources
{
    public IEnumerable<string> Enumerate()
    {
        yield return @"Resources/Styles/Controls/XTree/NoRecordsControlTreeStyle.xaml";
    }
}
