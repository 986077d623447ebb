/*
 * DXTabItem subtype whose static constructor points its default style key at its own type, so WPF
 * looks up a style keyed by NSTabControlLink instead of the DXTabItem style.
 */
using DevExpress.Xpf.Core;
using System.Windows;

namespace GALVETIX.Controls.DevExpress.CustomControls.TabControl
{
    /// <inheritdoc />
    /// <summary>
    /// 注意：不要随意修改同NSDxTabControl和NSTabControlLink一起使用的NSDxTabItem1模板中的TabContentControl项
    /// </summary>
    public class NSTabControlLink : DXTabItem
    {
        #region Ctor

        static NSTabControlLink()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NSTabControlLink),
                new FrameworkPropertyMetadata(typeof(NSTabControlLink)));
        }

        #endregion
    }
}
