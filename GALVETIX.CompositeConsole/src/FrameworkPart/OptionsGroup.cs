/*
 * A main-menu group whose sub-items are not stored: each read of SubItems calls the method given
 * to the constructor and returns what it builds. The group's name is a dependency property so that
 * the menu template can bind to it.
 */
using System.Collections.Generic;
using System.Windows;

namespace GALVETIX.CompositeConsole.FrameworkPart
{
    /// <summary>
    /// Группа пунктов главного меню; её подпункты строит переданный метод
    /// </summary>
    public class OptionsGroup : DependencyObject, IMainMenuItem
    {
        /// <summary>
        /// Метод, строящий подпункты группы
        /// </summary>
        public delegate IEnumerable<IMainMenuItem> GetMenuMethod();

        public static readonly DependencyProperty OptionNameProperty = DependencyProperty.Register("OptionName",
                                                                                                   typeof(string),
                                                                                                   typeof(OptionsGroup));

        private readonly GetMenuMethod m_getMenuMethod;

        /// <summary>
        /// A null method is accepted.
        /// </summary>
        public OptionsGroup(GetMenuMethod menuMethod)
        {
            m_getMenuMethod = menuMethod;
        }

        /// <summary>
        /// Название группы
        /// </summary>
        public string OptionName
        {
            get { return (string)GetValue(OptionNameProperty); }
            set { SetValue(OptionNameProperty, value); }
        }

        /// <summary>
        /// Подпункты группы
        /// </summary>
        public IEnumerable<IMainMenuItem> SubItems
        {
            // Every read rebuilds the items through the delegate; with no delegate the result is
            // null, not an empty sequence.
            get { return m_getMenuMethod == null ? null : m_getMenuMethod(); }
        }
    }
}
