using GALVETIX.Common.Enums;

namespace GALVETIX.Common.Interfaces
{
  /// <summary>
  /// Shows messages to the user; the application sets its own (Base.MessageBox).
  /// </summary>
  public interface IMessageBox
  {
    bool IsEmpty { get; }

    void ShowDialogErrorMessage(string errorText);

    void ShowDialogErrorMessage(string errorText, object parent);

    IMessageBoxState ShowMessage(string message, string title, EnumMsgIcons icon, EnumMessageDialogMode mode, EnumMsgBtns btns, object parentControl);

    IMessageBoxState ShowMessage(string message, string title, bool errorIcon, EnumMessageDialogMode mode, EnumMsgBtns btns, object parentControl);
  }
}
