/*
 * Lists, as relative paths, the XAML resource dictionaries the tree control needs, for a resource
 * loader to merge.
 */
using System.Collections.Generic;
using GALVETIX.Common.WPF.Framework.UiResourceLoader;

namespace GALVETIX.Tree.WPF;

public class UiResources : IUiResources, IDxResources
{
    public IEnumerable<string> Enumerate()
    {
        yield return "Resources/Icons.xaml";
        yield return "Styles/Static/CheckBox.xaml";
        yield return "Styles/Static/TextBlock.xaml";
        yield return "Styles/Static/Button.xaml";
        yield return "Styles/Static/Combobox.xaml";
        yield return "Styles/Static/ExpandButton.xaml";
        yield return "Styles/Static/RowControl.xaml";
        yield return "Styles/Static/FirstColumnTemplate.xaml";

        yield return "XTreeControlStyle.xaml";
    }

    /// <summary>
    /// The explicit IDxResources implementation yields no paths, so callers asking through that
    /// interface get an empty sequence.
    /// </summary>
    IEnumerable<string> IDxResources.Enumerate()
    {
        yield break;
    }
}
