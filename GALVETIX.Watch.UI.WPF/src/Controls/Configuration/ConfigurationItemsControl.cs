using GALVETIX.Controls.DevExpress.CustomControls.TextEdit;
using GALVETIX.Watch.UI.WPF.Framework;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace GALVETIX.Watch.UI.WPF.Controls.Configuration
{
    /// <summary>
    /// Контрол перебора элементов панели конфигурации
    /// </summary>
    public class ConfigurationItemsControl : ItemsControl
    {
        ScrollViewer m_scroll;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The template must name its scroll viewer PART_ScrollViewer, otherwise scrolling is
            // skipped and only focus and indication run.
            var sv = Template?.FindName("PART_ScrollViewer", this) as ScrollViewer;
            if (sv != null)
            {
                m_scroll = sv;
            }
        }

        /// <summary>
        /// Показать и скоролить к айтему и фокус
        /// </summary>
        /// <param name="name">Имя искомого в элементах управления</param>
        public void ScrollToItemByNameAndFocus(string name)
        {
            // Both lookups run before scrolling, while containers are already generated; an item
            // may be found even when the named element is not.
            var element = FindElementByName(this, name);
            var item = FindItemByName(this, name);

            if (element != null && m_scroll != null)
            {
                // находим координаты элемента
                Point relativeLocation = element.TransformToAncestor(m_scroll)
                    .Transform(new Point(0, 0));

                // вычисляем смещение для центрирования элемента
                double targetVerticalOffset = m_scroll.VerticalOffset + relativeLocation.Y + (element.RenderSize.Height / 2) - (m_scroll.ViewportHeight / 2);

                // прокручиваем ScrollViewer к рассчитанному смещению
                targetVerticalOffset = System.Math.Max(0, targetVerticalOffset);
 
                // Only the lower bound is clamped; the ScrollViewer itself limits offsets past the
                // end.
                m_scroll.ScrollToVerticalOffset(targetVerticalOffset);
            }

            // отложенный вызов через диспетчер, чтобы индикация отработала после отрисовки
            Dispatcher.BeginInvoke(new System.Action(() => 
            {
                if (element != null)
                {
                    // A named text edit takes precedence: it gets focus and its own indication,
                    // and the surrounding item is not flashed.
                    var te = element as NSTextEdit;
                    if (te != null)
                    {
                        element.Focus();
                        te.TurnOnIndication = true;
                        return;
                    }
                }

                if (item != null)
                {
                    item.Focus();
                    item.TurnOnIndication = true;
                }
            }), DispatcherPriority.Input);
          
        }

        /// <summary>
        /// Показать и скоролить к айтему и фокус
        /// </summary>
        /// <param name="names">Список искомых имен</param>
        public void ScrollToItemByNameAndFocus(List<string> names)
        {
            // An empty list does nothing; names are otherwise looked up in order, with the first
            // one used for scrolling and focus.
            if (!names.Any())
            {
                return;
            }

            for (int i = 1; i < names.Count; i++) //i = 1 так как на 0 смещаемся
            {
                var name = names[i];
                var elAdditional = FindElementByName(this, name);
                var itemAdditional = FindItemByName(this, name);

                // The other names are only flashed, never focused, so focus stays on the first
                // name.
                Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    if (elAdditional != null)
                    {
                        var teAdditional = elAdditional as NSTextEdit;
                        if (teAdditional != null)
                        {
                            teAdditional.TurnOnIndication = true;
                            return;
                        }
                    }

                    if (itemAdditional != null)
                    {
                        itemAdditional.TurnOnIndication = true;
                    }
                }), DispatcherPriority.Input);
            }

            var emlementName = names.First();
            var element = FindElementByName(this, emlementName);
            var firstItem = FindItemByName(this, emlementName);

            if (element != null && m_scroll != null)
            {
                // Находим координаты элемента относительно ScrollViewer
                Point relativeLocation = element.TransformToAncestor(m_scroll).Transform(new Point(0, 0));

                // Смещаем вниз на -30, - так как некая область видимости устроена так из-за разметки.
                var offset = m_scroll.VerticalOffset + relativeLocation.Y - 30;
                var maxOffset = m_scroll.ExtentHeight - m_scroll.ViewportHeight;
                var validOffset = System.Math.Max(0, System.Math.Min(offset, maxOffset));
                m_scroll.ScrollToVerticalOffset(validOffset);
            }

            // отложенный вызов через диспетчер, чтобы индикация отработала после отрисовки
            Dispatcher.BeginInvoke(new System.Action(() =>
            {
                if (element != null)
                {
                    var te = element as NSTextEdit;
                    if (te != null)
                    {
                        element.Focus();
                        te.TurnOnIndication = true;
                        return;
                    }
                }

                if (firstItem != null)
                {
                    firstItem.Focus();
                    firstItem.TurnOnIndication = true;
                }
            }), DispatcherPriority.Input);
        }

        /// <summary>
        /// Поиск элемента по имени
        /// </summary>
        /// <param name="itemsControl">Объект управления</param>
        /// <param name="name">Имя искомого</param>
        public static FrameworkElement FindElementByName(ConfigurationItemsControl itemsControl, string name)
        {
            // Only generated containers are searched; items whose container is not realised yet
            // are skipped.
            foreach (var item in itemsControl.Items)
            {
                // Получаем элемент управления, соответствующий текущему элементу данных
                var container = itemsControl.ItemContainerGenerator.ContainerFromItem(item) as FrameworkElement;

                // Проверяем, имеет ли элемент управления заданное имя
                if (container != null && container.Name == name)
                    return container;

                // Рекурсивно ищем внутри вложенных элементов представления
                if (container != null)
                {
                    // Extension search inside the container; the first match in item order wins.
                    var foundElement = container.FindElementByName(name);
                    if (foundElement != null)
                        return foundElement;
                }
            }

            return null;
        }

        #region Find Elements

        /// <summary>
        /// Поиск элемента по имени
        /// </summary>
        /// <param name="itemsControl">Объект управления</param>
        /// <param name="name">Имя искомого</param>
        public static ConfigItemControl FindItemByName(ConfigurationItemsControl itemsControl, string name)
        {
            // Cast throws if any item is not a ConfigItemControl, so this lookup assumes the items
            // are the controls themselves.
            foreach (var item in itemsControl.Items.Cast<ConfigItemControl>())
            {
                // Получаем элемент управления, соответствующий текущему элементу данных
                var container = itemsControl.ItemContainerGenerator.ContainerFromItem(item) as FrameworkElement;

                // Проверяем, имеет ли элемент управления заданное имя
                if (container != null && container.Name == name)
                    return item;

                // Рекурсивно ищем внутри вложенных элементов представления
                if (container != null)
                {
                    var foundElement = container.FindElementByName(name);
                    if (foundElement != null)
                        return item;
                }
            }

            return null;
        }

        #endregion
    }
}
