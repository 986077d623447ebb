/*
 * An ICommand whose behaviour comes from two optional delegates assigned from outside, with
 * CanExecute and Execute simply forwarding the parameter to them.
 */
using System;
using System.Windows.Input;

namespace GALVETIX.Watch.UI.WPF.Framework.AttachedCommandBehavior
{
    public class SimpleCommand : ICommand
    {
        public Predicate<object> CanExecuteDelegate { get; set; }
        public Action<object> ExecuteDelegate { get; set; }

        public bool CanExecute(object parameter)
        {
            if (CanExecuteDelegate != null) return CanExecuteDelegate(parameter);
            return true; // if there is no can execute default to true
        }

        public event EventHandler CanExecuteChanged
        {
            // No event of its own is kept. Handlers are forwarded to
            // CommandManager.RequerySuggested, so WPF re-queries CanExecute whenever the
            // CommandManager suggests it.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameter)
        {
            if (ExecuteDelegate != null)
                ExecuteDelegate(parameter);
        }
    }
}
