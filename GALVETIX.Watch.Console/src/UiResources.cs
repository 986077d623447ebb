/*
 * Lists the console's XAML resource files for the framework's resource loader and keeps the
 * generated string resources on the framework's current culture.
 */
using System;
using System.Collections.Generic;

using GALVETIX.Common.WPF.Framework.UiResourceLoader;

namespace GALVETIX.Watch.Console
{
public class UiResources : IUiResources
{
    /// <summary>
    /// Runs once, before the type is first used. The direct call applies the current culture
    /// without waiting for the first change event.
    /// </summary>
    static UiResources()
    {
        Common.Base.CultureChanged += Base_CultureChanged;
        Base_CultureChanged(null, EventArgs.Empty);
    }

    private static void Base_CultureChanged(object sender, EventArgs e)
    {
        Properties.Resources.Culture = Common.Base.CurrentCulture;
    }

    public IEnumerable<String> Enumerate()
    {
        yield return "AboutControlStyle.xaml";
        // desktop tabs
        yield return "Desktops/Desktops.xaml";

        yield return "Resources/Styles/HackCloseDesktopButton.xaml";
    }

}
}
