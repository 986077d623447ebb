/*
 * DevExpress tab control that, when constructed, passes itself and its XAML resource list to
 * UiResourceLoader.InitDxControl.
 */
using DevExpress.Xpf.Core;
using System.Windows;
using GALVETIX.Common.WPF.Framework.UiResourceLoader;
using GALVETIX.Controls;

namespace GALVETIX.Controls.DevExpress.CustomControls.TabControl
{
    public class NSTabControl : DXTabControl
    {
        #region Ctor

        public NSTabControl()
        {
            UiResourceLoader.InitDxControl(new UiResources(), this, new UiResourcesForTabControl());
        }
        #endregion

    }
}
