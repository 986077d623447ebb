using System;
using System.Windows;
using System.Windows.Input;
using GALVETIX.Common.WPF.Framework.Commands;

namespace GALVETIX.CompositeConsole.FrameworkPart
{
    /// <summary>
    /// Пункт главного меню, выполняющий действие; его показывает шаблон по типу из SlideMenuPanelView.xaml
    /// </summary>
    public class OptionItem : DependencyObject, IMainMenuItem
    {
        public static readonly DependencyProperty OptionNameProperty = DependencyProperty.Register("OptionName",
                                                                                                   typeof(string),
                                                                                                   typeof(OptionItem));

        public OptionItem(Action action)
        {
            Command = new DelegateCommand(o => action());
        }

        /// <summary>
        /// Название пункта
        /// </summary>
        public string OptionName
        {
            get { return (string)GetValue(OptionNameProperty); }
            set { SetValue(OptionNameProperty, value); }
        }

        /// <summary>
        /// Команда, выполняющая действие пункта
        /// </summary>
        public ICommand Command { get; }
    }
}
