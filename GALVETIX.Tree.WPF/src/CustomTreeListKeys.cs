/*
 * Markup extension producing DevExpress theme keys typed by CustomTreeKeys.
 */
using DevExpress.Xpf.Utils.Themes;

namespace GALVETIX.Tree.WPF;

public class CustomTreeListKeys : ThemeKeyExtensionBase<CustomTreeKeys>
{
    public CustomTreeListKeys()
    {
    }
}
