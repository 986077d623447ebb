using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Application = System.Windows.Application;
using System.Windows.Data;
using static GALVETIX.Watch.UI.WPF.Services.Windows;

namespace GALVETIX.Watch.UI.WPF.Framework
{
    /// <summary>
    /// Хелпер для открытия и настройки окон приложения
    /// </summary>
    public static class WindowHelper
    {
        /// <summary>
        /// The key is boxed, so only windows registered under an equal WindowType value are found.
        /// </summary>
        public static bool TryGetWindowByKey(WindowType key, out Window w) => s_wnds.TryGetValue(key, out w);
        
        /// <summary>
        /// Null when no window is active. SingleOrDefault throws if more than one window reports
        /// IsActive.
        /// </summary>
        public static Window GetActiveWindow() => 
            Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);

        /// <summary>
        /// Throws when the application has no windows.
        /// </summary>
        public static Window GetFirstWindow() => Application.Current.Windows.OfType<Window>().First();

        #region Public functions

        /// <summary>
        /// Показывает окно с возможностью настройки привязки и единственности вызова по ключу.
        /// Процесс вызова можно включить в Main панели построения
        /// </summary>
        /// <typeparam name="T"><see cref="Window"/>Тип окна для создания</typeparam>
        /// <param name="content">Контент <see cref="Window"/>. В большинстве случаев это
        /// UserControl, который определяет логику представления</param> 
        /// <param name="title">Заголовок окна.</param> 
        /// <param name="key">Ключ, по которому будет создано окно.</param> 
        /// <param name="f">Делегат создания окна.</param>
        /// <param name="prepare">Предварительный вызов метода настройки <see cref="Window"/>
        /// </param> 
        /// <param name="closing">Делегат обратного вызова для события закрытия окна.</param>
        /// <param name="closed">Делегат обратного вызова для события закрытия окна.</param>
        /// <param name="items">Набор поведений для привязки клавиатуры
        /// </param>  
        public static Window Show<T>(object content, BindingBase title, object key = null,
            Func<T> f = null,
            Action<T> prepare = null,
            System.ComponentModel.CancelEventHandler closing = null,
            EventHandler closed = null,
            params WindowInputBehaviour[] items)
            where T : Window, new()
        {
            Window w;
            // Определяем возможность повторного открытия
            if (key is null)
            {
                w = CreateAndPrepare(f, prepare, items);
            }
            else
            {
                // An open window under this key is reused. f, prepare and items are ignored; only
                // content and title are applied again.
                if (s_wnds.ContainsKey(key))
                {
                    w = s_wnds[key];
                }
                else
                {
                    w = CreateAndPrepare(f, prepare, items);
                    
                    // Both maps are filled together so Closed can find the key from the window
                    // alone.
                    s_wnds.Add(key, w);
                    s_wndsInv.Add(w, key);
                }
            }

            // Параметры окна
            w.Content = content;

            if (title is not null)
            {
                BindingOperations.SetBinding(w, Window.TitleProperty, title);
            }

            // Activate only queues the work, so when Show is called on the UI thread the handlers
            // below are attached before the window appears.
            Activate(w);
            
            // A reused window drops the handlers of the earlier call, so only this call's callbacks
            // run when it closes.
            if (s_detach.TryGetValue(w, out var detach)) detach();
            w.Closing += OnWindowOnClosing;
            w.Closed += OnWindowOnClosed;
            s_detach[w] = () => { w.Closing -= OnWindowOnClosing; w.Closed -= OnWindowOnClosed; };
            
            // Обработчики событий окна
            void OnWindowOnClosing(object s, System.ComponentModel.CancelEventArgs e)
            {
                closing?.Invoke(s, e);
                // Если установлен отмена, то не закрываем
                if (e.Cancel) return;

                // Kept after a cancelled close so the closing callback still runs on the next
                // attempt.
                w.Closing -= OnWindowOnClosing;
            }

            void OnWindowOnClosed(object s, EventArgs e)
            {
                var wnd = (Window)s;
                closed?.Invoke(s, e);
                wnd.Closed -= OnWindowOnClosed;
                s_detach.Remove(wnd);
                
                if (items is not null && items.Any())
                {
                    // Очищаем созданные привязки в поведениях
                    var removedBindings = new List<CommandBinding>();
                    // Bindings are collected first because removing from CommandBindings while
                    // enumerating it would invalidate the enumerator.
                    foreach (CommandBinding item in wnd.CommandBindings)
                    {
                        if (items.FirstOrDefault(x => x.Cmd == item) != null)
                        {
                            removedBindings.Add(item);
                        }
                    }

                    foreach (var removedBinding in removedBindings)
                    {
                        wnd.CommandBindings.Remove(removedBinding);
                    }
                }

                // Очищаем созданные окна со словарей
                if (s_wndsInv.ContainsKey(wnd))
                {
                    // Dropping the key lets the next Show with it create a new window, since a
                    // closed Window cannot be shown again.
                    s_wnds.Remove(s_wndsInv[wnd]);
                    s_wndsInv.Remove(wnd);
                }

                // The closed window lets its content go, so a single control (the options or server
                // settings) can be the content of the next window.
                wnd.Content = null;
            }

            return w;
        }
        
        /// <summary>
        /// Изменение размеров окна
        /// </summary>
        /// <param name="w">Окно, размеры которого надо изменить</param>
        /// <param name="width">Новая ширина</param>
        /// <param name="height">Новая высота</param>
        public static void ApplySize(Window w, int? width = null, int? height = null)
        {
            // Области определены
            if (width is not null)
                w.Width = width.Value;
            if (height is not null)
                w.Height = height.Value;

            // Each given side stays fixed and the other follows content. For example, width 800
            // alone gives SizeToContent.Height.
            if (width is not null && height is not null)
            {
                w.SizeToContent = SizeToContent.Manual;
            }
            else if (width is not null)
            {
                w.SizeToContent = SizeToContent.Height;
            }
            else if (height is not null)
            {
                w.SizeToContent = SizeToContent.Width;
            }
            else
            {
                w.SizeToContent = SizeToContent.WidthAndHeight;
            }
        }

        #endregion

        #region Private functions

        // Делает активным
        private static void Activate(Window w) =>
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (!w.IsVisible) w.Show(); // Запуск окна
                if (w.WindowState == WindowState.Minimized)
                    w.WindowState = WindowState.Normal; // Вывод окна наверх
                w.Activate(); // Activate окно
            }));

        // Пробуем создать окно при помощи делегата, либо при помощи инициализации
        private static T CreateWindow<T>(Func<T> f) where T : Window, new()
        {
            return f == null ? new T() : f();
        }

        // Настройка и создание окна
        private static T CreateAndPrepare<T>(Func<T> f, Action<T> prepare,
            params WindowInputBehaviour[] items) where T : Window, new()
        {
            var w = CreateWindow(f); 
            // prepare sees the window before any behaviour bindings are added.
            prepare?.Invoke(w);  // Предварительная настройка
            if (items is not null)
            {
                foreach (var item in items)
                {
                    w.CommandBindings.Add(item.Cmd); // Добавление коммандных привязок при наличии
                }
            }

            return w;
        }

        #endregion

        #region Private fields

        /// <summary>
        /// Keys are matched with the key object's Equals and GetHashCode.
        /// </summary>
        private static readonly Dictionary<object, Window> s_wnds = new();
        private static readonly Dictionary<Window, object> s_wndsInv = new();
        private static readonly Dictionary<Window, Action> s_detach = new();

        #endregion
    }
}
