using System.Windows.Controls;

namespace GALVETIX.CompositeConsole.FrameworkPart.Panels.FooterPanel
{
    /// <summary>
    /// Элемент Middle разделителя в <see cref="FooterPanel"/>
    /// </summary>
    public class FooterPanelMiddleSeparator: Separator { }
}
