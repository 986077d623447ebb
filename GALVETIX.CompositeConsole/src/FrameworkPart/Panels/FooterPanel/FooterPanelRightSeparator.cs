using System.Windows.Controls;

namespace GALVETIX.CompositeConsole.FrameworkPart.Panels.FooterPanel
{
    /// <summary>
    /// Элемент Right разделителя в <see cref="FooterPanel"/>
    /// </summary>
    public class FooterPanelRightSeparator: Separator { }
}
