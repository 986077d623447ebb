namespace GALVETIX.Common.WPF.Framework.Theming
{
    /// <summary>
    /// Kind of a registered colour theme; a theme is found by its kind.
    /// </summary>
    public enum ThemeType
    {
        Light,
        Dark,
        Classic,
        Colored,
        LightTheme,
        DarkTheme
    }
}
