/*
 * Shows an error dialog for a validation result, optionally with a link button, and reports the
 * choice as a nullable bool. ValidationResultMessageBoxControl adds two dependency properties to
 * MessageBoxControl: one decides whether the link button is visible and the other holds its text.
 * ValidationResultMessageBox keeps one 544 by 280 window in a static field that is reset on close.
 * Its three public ShowResult overloads build a control in different ways: from strings with or
 * without a link, or from bindings plus a command. All three then pass the control to a private
 * ShowResult that wires Ok and Delete and shows the window through
 * MessageBoxCustomWindow.ShowDialog.
 */
using GALVETIX.Controls;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using GALVETIX.Common.WPF.Framework.Commands;

namespace GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox
{
    public class ValidationResultMessageBoxControl : MessageBoxControl
    {
        /// <summary>
        /// Defaults to false, so the link button is hidden unless a caller sets it.
        /// </summary>
        public static DependencyProperty ShowLinkProperty =
            DependencyProperty.Register("ShowLink", typeof(bool), typeof(CustomWindow), new PropertyMetadata(false));

        public bool ShowLink
        {
            get { return (bool)GetValue(ShowLinkProperty); }
            set { SetValue(ShowLinkProperty, value); }
        }

        /// <summary>
        /// Defaults to null; either set directly or bound, depending on the overload used.
        /// </summary>
        public static DependencyProperty BtnLinkTextProperty =
            DependencyProperty.Register("BtnLinkText", typeof(string), typeof(CustomWindow), new PropertyMetadata(null));
        
        public string BtnLinkText
        {
            get { return (string)GetValue(BtnLinkTextProperty); }
            set { SetValue(BtnLinkTextProperty, value); }
        }


        
        /// <summary>
        /// Has no default for type; every caller in this document passes
        /// MessageBoxWindowType.Error.
        /// </summary>
        public ValidationResultMessageBoxControl(
            BindingBase headerBinding, BindingBase messageBinding, MessageBoxWindowType type,
            Func<Task> onDeleteAction = null
            )
            : base(headerBinding, messageBinding, type, onDeleteAction) { }

    }

    public class ValidationResultMessageBox: CustomWindow
    {
        static  ValidationResultMessageBox _instance;

        static  ValidationResultMessageBox Window
        {
            get
            {
                if (_instance == null)
                {
                    // The window is larger than the other message boxes, at 544 by 280 instead of
                    // 472 by 243.
                    _instance = new ValidationResultMessageBox() {
                        Width = 544,
                        Height = 280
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

        /// <summary>
        /// The header, message and link strings are each fixed values, wrapped in a Binding whose
        /// Source is the string itself.
        /// </summary>
        public static bool? ShowResult(
            System.Windows.Window owner,
            string header,
            string message,
            string link)
        {
            var control = new ValidationResultMessageBoxControl(
                new Binding() {Source = header},
                new Binding() {Source = message},
                MessageBoxWindowType.Error
            );

            control.BtnLinkText = link;
            // The link is shown whenever this overload is used, whether or not link holds any
            // text.
            control.ShowLink = true;

            return ShowResult(owner, control);

        }
        
        public static bool? ShowResult(
            System.Windows.Window owner,
            string header,
            string message)
        {
            var control = new ValidationResultMessageBoxControl(
                new Binding { Source = header },
                new Binding { Source = message },
                MessageBoxWindowType.Error
            );

            // Hides the link button explicitly, matching the property's default.
            control.ShowLink = false;


            return ShowResult(owner, control);

        }

        /// <summary>
        /// Here the caller decides whether the link is shown, and its text follows a binding. When
        /// the link button closes the dialog (false), linkCmd runs.
        /// </summary>
        public static bool? ShowResult(System.Windows.Window owner,
            BindingBase header,
            BindingBase message, bool showLink, BindingBase link, ICommand linkCmd)
        {
            var control = new ValidationResultMessageBoxControl(header, message, MessageBoxWindowType.Error) {
                ShowLink = showLink
            };
            // The link text follows the caller's binding rather than being copied once.
            control.SetBinding(ValidationResultMessageBoxControl.BtnLinkTextProperty, link);
            var result = ShowResult(owner, control);
            // Only false triggers linkCmd; true (Ok) and null (closed without Ok or the link
            // button) leave it unrun.
            if (result == false)
                linkCmd?.Execute(null);
            return result;

        }

        private static bool? ShowResult(System.Windows.Window owner, ValidationResultMessageBoxControl control)
        {
            // Starts as true, unlike the other message boxes: only Ok and Delete clear it, so any
            // other way of closing returns null.
            var shouldReturnNull = true;

            control.OkCommand = CommandHelper.Instance.NewCmd(
                (object o) =>
                {
                    shouldReturnNull = false;
                    // Targets the window that actually hosts the control, and sets DialogResult
                    // only when there is one.
                    var window = System.Windows.Window.GetWindow(control);
                    if(window != null)
                        window.DialogResult = true;
                }
            );

            control.DeleteCommand = CommandHelper.Instance.NewCmd(
                (object o) =>
                {
                    shouldReturnNull = false;
                    var window = System.Windows.Window.GetWindow(control);
                    if (window != null)
                        window.DialogResult = false;
                }
            );

            // Reuses the static window, replacing any previous content with this control.
            Window.Content = control;

            

            var result = MessageBoxCustomWindow.ShowDialog(owner, Window);

            if (shouldReturnNull)
            {
                return null;
            }

            // True after Ok and false after the Delete-bound link button, as reported by
            // ShowDialog.
            return result;
            
        }
    }
}
