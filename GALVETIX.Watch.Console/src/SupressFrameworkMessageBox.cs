/*
 * Message box service that shows nothing: two members throw NotSupportedException, and the other
 * two do nothing, one of them returning null.
 */
using System;
using GALVETIX.Common.Enums;
using GALVETIX.Common.Interfaces;

namespace GALVETIX.Watch.Console
{
public class SupressFrameworkMessageBox : IMessageBox
{
    /// <summary>
    /// Reports itself as a real, non-empty implementation even though it displays nothing.
    /// </summary>
    public bool IsEmpty => false;

    public void ShowDialogErrorMessage(string errorText, object parent)
    {
        throw new NotSupportedException();
    }

    public IMessageBoxState ShowMessage(string message, string title, EnumMsgIcons icon, EnumMessageDialogMode mode, EnumMsgBtns btns, object parentControl)
    {
        throw new NotSupportedException();
    }

    public void ShowDialogErrorMessage(string errorText)
    { }

    public IMessageBoxState ShowMessage(string message, string title, bool errorIcon, EnumMessageDialogMode mode, EnumMsgBtns btns, object parentControl)
    {
        return null;
    }

}
}
