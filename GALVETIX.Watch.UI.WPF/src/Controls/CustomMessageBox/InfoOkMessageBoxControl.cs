/*
 * Shows an information dialog with Ok, Cancel and Delete-bound buttons and turns the choice into a
 * nullable bool. InfoOkMessageBoxControl has two constructors that forward to MessageBoxControl:
 * one takes the message as a binding and the other as a plain string. InfoOkMessageBox keeps one
 * window of 472 by 243 in a static field, created on demand and cleared when it closes. Its two
 * ShowQuestion overloads differ only in the message type. Each builds a new control, wires the
 * same three commands and shows the window through MessageBoxCustomWindow.ShowDialog.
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
    public class InfoOkMessageBoxControl : MessageBoxControl
    {
        public InfoOkMessageBoxControl(
            BindingBase headerBinding, BindingBase messageBinding, MessageBoxWindowType type = MessageBoxWindowType.Information,
            Func<Task> onDeleteAction = null
            )
            : base(headerBinding, messageBinding, type, onDeleteAction) { }

        /// <summary>
        /// Passes the plain string through to the base constructor's string overload, so the caller
        /// does not have to wrap the text in a Binding.
        /// </summary>
        public InfoOkMessageBoxControl(
            BindingBase headerBinding, string message, MessageBoxWindowType type = MessageBoxWindowType.Information,
            Func<Task> onDeleteAction = null
        )
            : base(headerBinding, message, type, onDeleteAction) { }
    }

    public class InfoOkMessageBox : CustomWindow
    {
        static InfoOkMessageBox _instance;

        static InfoOkMessageBox Window
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new InfoOkMessageBox() {
                        Width = 472,
                        Height = 243
                    };
                    // The handler unsubscribes itself and resets the field, so the next
                    // ShowQuestion builds a new window instead of reusing a closed one.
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
            var control = new InfoOkMessageBoxControl(header, message, windowType);

            // Needed because Cancel and the Delete-bound command both set DialogResult false; only
            // this flag tells them apart.
            var shouldReturnNull = false;

            control.CancelCommand = CommandHelper.Instance.NewCmd(
                (object o) =>
                {
                    shouldReturnNull = true;
                    Window.DialogResult = false;
                }
            );

            // Ok yields true; the Delete-bound command below yields false; Cancel yields null
            // through the flag.
            control.OkCommand = CommandHelper.Instance.NewCmd((object o) => { Window.DialogResult = true;});

            control.DeleteCommand = CommandHelper.Instance.NewCmd((object o) => { Window.DialogResult = false;});

            Window.Content = control;

            

            // The flag is read after this call returns, so it reflects a command that ran while
            // the dialog was open.
            var result = MessageBoxCustomWindow.ShowDialog(owner, Window);

            if (shouldReturnNull)
            {
                return null;
            }

            return result;

        }

        /// <summary>
        /// Same flow as the binding overload; only the message is given as plain text.
        /// </summary>
        public static bool? ShowQuestion(System.Windows.Window owner, BindingBase header, string message,
            MessageBoxWindowType windowType)
        {
            var control = new InfoOkMessageBoxControl(header, message, windowType);

            var shouldReturnNull = false;

            control.CancelCommand = CommandHelper.Instance.NewCmd(
                (object o) =>
                {
                    shouldReturnNull = true;
                    Window.DialogResult = false;
                }
            );

            control.OkCommand = CommandHelper.Instance.NewCmd((object o) => { Window.DialogResult = true;});

            control.DeleteCommand = CommandHelper.Instance.NewCmd((object o) => { Window.DialogResult = false;});

            Window.Content = control;

            

            // Same mapping as the other overload: Ok gives true, the Delete-bound button gives
            // false, and Cancel gives null.
            var result = MessageBoxCustomWindow.ShowDialog(owner, Window);

            if (shouldReturnNull)
            {
                return null;
            }

            return result;

        }
    }
}
