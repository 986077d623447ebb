/*
 * Lists the single XAML resource dictionary path that NSTabControl passes to UiResourceLoader when
 * constructed.
 */
using System.Collections.Generic;
using GALVETIX.Common.WPF.Framework.UiResourceLoader;

namespace GALVETIX.Controls.DevExpress.CustomControls.TabControl
{
    public class UiResourcesForTabControl : IDxResources
    {
        public IEnumerable<string> Enumerate()
        {
            //注意：同NSDXTabControl和NSTabControlLink一起使用的NSDXTabItem1模板中的TabContentControl元素不要改动
            yield return
                @"/CustomControls/TabControl/NSTabControlResources.xaml";
        }
    }
}
