/*
 * Opens a message window without blocking and, once it closes, returns true if the Delete-bound
 * button set the gotoAliases flag. ImportOkGotoAliasesControl just passes its bindings to
 * MessageBoxControl. ImportOkGotoAliasesMessageBox holds a single MessageBoxCustomWindow in a
 * static field, which its own Closed handler resets to null. The message comes from string.Format
 * over the given format and count. A SemaphoreSlim released from a second Closed handler turns the
 * window's closing into the point where the await resumes.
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
    public class ImportOkGotoAliasesControl : MessageBoxControl
    {
        public ImportOkGotoAliasesControl(
            BindingBase headerBinding, BindingBase messageBinding, MessageBoxWindowType type = MessageBoxWindowType.Information,
            Func<Task> onDeleteAction = null
        )
            : base(headerBinding, messageBinding, type, onDeleteAction) { }
    }

    public class ImportOkGotoAliasesMessageBox : CustomWindow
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

        public static async Task<bool> ShowCompositeConsoleImportOkDialog(
            Window owner, Binding header, string stringFormat, int count)
        {
            // The message binding holds the text formatted at this moment; for example, format
            // "{0} found" with count 5 yields "5 found".
            var control = new ImportOkGotoAliasesControl(header, new Binding {Source = GetCultureMessageFunc()});

            control.GetCultureMessageFunc = GetCultureMessageFunc;
            
            var gotoAliases = false;

            // Ok and Cancel do the same thing: they close whatever window hosts the control and
            // leave gotoAliases false.
            control.CancelCommand = CommandHelper.Instance.NewCmd(o => System.Windows.Window.GetWindow(control)?.Close());
            
            control.OkCommand = CommandHelper.Instance.NewCmd(o => System.Windows.Window.GetWindow(control)?.Close());

            // The flag is set before Close so it is already true when the Closed handler releases
            // the awaiter.
            control.DeleteCommand = CommandHelper.Instance.NewCmd(o =>
            {
                gotoAliases = true;
                System.Windows.Window.GetWindow(control)?.Close();
            });


            Window.Content = control;

            EventHandler closed = null;
            
            var awaiter = new SemaphoreSlim(0);
            
            // This handler is separate from the one in the Window getter, which resets the static
            // field; both run on the same close.
            closed = new EventHandler((sender, args) =>
            {
                ((System.Windows.Window)sender).Closed -= closed;
                awaiter.Release();

            });
            Window.Closed += closed;
                        
            MessageBoxCustomWindow.Activate(owner, Window);
            
            // Execution continues here only after the window has closed and the semaphore has been
            // released.
            await awaiter.WaitAsync();
            
            return gotoAliases;

            string GetCultureMessageFunc()
            {
                return string.Format(stringFormat, count);
            }

        }
    }

}
