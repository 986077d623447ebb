/*
 * Wraps a CommandBinding that ties the Escape or Enter key to a window action, for windows that
 * add Cmd to their CommandBindings. The base constructor is private, so only the nested EscClose,
 * EnterClose and EscSkip types can derive from this class. Callers get instances through the
 * static factories and the shared static properties. Each handler receives, as sender, the element
 * the binding is registered on and works from there.
 */
#nullable enable

using System;
using System.Windows;
using System.Windows.Input;
using GALVETIX.Common.WPF.Helpers;
using GALVETIX.Watch.UI.WPF.Network.Controls.ConnectionControl;
using GALVETIX.Watch.UI.WPF.Properties;

namespace GALVETIX.Watch.UI.WPF.Framework
{
    /// <summary>
    /// Поведения привязки окна к событию нажатия на клавишу
    /// </summary>
    public abstract class WindowInputBehaviour
    {
        public CommandBinding Cmd { get; }

        #region Private definitions

        #region Commands

        /// <summary>
        /// Each command carries its own key gesture, so adding the binding to a window is enough
        /// for the key to trigger it. These fields must stay declared above the static properties
        /// at the end of the class, because static initializers run in text order and the
        /// behaviours read these fields in their constructors.
        /// </summary>
        private static readonly RoutedUICommand EscCmd =
            new(Resources.Escape, "EscCmd", typeof(Window), new InputGestureCollection
            {
                new KeyGesture(Key.Escape, ModifierKeys.None, "Escape")
            });
        private static readonly RoutedUICommand EnterCmd =
            new("Enter", "EnterCmd", typeof(Window), new InputGestureCollection
            {
                new KeyGesture(Key.Enter, ModifierKeys.None, "Enter")
            });

        #endregion

        private class EscClose : WindowInputBehaviour
        {
            public EscClose(Action<Window>? action = null) : base(
                EscCmd, (s, e) =>
                {
                    // Finds the window that contains the sender and closes it. The optional action
                    // runs after Close returns and receives that same window.
                    var w = Window.GetWindow((DependencyObject)s!);
                    if (w != null)
                    {
                        w.Close();
                        action?.Invoke(w);
                    }
                })
            {
            }
        }

        private class EnterClose : WindowInputBehaviour
        {
            public EnterClose(Action<Window>? action = null) : base(
                EnterCmd, (s, e) =>
                {
                    var w = Window.GetWindow((DependencyObject)s!);
                    if (w != null)
                    {
                        w.Close();
                        action?.Invoke(w);
                    }
                })
            {
            }
        }

        private class EscSkip : WindowInputBehaviour
        {
            public EscSkip() : base(EscCmd, (s, _) =>
            {
                // Looks up a ConnectionControlWatch under the sender and executes its SkipCmd with
                // a null parameter. Nothing happens when no such control or command is found.
                var ch = VisualHelper.FindChild<ConnectionControlWatch>((DependencyObject)s!);
                if (ch != null && ch.SkipCmd is not null)
                {
                    ch.SkipCmd.Execute(null);
                }
            })
            {
            }
        }

        #endregion

        #region Ctor

        /// <summary>
        /// Wraps the given handler so that the binding's Executed delegate forwards the sender and
        /// event args to it.
        /// </summary>
        private WindowInputBehaviour(ICommand cmd, Action<object?, ExecutedRoutedEventArgs> action) =>
            Cmd = new CommandBinding(cmd, (s, e) => action?.Invoke(s, e));

        #endregion

        #region Public functions

        /// <summary>
        /// Each factory call builds a new behaviour with its own CommandBinding, so the action
        /// stays specific to the caller.
        /// </summary>
        public static WindowInputBehaviour OnEscCloseWithAction(Action<Window> a) => new EscClose(a);
        public static WindowInputBehaviour OnEnterCloseWithAction(Action<Window> a) => new EnterClose(a);

        #endregion

        #region Public properties

        /// <summary>
        /// These three instances are shared, so every window that uses one of them receives the
        /// same CommandBinding object.
        /// </summary>
        public static WindowInputBehaviour OnEscClose { get; } = new EscClose();
        public static WindowInputBehaviour OnEnterClose { get; } = new EnterClose();
        public static WindowInputBehaviour OnEscSkip { get; } = new EscSkip();

        #endregion
    }
}
