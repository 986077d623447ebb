using System.Windows.Controls;

namespace GALVETIX.CompositeConsole.FrameworkPart.Panels.FooterPanel
{
    /// <summary>
    /// Элемент Left разделителя в <see cref="FooterPanel"/>
    /// </summary>
    public class FooterPanelLeftSeparator: Separator { }
}
