using System.Windows.Controls;

namespace GALVETIX.CompositeConsole.FrameworkPart.Panels.FooterPanel.Controls
{
    /// <summary>
    /// Элемент <see cref="FooterPanel"/> 'Задачи, решаемые клиентом'; вид - ClientTasksFooterControlView.xaml
    /// </summary>
    public class ClientTasksFooterControl : Control
    {
    }
}
