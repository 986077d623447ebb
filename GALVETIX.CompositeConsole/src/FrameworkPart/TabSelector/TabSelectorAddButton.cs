namespace GALVETIX.CompositeConsole.FrameworkPart.TabSelector
{
    using System.Windows.Controls;

    /// <summary>
    /// Кнока "Добавить вкладку"
    /// </summary>
    internal sealed class TabSelectorAddButton: Button
    {
    }
}
