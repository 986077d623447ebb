/*
 * Declares a message box control that extends MessageBoxControl with switches for Yes, No and
 * Reset buttons and a text for the Reset button. Each switch is a bool dependency property that
 * defaults to false, so a button stays hidden until a caller enables it. The Reset text defaults
 * to null. The constructor adds nothing of its own and forwards its bindings, type and optional
 * delete action to the base class.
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
    public class YesNoCancelMessageBoxControl : MessageBoxControl
    {
        /// <summary>
        /// Registered with CustomWindow as the owner type, as are the other three properties here.
        /// </summary>
        public static DependencyProperty ShowYesProperty =
            DependencyProperty.Register("ShowYes", typeof(bool), typeof(CustomWindow), new PropertyMetadata(false));

        public bool ShowYes
        {
            get { return (bool)GetValue(ShowYesProperty); }
            set { SetValue(ShowYesProperty, value); }
        }

        public static DependencyProperty ShowNoProperty =
            DependencyProperty.Register("ShowNo", typeof(bool), typeof(CustomWindow), new PropertyMetadata(false));

        public bool ShowNo
        {
            get { return (bool)GetValue(ShowNoProperty); }
            set { SetValue(ShowNoProperty, value); }
        }

        /// <summary>
        /// Shown only when set to true; its caption comes from BtnResetText.
        /// </summary>
        public static DependencyProperty ShowResetProperty =
            DependencyProperty.Register("ShowReset", typeof(bool), typeof(CustomWindow), new PropertyMetadata(false));

        public bool ShowReset
        {
            get { return (bool)GetValue(ShowResetProperty); }
            set { SetValue(ShowResetProperty, value); }
        }

        public static DependencyProperty BtnResetTextProperty =
            DependencyProperty.Register("BtnResetText", typeof(string), typeof(CustomWindow), new PropertyMetadata(null));

        public string BtnResetText
        {
            get { return (string)GetValue(BtnResetTextProperty); }
            set { SetValue(BtnResetTextProperty, value); }
        }


        /// <summary>
        /// The type parameter has no default, so callers must choose the window type.
        /// </summary>
        public YesNoCancelMessageBoxControl(
            BindingBase headerBinding, BindingBase messageBinding, MessageBoxWindowType type,
            Func<Task> onDeleteAction = null
            )
            : base(headerBinding, messageBinding, type, onDeleteAction) { }
    }
}
