/*
 * Shows a three-way dialog and maps each button to its own result: Ok to true, the Delete-bound
 * button to false, and Cancel to null. DiscardAllCancelMessageBoxControl only forwards its
 * bindings to MessageBoxControl. DiscardAllCancelMessageBox reuses one static window, recreating
 * it after each close because a closed WPF window cannot be reopened. Each ShowQuestion call puts
 * a new control into that window and binds the three commands. It then shows the window through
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
    public class DiscardAllCancelMessageBoxControl : MessageBoxControl
    {
        public DiscardAllCancelMessageBoxControl(
            BindingBase headerBinding, BindingBase messageBinding, MessageBoxWindowType type = MessageBoxWindowType.Information,
            Func<Task> onDeleteAction = null
            )
            : base(headerBinding, messageBinding, type, onDeleteAction) { }

    }

    public class DiscardAllCancelMessageBox: CustomWindow
    {
        static DiscardAllCancelMessageBox _instance;

        static DiscardAllCancelMessageBox Window
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DiscardAllCancelMessageBox() {
                        Width = 472,
                        Height = 243
                    };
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
            var control = new DiscardAllCancelMessageBoxControl(header, message, windowType);

            // Only Cancel sets this, which is what separates Cancel (null) from the Delete-bound
            // button, since both set DialogResult false.
            var shouldReturnNull = false;

            control.CancelCommand = CommandHelper.Instance.NewCmd(
                (object o) =>
                {
                    shouldReturnNull = true;
                    Window.DialogResult = false;
                }
            );

            control.OkCommand = CommandHelper.Instance.NewCmd((object o) => { Window.DialogResult = true;});

            // Gives false without touching the flag, so the caller sees false rather than null for
            // this choice.
            control.DeleteCommand = CommandHelper.Instance.NewCmd((object o) => { Window.DialogResult = false;});

            Window.Content = control;

            

            var result = MessageBoxCustomWindow.ShowDialog(owner, Window);

            // Example: Ok gives true, the Delete-bound button gives false, Cancel gives null.
            if (shouldReturnNull)
            {
                return null;
            }

            return result;

        }
    }
}
