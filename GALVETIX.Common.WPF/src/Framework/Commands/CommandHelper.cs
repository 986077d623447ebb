using System;
using System.Windows.Input;

namespace GALVETIX.Common.WPF.Framework.Commands
{
    /// <summary>
    /// Makes the commands of the views.
    /// </summary>
    public class CommandHelper
    {
        /// <summary>
        /// Kind of the commands made.
        /// </summary>
        public enum Type
        {
            /// <summary>A command that runs its action directly.</summary>
            Simple
        }

        private static readonly CommandHelper s_instance = new CommandHelper();

        public static CommandHelper Instance => s_instance;

        public Type Mode { get; set; } = Type.Simple;

        public ICommand NewCmd(Action<object> execute)
        {
            return NewCmd(execute, null, null);
        }

        public ICommand NewCmd(Action<object> execute, Predicate<object> canExecute)
        {
            return NewCmd(execute, canExecute, null);
        }

        /// <param name="name">text of the command (for menus)</param>
        public ICommand NewCmd(Action<object> execute, Predicate<object> canExecute, string name)
        {
            Func<object, bool> can = canExecute == null ? null : o => canExecute(o);
            return new ActionCommand(execute, can);
        }
    }
}
