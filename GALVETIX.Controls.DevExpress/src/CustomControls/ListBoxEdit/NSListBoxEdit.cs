/*
 * DevExpress list box editor that, when constructed, hands itself and its XAML resource list to
 * UiResourceLoader.InitDxControl.
 */
using GALVETIX.Common.WPF.Framework.UiResourceLoader;
using System.Windows;
using DevExpress.Xpf.Editors;

namespace GALVETIX.Controls.DevExpress.CustomControls.ListBoxEdit
{
    public class NSListBoxEdit : global::DevExpress.Xpf.Editors.ListBoxEdit
    {
        public NSListBoxEdit()
        {
            UiResourceLoader.InitDxControl(new UiResources(), this, new UiResourcesForNSListBoxEdit());
        }
    }
}
