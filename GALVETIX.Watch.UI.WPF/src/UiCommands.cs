/*
 * Static set of routed UI commands, each a MyRoutedUICommand built once with a resource text, a
 * name and UiCommands as its owner type. Three live in private static fields behind getters and
 * three in auto-property initializers. Both forms return the same instance on every read, so
 * handlers and bindings all refer to one object per command.
 */
namespace GALVETIX.Watch.UI.WPF
{
    using GALVETIX.Common.WPF.Framework;

    public static class UiCommands
    {
        /// <summary>
        /// The display texts are read from Properties.Resources once, when the class initializes,
        /// and are kept from then on.
        /// </summary>
        private static readonly MyRoutedUICommand s_hideCommand = new MyRoutedUICommand(Properties.Resources.txtHide, "HideCommand", typeof(UiCommands));
        private static readonly MyRoutedUICommand s_deleteCommand = new MyRoutedUICommand(Properties.Resources.txtDelete, "DeleteCommand", typeof(UiCommands));
        private static readonly MyRoutedUICommand s_clickCommand = new MyRoutedUICommand(Properties.Resources.txtClick, "ClickCommand", typeof(UiCommands));

        /// <summary>
        /// Open filter
        /// </summary>
        public static MyRoutedUICommand FilterCommand { get; } = new MyRoutedUICommand(Properties.Resources.Filter, "FilterCommand", typeof(UiCommands));

        public static MyRoutedUICommand HideCommand
        {
            get
            {
                return s_hideCommand;
            }
        }

        /// <summary>
        /// Move
        /// </summary>
        public static MyRoutedUICommand MoveCommand { get; } = new MyRoutedUICommand(Properties.Resources.txtMove, "MoveCommand", typeof(UiCommands));

        public static MyRoutedUICommand DeleteCommand
        {
            get
            {
                return s_deleteCommand;
            }
        }

        /// <summary>
        /// Close panel
        /// </summary>
        public static MyRoutedUICommand CloseCommand { get; } = new MyRoutedUICommand(Properties.Resources.txt_Close, "CloseCommand", typeof(UiCommands));

        public static MyRoutedUICommand ClickCommand
        {
            get
            {
                return s_clickCommand;
            }
        }
    }
}
