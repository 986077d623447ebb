/*
 * Lists the single XAML resource dictionary path for the text editor, returned lazily through
 * yield.
 */
using System.Collections.Generic;
using GALVETIX.Common.WPF.Framework.UiResourceLoader;

namespace GALVETIX.Controls.DevExpress.CustomControls.TextEdit
{
    public class UiResourcesForTextEdit : IDxResources
    {
        public IEnumerable<string> Enumerate()
        {
            yield return
                @"/CustomControls/TextEdit/NSTextEditResources.xaml";
        }
    }
}
