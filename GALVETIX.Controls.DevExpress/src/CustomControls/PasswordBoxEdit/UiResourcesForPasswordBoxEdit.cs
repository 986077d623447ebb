/*
 * Lists the single XAML resource dictionary path that NSPasswordBoxEdit passes to UiResourceLoader
 * when constructed.
 */
using System.Collections.Generic;
using GALVETIX.Common.WPF.Framework.UiResourceLoader;

namespace GALVETIX.Controls.DevExpress.CustomControls.PasswordBoxEdit
{
    public class UiResourcesForPasswordBoxEdit : IDxResources
    {
        public IEnumerable<string> Enumerate()
        {
            yield return
                @"/CustomControls/PasswordBoxEdit/NSPasswordBoxEditResources.xaml";
        }
    }
}
