namespace GALVETIX.Controls
{
    /// <summary>
    /// Buttons of a message box.
    /// </summary>
    public enum NS_MessageBoxButtons
    {
        OK,
        Ok = OK,
        OKCancel,
        YesNo,
        YesNoCancel
    }

    /// <summary>
    /// Icon of a message box.
    /// </summary>
    public enum NS_MessageBoxIcon
    {
        None,
        Information,
        Question,
        Warning,
        Exclamation,
        Error,
        Stop
    }

    /// <summary>
    /// The button a message box was closed with; None when it was closed otherwise.
    /// </summary>
    public enum NS_MessageBoxResult
    {
        None,
        OK,
        Cancel,
        Yes,
        No
    }
}
