using GALVETIX.Controls;

namespace GALVETIX.AppFramework.UICore.Windows
{
    /// <summary>
    /// Base of the dialog windows of the application framework.
    /// </summary>
    public class AppFrameworkWindow : CustomWindow
    {
    }
}
