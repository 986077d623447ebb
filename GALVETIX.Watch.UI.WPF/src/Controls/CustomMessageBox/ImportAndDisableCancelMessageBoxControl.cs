/*
 * Shows an import dialog without blocking the caller and returns, as an awaited bool, whether its
 * Delete-bound button was chosen. ImportAndDisableCancelControl forwards its bindings to
 * MessageBoxControl. ImportAndDisableCancelMessageBox keeps one MessageBoxCustomWindow in a static
 * field and clears it when that window closes. Each call formats the message from a format string
 * and a count, and wires Ok and Cancel to simply close the hosting window. It wires Delete to set
 * a flag before closing. It then passes the window to MessageBoxCustomWindow.Activate and awaits a
 * semaphore that the window's Closed event releases.
 */
using GALVETIX.Controls;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using GALVETIX.Common.WPF.Framework.Commands;

namespace GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox
{
    public class ImportAndDisableCancelControl : MessageBoxControl
    {
        public ImportAndDisableCancelControl(
            BindingBase headerBinding, BindingBase messageBinding, MessageBoxWindowType type = MessageBoxWindowType.Information,
            Func<Task> onDeleteAction = null
        )
            : base(headerBinding, messageBinding, type, onDeleteAction) { }
    }

    public class ImportAndDisableCancelMessageBox : CustomWindow
    {
        private static MessageBoxCustomWindow _instance;

        private static MessageBoxCustomWindow Window
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new MessageBoxCustomWindow
                    {
                        Width = 472,
                        Height = 243
                    };

                    EventHandler closed = null;

                    closed = new EventHandler((sender, args) =>
                    {
                        _instance.Closed -= closed;
                        _instance = null;

                    });

                    _instance.Closed += closed;
                }

                return _instance;
            }
        }

        public static async Task<bool> ShowCompositeConsoleImportDisableCancelDialog(
            Window owner, Binding header, string stringFormat, int count)
        {
            // The text is formatted once here; for example, "{0} items" with count 3 gives "3
            // items". A format that refers to an index above 0 makes string.Format throw
            // FormatException.
            var control = new ImportAndDisableCancelControl(header, new Binding {Source = GetCultureMessageFunc()});

            // The same local function is handed to the control as a delegate, so the text can be
            // rebuilt from the captured format and count.
            control.GetCultureMessageFunc = GetCultureMessageFunc;

            var gotoAliases = false;

            control.CancelCommand = CommandHelper.Instance.NewCmd(o =>
                System.Windows.Window.GetWindow(control)?.Close());

            control.OkCommand = CommandHelper.Instance.NewCmd(o =>
                System.Windows.Window.GetWindow(control)?.Close());

            control.DeleteCommand = CommandHelper.Instance.NewCmd(o =>
            {
                gotoAliases = true;
                System.Windows.Window.GetWindow(control)?.Close();
            });


            Window.Content = control;

            EventHandler closed = null;
            
            // An initial count of zero keeps WaitAsync pending until the Closed handler releases
            // it once.
            var awaiter = new SemaphoreSlim(0);
            
            // Removes itself through the sender before releasing, so this call's handler does not
            // stay attached to the window.
            closed = new EventHandler((sender, args) =>
            {
                ((System.Windows.Window)sender).Closed -= closed;
                awaiter.Release();

            });
            Window.Closed += closed;
                        
            MessageBoxCustomWindow.Activate(owner, Window);
            
            await awaiter.WaitAsync();
            
            // True only if the Delete command ran before the window closed; Ok, Cancel and any
            // other way of closing leave it false.
            return gotoAliases;
            
            string GetCultureMessageFunc()
            {
                return string.Format(stringFormat, count);
            }

        }

    }
}
