using System.Collections.Generic;
using GALVETIX.Common.WPF.ViewModel;

namespace GALVETIX.Common.WPF.Interfaces
{
    /// <summary>
    /// A container that offers actions for the toolbar.
    /// </summary>
    public interface ICommandsHolder
    {
        IEnumerable<ActionInfo> Commands { get; }
    }
}
