/*
 * Exposes one shared routed command that RecursiveNodeCheckingBehaviour binds on its element to
 * react to check toggles.
 */
using GALVETIX.Common.WPF.Framework;

namespace GALVETIX.Tree.WPF.Utils
{
    public static class Commands
    {
        #region IsCheckedChangedCommand

        public static MyRoutedUICommand IsCheckedChangedCommand { get; } = new MyRoutedUICommand(
            "IsCheckedChanged",
            "IsCheckedChangedCommand",
            typeof(Commands)
        );

        #endregion
    }
}
