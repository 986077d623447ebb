using System;
using System.Windows.Input;

namespace GALVETIX.Common.WPF.Framework
{
    /// <summary>
    /// Routed command with a text, a name and the type that owns it.
    /// </summary>
    public class MyRoutedUICommand : RoutedUICommand
    {
        public MyRoutedUICommand(string text, string name, Type ownerType)
            : base(text, name, ownerType)
        { }
    }
}
