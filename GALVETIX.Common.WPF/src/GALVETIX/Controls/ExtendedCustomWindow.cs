using System.Windows;
using System.Windows.Input;

namespace GALVETIX.Controls
{
    /// <summary>
    /// CustomWindow with one more header button that switches the state of its content: the button
    /// runs ChangeStateCommand, and IsChangeStateButtonRotate turns its glyph to show the state.
    /// </summary>
    public class ExtendedCustomWindow : CustomWindow
    {
        public static readonly DependencyProperty ShowChangeStateButtonProperty =
            DependencyProperty.Register("ShowChangeStateButton", typeof(bool), typeof(ExtendedCustomWindow), new PropertyMetadata(false));

        public static readonly DependencyProperty IsChangeStateButtonRotateProperty =
            DependencyProperty.Register("IsChangeStateButtonRotate", typeof(bool), typeof(ExtendedCustomWindow), new PropertyMetadata(false));

        public static readonly DependencyProperty ChangeStateCommandProperty =
            DependencyProperty.Register("ChangeStateCommand", typeof(ICommand), typeof(ExtendedCustomWindow), new PropertyMetadata(null));

        public ExtendedCustomWindow(object content)
            : base(content)
        { }

        public bool ShowChangeStateButton
        {
            get { return (bool)GetValue(ShowChangeStateButtonProperty); }
            set { SetValue(ShowChangeStateButtonProperty, value); }
        }

        public bool IsChangeStateButtonRotate
        {
            get { return (bool)GetValue(IsChangeStateButtonRotateProperty); }
            set { SetValue(IsChangeStateButtonRotateProperty, value); }
        }

        public ICommand ChangeStateCommand
        {
            get { return (ICommand)GetValue(ChangeStateCommandProperty); }
            set { SetValue(ChangeStateCommandProperty, value); }
        }
    }
}
