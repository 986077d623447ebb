using System;

namespace GALVETIX.Common.WPF.Framework.Commands
{
    /// <summary>
    /// Command built from a delegate and an optional predicate.
    /// </summary>
    public class DelegateCommand : ActionCommand<object>
    {
        public DelegateCommand(Action<object> execute, Func<object, bool> canExecute = null)
            : base(execute, canExecute)
        { }
    }
}
