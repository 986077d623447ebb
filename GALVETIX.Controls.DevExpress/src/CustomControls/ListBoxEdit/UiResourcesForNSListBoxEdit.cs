/*
 * Lists the single XAML resource path for NSListBoxEdit. The $ prefix has no placeholders, so the
 * path is a fixed string.
 */
using System.Collections.Generic;
using System.Windows;
using GALVETIX.Common.WPF.Framework.UiResourceLoader;
using DevExpress.Xpf.Editors;

namespace GALVETIX.Controls.DevExpress.CustomControls.ListBoxEdit
{
    public class UiResourcesForNSListBoxEdit : IDxResources
    {
        public IEnumerable<string> Enumerate()
        {
            yield return
                $@"/CustomControls/ListBoxEdit/NSListBoxEdit.xaml";
        }
    }
}
