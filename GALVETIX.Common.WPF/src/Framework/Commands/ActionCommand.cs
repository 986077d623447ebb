using System;
using System.Windows.Input;

namespace GALVETIX.Common.WPF.Framework.Commands
{
    /// <summary>
    /// Command that runs an action; it can run while its predicate (when given) allows it, and WPF
    /// asks again whenever the input state changes.
    /// </summary>
    public class ActionCommand<T> : ICommand
    {
        private readonly Action<T> m_execute;
        private readonly Func<T, bool> m_canExecute;

        public ActionCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            if (execute == null)
                throw new ArgumentNullException(nameof(execute));
            m_execute = execute;
            m_canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return m_canExecute == null || m_canExecute(Cast(parameter));
        }

        public void Execute(object parameter)
        {
            if (CanExecute(parameter))
                m_execute(Cast(parameter));
        }

        private static T Cast(object parameter)
        {
            return parameter is T value ? value : default(T);
        }
    }

    /// <summary>
    /// <see cref="ActionCommand{T}"/> with an untyped parameter.
    /// </summary>
    public class ActionCommand : ActionCommand<object>
    {
        public ActionCommand(Action<object> execute, Func<object, bool> canExecute = null)
            : base(execute, canExecute)
        { }
    }
}
