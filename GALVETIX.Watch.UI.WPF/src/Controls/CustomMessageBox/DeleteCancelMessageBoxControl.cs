/*
 * Shows a Delete/Cancel question dialog with three possible results: null for Cancel, true for
 * Delete, and otherwise whatever ShowDialog returns. DeleteCancelMessageBoxControl passes its
 * header, message, type and optional delete action straight to MessageBoxControl.
 * DeleteCancelMessageBox holds one window in a static field, created on first use at 472 by 243
 * and dropped when it closes. Every ShowQuestion call builds a fresh control, sets it as the
 * window's content and wires Cancel and Delete, then hands the window to
 * MessageBoxCustomWindow.ShowDialog.
 */
using GALVETIX.Controls;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using GALVETIX.Common.WPF.Framework.Commands;

namespace GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox
{
    public class DeleteCancelMessageBoxControl : MessageBoxControl
    {
        public DeleteCancelMessageBoxControl(
            BindingBase headerBinding, BindingBase messageBinding, MessageBoxWindowType type = MessageBoxWindowType.Information,
            Func<Task> onDeleteAction = null
            )
            : base(headerBinding, messageBinding, type, onDeleteAction) { }

    }

    public class DeleteCancelMessageBox: CustomWindow
    {
        static DeleteCancelMessageBox _instance;

        static DeleteCancelMessageBox Window
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DeleteCancelMessageBox() {
                        Width = 472,
                        Height = 243
                    };
                    EventHandler closed = null;
                    closed = new EventHandler(
                        (object sender, EventArgs args) =>
                        {
                            // Unsubscribing before clearing the field means the closed window
                            // keeps no reference back to this handler.
                            _instance.Closed -= closed;
                            _instance = null;

                        }
                    );

                    _instance.Closed += closed;
                }

                return _instance;
            }
        }

        public static bool? ShowQuestion(System.Windows.Window owner, BindingBase header, BindingBase message,
            MessageBoxWindowType windowType)
        {
            var control = new DeleteCancelMessageBoxControl(header, message, windowType);

            // Captured by the Cancel lambda and read only after ShowDialog returns.
            var shouldReturnNull = false;

            control.CancelCommand = CommandHelper.Instance.NewCmd(
                (object o) =>
                {
                    shouldReturnNull = true;
                    // Cancel also sets DialogResult, so on its own the dialog would report false;
                    // the flag turns that into null.
                    Window.DialogResult = false;
                }
            );

            control.DeleteCommand =
                CommandHelper.Instance.NewCmd((object o) => { Window.DialogResult = true;});

            Window.Content = control;

            

            var result = MessageBoxCustomWindow.ShowDialog(owner, Window);

            if (shouldReturnNull)
            {
                return null;
            }

            return result;

        }
    }
}
