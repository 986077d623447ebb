using System.Windows.Controls;

namespace GALVETIX.Grid.WPF
{
    /// <summary>
    /// The panel of command buttons that a grid or tree template shows beside its rows; its
    /// owner reads the buttons back through Items.
    /// </summary>
    public class CommonItemsControl : ItemsControl
    {
    }
}
