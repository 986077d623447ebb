namespace GALVETIX.Controls
{
    /// <summary>
    /// Content of a dialog window; the window calls it when the user applies or cancels.
    /// </summary>
    public interface IDialogContent
    {
        void OnApply();

        void OnCancel();
    }
}
