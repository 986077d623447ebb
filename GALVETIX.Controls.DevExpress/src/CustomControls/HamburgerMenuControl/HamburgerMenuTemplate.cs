/*
 * Lists the menu template choices; None is the first member.
 */
using System.Windows;
using System.Windows.Controls;

namespace GALVETIX.Controls.DevExpress.CustomControls.HamburgerMenuControl;

public enum HamburgerMenuTemplate
{
    None,
    QuickCommands,
    CallDestination
}
