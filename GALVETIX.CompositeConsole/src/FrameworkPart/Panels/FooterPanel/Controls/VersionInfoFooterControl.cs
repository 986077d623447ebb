using System.Windows.Controls;

namespace GALVETIX.CompositeConsole.FrameworkPart.Panels.FooterPanel.Controls
{
    /// <summary>
    /// Элемент <see cref="FooterPanel"/> 'Версия продукта'; вид - VersionInfoFooterControlView.xaml
    /// </summary>
    public class VersionInfoFooterControl : Control
    {
    }
}
