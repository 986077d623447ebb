using DevExpress.Xpf.Utils.Themes;

namespace GALVETIX.Common.WPF.Framework.Theming
{
    /// <summary>
    /// A theme resource key: a member of ThemeKeys, whose name is the key in the theme.
    /// </summary>
    public class ThemeKeyExtension : ThemeKeyExtensionBase<ThemeKeys>
    {
    }
}
