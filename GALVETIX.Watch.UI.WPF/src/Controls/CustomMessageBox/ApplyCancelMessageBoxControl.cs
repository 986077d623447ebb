/*
 * Shows a two-button question dialog and returns null when Cancel is chosen and true when the
 * Delete-bound button is chosen. ApplyCancelMessageBoxControl only forwards its bindings to
 * MessageBoxControl. ApplyCancelMessageBox keeps one lazily built window in a static field and
 * puts a new control into it on every ShowQuestion call. It then wires the commands and passes the
 * window to MessageBoxCustomWindow.ShowDialog. When the window closes, the field is cleared so the
 * next call builds a new window, because a closed WPF window cannot be shown again.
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
    public class ApplyCancelMessageBoxControl : MessageBoxControl
    {
        public ApplyCancelMessageBoxControl(
            BindingBase headerBinding, BindingBase messageBinding, MessageBoxWindowType type = MessageBoxWindowType.Information,
            Func<Task> onDeleteAction = null
            )
            : base(headerBinding, messageBinding, type, onDeleteAction) { }

    }

    public class ApplyCancelMessageBox: CustomWindow
    {
        static ApplyCancelMessageBox _instance;

        static ApplyCancelMessageBox Window
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ApplyCancelMessageBox() {
                        Width = 472,
                        Height = 243
                    };
                    // Declared as null first so the lambda can refer to itself and unsubscribe,
                    // leaving no handler on the window it discards.
                    EventHandler closed = null;
                    closed = new EventHandler(
                        (object sender, EventArgs args) =>
                        {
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
            var control = new ApplyCancelMessageBoxControl(header, message, windowType);

            // Only the Cancel command sets this, so Cancel can be reported as null instead of the
            // false it gives DialogResult.
            var shouldReturnNull = false;

            control.CancelCommand = CommandHelper.Instance.NewCmd(
                (object o) =>
                {
                    shouldReturnNull = true;
                    Window.DialogResult = false;
                }
            );

            // Setting DialogResult true is how WPF closes a window shown as a dialog, and
            // ShowDialog then reports true.
            control.DeleteCommand =
                CommandHelper.Instance.NewCmd((object o) => { Window.DialogResult = true;});

            Window.Content = control;

            

            var result = MessageBoxCustomWindow.ShowDialog(owner, Window);

            if (shouldReturnNull)
            {
                return null;
            }

            // Reached when Cancel did not run; the value is whatever ShowDialog reported.
            return result;

        }
    }
}
