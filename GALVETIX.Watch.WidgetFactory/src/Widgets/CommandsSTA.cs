/*
 * Exposes one shared command that copies its parameter to the clipboard as text. If the clipboard
 * call fails with ExternalException, the command logs it through Envr.Logger instead of throwing,
 * so Envr.Init must already have run.
 */
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Watch.UI.WPF.Helpers;

namespace GALVETIX.Watch.WidgetFactory.Widgets
{
    public static class CommandsSta
    {
        public static ICommand CopyToClipboardCommand { get; private set; }

        static CommandsSta()
        {
            CopyToClipboardCommand = CommandHelper.Instance.NewCmd(obj =>
            {
                try
                {
                    new SetClipboardHelper(DataFormats.Text, obj).Go();
                }
                catch (ExternalException ex)
                {
                    Envr.Logger.LogException(ex);
                }
            });
        }
    }
}
