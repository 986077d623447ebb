/*
 * Two message kinds: Help (0) and Error (1).
 */
namespace GALVETIX.Watch.UI.WPF.Controls.HelpAndValidationFooter
{
    public enum MessageType
    {
        Help,
        Error
    }
}
