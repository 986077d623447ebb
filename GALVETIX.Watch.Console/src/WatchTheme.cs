/*
 * Theme that loads its resource dictionaries by copying every entry into the target dictionary,
 * freezing freezable values along the way.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Markup;
using GALVETIX.Common.WPF;
using GALVETIX.Common.WPF.Framework.Theming;

namespace GALVETIX.Watch.Console
{
public class WatchTheme : Theme
{

    public WatchTheme(ThemeType themeType, string colorsUri, string iconsUri, bool isDefault) : base(themeType, colorsUri, iconsUri, isDefault)
    { }

    public WatchTheme(ThemeType themeType, string colorsUri, bool isDefault) : base(themeType, colorsUri, isDefault)
    { }

    public WatchTheme(ThemeType themeType, bool isDefault, params string[] uris) : base(themeType, isDefault, uris)
    { }

    public WatchTheme(ThemeType themeType, string colorsUri, List<string> icons, bool isDefault) : base(themeType, colorsUri, icons, isDefault)
    { }

    /// <summary>
    /// Each URI is loaded as its own dictionary, and its entries are copied into resources in URI
    /// order. Frozen objects become read-only and can be shared across threads, while the two
    /// footer entries stay unfrozen so they can still be modified.
    /// </summary>
    protected override void OnInitialize(bool isInitialized, List<string> uris, ResourceDictionary resources)
    {
        foreach (var uri in uris)
        {
            var rd = new ResourceDictionary();
            rd.Source = new Uri(uri, UriKind.RelativeOrAbsolute);
            foreach (DictionaryEntry entry in rd)
            {
                if (entry.Key as string != "FOOTER_Foreground" && entry.Key as string != "FOOTER_Icon")
                {
                    var freezable = entry.Value as System.Windows.Freezable;
                    if (freezable != null && freezable.CanFreeze)
                        freezable.Freeze();
                }
                resources.Add(entry.Key, entry.Value);
            }
        }
    }

}
}
