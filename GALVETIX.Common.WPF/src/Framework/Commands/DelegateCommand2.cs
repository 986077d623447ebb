using System;

namespace GALVETIX.Common.WPF.Framework.Commands
{
    /// <summary>
    /// Command built from a delegate that takes the command parameter; it can always run.
    /// </summary>
    public class DelegateCommand2 : ActionCommand<object>
    {
        public DelegateCommand2(Action<object> execute)
            : base(execute)
        { }
    }
}
