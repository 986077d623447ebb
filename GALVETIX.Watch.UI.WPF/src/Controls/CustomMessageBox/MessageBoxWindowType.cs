/*
 * Kinds of message box window, with None as zero.
 */
namespace GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox
{
    public enum MessageBoxWindowType
    {
        None = 0,
        Question,
        Information,
        Warning,
        Error,
        Delete,
        Confirm
    }
}
