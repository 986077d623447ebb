/*
 * Supplies the relative paths of the XAML resource dictionaries for this library's custom controls
 * to the UI resource loader. The first use of the type also sets the DevExpress application theme
 * name to "None" through the static constructor.
 */
using System.Collections.Generic;
using DevExpress.Xpf.Core;
using GALVETIX.Common.WPF.Framework.UiResourceLoader;

namespace GALVETIX.Controls.DevExpress
{
    public class UiResources : IUiResources, IDxResources
    {
        /// <summary>
        /// Runs once, before the first instance is created, so constructing an NSTextEdit sets this
        /// application-wide theme name.
        /// </summary>
        static UiResources()
        {
            ApplicationThemeHelper.ApplicationThemeName = "None";
        }

        /// <summary>
        /// Yields the paths lazily, in the order written.
        /// </summary>
        public IEnumerable<string> Enumerate()
        {
            yield return "CustomControls/HamburgerMenuControl/HamburgerMenuControlView.xaml";
            yield return "CustomControls/TextEdit/NSTextEdit.xaml";
            yield return "CustomControls/PasswordBoxEdit/NSPasswordBoxEdit.xaml";
            yield return "CustomControls/TabControl/NSTabControl.xaml";
            yield return "CustomControls/TabControl/NSTabControlLink.xaml";
            yield return "CustomControls/ProgressBar/NSProgressBar.xaml";
            yield return "CustomControls/DateTimeEdit/NSDateTimeEdit.xaml";
            yield return "CustomControls/ListBoxEdit/NSListBoxEdit.xaml";
        }
    }
}
