using System;
using System.Windows;
using System.Windows.Controls;

namespace GALVETIX.CompositeConsole.FrameworkPart.TabSelector
{
    
    /// <summary>
    /// Обеспечивает выбор шаблона иконки вкладки по имени ресурса
    /// </summary>
    internal sealed class TabSelectorIconTemplateSelector : DataTemplateSelector
    {

        /// <summary>
        /// Инстанс TabSelectorIconTemplateSelector
        /// Паттерн - Одиночка
        /// </summary>
        public static TabSelectorIconTemplateSelector Instance = new TabSelectorIconTemplateSelector();
        
        /// <summary>
        /// Выбор DataTemplate по имени ресурса
        /// </summary>
        /// <param name="item">Имя ресурса DataTemplate</param>
        /// <param name="rawContainer">Элемент, в ресурсах которого выполняется поиск</param>
        /// <returns></returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject rawContainer)
        {
            // A non-string or empty item yields no template, so an item with no icon name shows no
            // icon instead of failing.
            if (!(item is string itemAsString) || string.IsNullOrEmpty(itemAsString)) return null;
            if (!(rawContainer is FrameworkElement container)) return null;

            // FindResource searches this element, its ancestors and then application resources,
            // and throws by itself when the key is absent. The coalescing throw covers a resource
            // that exists under that name but is not a DataTemplate.
            return container.FindResource(itemAsString) as DataTemplate
                ?? throw new NotImplementedException($"[TabSelectorIconTemplateSelector] - Not found by name DataTemplate '{itemAsString}'");
        }
    }
}
